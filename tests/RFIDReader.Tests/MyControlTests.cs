/*
 * Checks that ButtonY and ButtonB each raise My_ButtonClick when their first child button is
 * clicked, and pass that inner button as the sender.
 */
using System;
using System.Windows.Forms;
using MyControl;
using Xunit;

namespace RFIDReader.Tests
{
    public class MyControlTests
    {
        [Fact]
        public void ClickOnInnerButtonRaisesMyButtonClick()
        {
            foreach (UserControl control in new UserControl[] { new ButtonY(), new ButtonB() })
            {
                object sender = null;
                EventHandler handler = (s, e) => sender = s;
                // The two controls declare the event separately, so the handler is attached
                // through each type.
                if (control is ButtonY y) y.My_ButtonClick += handler;
                else ((ButtonB)control).My_ButtonClick += handler;
                var inner = (Button)control.Controls[0];
                inner.PerformClick();
                Assert.Same(inner, sender);
            }
        }
    }
}
