/*
 * Packs untraceable-option settings into a hex string. It writes the flag byte, an EPC header
 * byte, then TID, User and Range, each as at least two uppercase hex digits.
 */
using System;

namespace RFIDReaderAPI.Models
{
    public class G2V2UntraceableModel
    {
        private int _Untraceable_flag_bit;
        private int _EPC;
        private int _EPC_length;
        private int _TID;
        private int _User;
        private int _Range;

        public G2V2UntraceableModel(int _Untraceable_flag_bit, int _EPC, int _EPC_length, int _TID, int _User, int _Range)
        {
            this._Untraceable_flag_bit = _Untraceable_flag_bit;
            this._EPC = _EPC;
            this._EPC_length = _EPC_length;
            this._TID = _TID;
            this._User = _User;
            this._Range = _Range;
        }

        public string UntraceableParam()
        {
            var strEpc_header = "0";
            // A zero _EPC also resets the stored _EPC_length to zero for later calls. Otherwise
            // "000", _EPC and the length in binary are read as one base-2 number: _EPC 1 with
            // length 6 gives "0001110", which is 14, header "E", padded to "0E". An _EPC other
            // than 0 or 1 makes Convert.ToInt32 throw.
            if (_EPC == 0x00)
                _EPC_length = 0x00;
            else
                strEpc_header = string.Format("{0:X}", Convert.ToInt32("000" + _EPC + Convert.ToString(_EPC_length, 2), 2));

            // A zero _EPC leaves the header as "0", which is padded to "00" here.
            if (strEpc_header.Length < 2)
                strEpc_header = strEpc_header.PadLeft(2, '0');

            // Flag 1, that "0E" header, TID 0, User 1 and Range 0 give "010E000100".
            var string_Untraceable_Param = _Untraceable_flag_bit.ToString("X").PadLeft(2, '0') + strEpc_header + _TID.ToString("X").PadLeft(2, '0') + _User.ToString("X").PadLeft(2, '0') + _Range.ToString("X").PadLeft(2, '0');
            return string_Untraceable_Param;
        }
    }
}
