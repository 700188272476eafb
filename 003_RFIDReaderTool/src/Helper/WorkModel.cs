/*
 * Lists seven work modes from Normal to ParkingLot; Normal is 0, so an unset value means Normal.
 */
namespace RFIDReaderTool.Helper
{
   public enum WorkModel
   {
      Normal,
      Portal,
      PointOfSale,
      LabelWrite,
      Shelf_filingCabinet,
      ETC,
      ParkingLot
   }
}
