// Example for the MyControl library: a window with a ButtonY and a ButtonB.
// Each click counts up in the label, through the buttons' My_ButtonClick event.
using System;
using System.Drawing;
using System.Windows.Forms;
using MyControl;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        var form = new Form { Text = "MyControl example", ClientSize = new Size(260, 110) };
        var label = new Label { Text = "Clicks: 0", Location = new Point(10, 70), AutoSize = true };
        var yellow = new ButtonY { myText = "Yellow", Location = new Point(10, 20) };
        var blue = new ButtonB { myText = "Blue", Location = new Point(120, 20) };
        int clicks = 0;
        EventHandler count = (s, e) => label.Text = "Clicks: " + (++clicks) + " (" + ((Button)s).Text + ")";
        yellow.My_ButtonClick += count;
        blue.My_ButtonClick += count;
        form.Controls.AddRange(new Control[] { yellow, blue, label });
        Application.Run(form);
    }
}
