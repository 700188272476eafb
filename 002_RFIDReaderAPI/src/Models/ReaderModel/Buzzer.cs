/*
 * Holds three independent boolean flags behind plain getters and setters; a new instance either
 * gets all three from the constructor or starts with all false.
 */
namespace RFIDReaderAPI.Models.ReaderModel
{
    public class Buzzer
    {
        private bool buzzerType;
        private bool buzzerSwitch;
        private bool buzzerControl;
        public Buzzer()
        {
            clear();
        }

        public Buzzer(bool buzzerType, bool buzzerSwitch, bool buzzerControl)
        {
            BuzzerType = buzzerType;
            BuzzerSwitch = buzzerSwitch;
            BuzzerControl = buzzerControl;
        }

        /// <summary>
        /// Resets every flag to false; the parameterless constructor calls it, so editing it
        /// changes the default state.
        /// </summary>
        public void clear()
        {
            BuzzerType = false;
            BuzzerSwitch = false;
            BuzzerControl = false;
        }

        public bool BuzzerType
        {
            get { return buzzerType; }
            set { buzzerType = value; }
        }

        public bool BuzzerSwitch
        {
            get { return buzzerSwitch; }
            set { buzzerSwitch = value; }
        }

        public bool BuzzerControl
        {
            get { return buzzerControl; }
            set { buzzerControl = value; }
        }
    }
}
