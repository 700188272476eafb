/*
 * Formats seven authentication settings into a command argument string. It writes "11," followed
 * by each value in uppercase hex, padded to at least two digits, and then three zero bytes. For
 * example 0, 1, 2, 0, 16, 1, 0 yields "11,00010200100100000000".
 */
namespace RFIDReaderAPI.Models
{
    public class G2V2AuthenticateModel
    {
        private int _AuthMethod;
        private int _CustomData;
        private int _KeyID;
        private int _Profile;
        private int _Offset;
        private int _BlockCount;
        private int _ProtMode;

        public G2V2AuthenticateModel(int AuthMethod, int CustomData, int KeyID, int Profile, int Offset, int BlockCount, int ProtMode)
        {
            _AuthMethod = AuthMethod;
            _CustomData = CustomData;

            _KeyID = KeyID;
            _Profile = Profile;
            _Offset = Offset;
            _BlockCount = BlockCount;
            _ProtMode = ProtMode;
        }

        public string G2V2Authenticate()
        {
            // Values above 0xFF give more than two digits and shift every later field; negative
            // values print as eight hex digits.
            var str_Getcfg = _AuthMethod.ToString("X").PadLeft(2, '0') + "." + _CustomData.ToString("X").PadLeft(2, '0') + "." + _KeyID.ToString("X").PadLeft(2, '0') + "." + _Profile.ToString("X").PadLeft(2, '0') + "." + _Offset.ToString("X").PadLeft(2, '0') + "." + _BlockCount.ToString("X").PadLeft(2, '0') + "." + _ProtMode.ToString("X").PadLeft(2, '0') + ".00.00.00";
            var d = str_Getcfg.Replace(".", "");
            d = "11," + d;
            return d;
        }
    }
}
