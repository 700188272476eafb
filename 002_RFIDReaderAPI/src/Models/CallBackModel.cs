/*
 * Holds a CallBackEnum value together with an untyped object parameter, both freely settable and
 * left at their defaults until assigned.
 */
namespace RFIDReaderAPI.Models
{
    public class CallBackModel
    {
        private CallBackEnum _CallBackType;
        private object _CallBackParam;

        public CallBackEnum CallBackType
        {
            get { return _CallBackType; }
            set { _CallBackType = value; }
        }

        public object CallBackParam
        {
            get { return _CallBackParam; }
            set { _CallBackParam = value; }
        }
    }
}
