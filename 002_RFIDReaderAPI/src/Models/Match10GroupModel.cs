/*
 * Mutable settings object pairing a match type with a match code and start index, which start as
 * None and empty strings.
 */
namespace RFIDReaderAPI.Models
{
    public class Match10GroupModel
    {
        private eMatchType _MatchType = eMatchType.None;

        public eMatchType MatchType
        {
            get { return _MatchType; }
            set { _MatchType = value; }
        }
        private string _MatchCode = "";

        public string MatchCode
        {
            get { return _MatchCode; }
            set { _MatchCode = value; }
        }
        /// <summary>
        /// StartIndex is kept as a string, so nothing here parses or range-checks it.
        /// </summary>
        private string _StartIndex = "";

        public string StartIndex
        {
            get { return _StartIndex; }
            set { _StartIndex = value; }
        }

        /// <summary>
        /// None is the initial MatchType until a caller picks EPC, TID or UserData.
        /// </summary>
        public enum eMatchType
        {
            None,
            EPC,
            TID,
            UserData
        }
    }
}
