using System.Windows.Forms;

namespace RFIDReaderTool.Win32 {
    /// <summary>
    /// Encapsulates a <see cref="System.Windows.Forms.MouseEventArgs"/> object for
    /// <see cref="MouseGlobalHook"/> events with an extra member that lets you ignore the event,
    /// meaning other programs will get it instead.
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs {

        /// <summary>
        /// This defaults to false, so the event goes on to other applications unless a handler sets
        /// Handled.
        /// </summary>
        private bool _handled;

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public MouseEventExtArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) {}

        /// <summary>
        /// For internal use - creates an instance initialized from a system-provided <see cref="System.Windows.Forms.MouseEventArgs"/>.
        /// </summary>
        internal MouseEventExtArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) {}
            
        /// <summary>
        /// Gets or sets a value indicating whether the event is to be sent  to other applications, or suppressed here.
        /// </summary>
        public bool Handled { get { return _handled; } set { _handled = value; } }
       
    }
}
