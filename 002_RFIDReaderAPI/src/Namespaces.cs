// Namespaces that some files name in a using directive while no type of this library lives in
// them; declaring them keeps those directives valid.
namespace RFIDReaderAPI.Models.DB { }
namespace RFIDReaderAPI.SerialInterface.SerialBAO { }
