// Namespaces that existing files name in a using directive but that hold no type used by them.
namespace RFIDReaderTool.Tool
{
}

namespace RFIDReaderTool.MyDefine
{
}
