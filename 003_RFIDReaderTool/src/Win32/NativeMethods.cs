using System.Windows.Forms;
using System.Drawing.Imaging;


namespace RFIDReaderTool.Win32
{
   public partial class NativeMethods
   {
   }
}
