/*
 * Groups four enums used by forms: which system buttons a form shows, kinds of items, mouse
 * interaction states, and how a tab strip item changed. Each enum numbers its members from zero.
 */
namespace RFIDReaderTool.Forms
{
   /// <summary>
   /// 系统按钮类型
   /// </summary>
   public enum ESysButton
   {
      Normal,
      Close,
      Close_Mini
   }

   public enum EItemType
   {
      Application,
      Directory,
      Exe,
      Menu,
      None,
      System
   }

   public enum EMouseState
   {
      Normal,
      Move,
      Down,
      Up,
      Leave
   }

   public enum ETabStripItemChangeTypes
   {
      Added,
      Removed,
      Changed,
      SelectionChanged
   }
}
