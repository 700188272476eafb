using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RFIDReaderTool;
using Xunit;

namespace RFIDReader.Tests
{
    /// <summary>Drives the tool's forms as a user would: fields by name, shown forms, clicks, waits that keep the form's thread going.</summary>
    public static class Forms
    {
        /// <summary>The main window, connected to the reader stand-in.</summary>
        public static SingleMainForm Connected(Simulator sim)
        {
            var main = Shown(new SingleMainForm(sim.Conn));
            Assert.True(Pump(() => main.ConnID == sim.Conn));
            return main;
        }

        /// <summary>A private field of the object's class or of a base class.</summary>
        public static T Get<T>(object o, string name)
        {
            var t = o.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static bool Pump(Func<bool> done, int ms = 5000)
        {
            return Simulator.Until(() => { Application.DoEvents(); return done(); }, ms);
        }

        /// <summary>Clicks a button, or the inner button of a ButtonG/ButtonS.</summary>
        public static void Click(Form form, string name)
        {
            var c = Get<Control>(form, name);
            ((c as Button) ?? c.Controls.OfType<Button>().First()).PerformClick();
            Application.DoEvents();
        }
    }
}
