/*
 * Starts the licence service stub as a child process on a free port, points LoginForm at it, and
 * calls AuthorizeForm's button handler by reflection. While that handler waits in modal dialogs, a
 * WinForms timer fills the login dialog with "factory", accepts it, and closes any other modal
 * form. The service refuses the login. The test then checks that the dialog appeared, that no
 * login was recorded, that a ShowBox containing "Refused" is open, and that the service logged one
 * request and no other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using RFIDReaderTool;
using RFIDReaderTool.MyForm.Dialog;
using RFIDReaderTool.MyForm.HidenForm;
using Xunit;

namespace RFIDReader.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void AuthorizeAsksForLoginAndTheRefusedLoginAsksForNoLicence()
        {
            // Walks up from the test output folder to the folder that holds the solution file.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "RFIDReader.sln"))) dir = dir.Parent;
            // Takes the first LicenceService.exe found anywhere under the stub's bin folder,
            // whatever the build configuration.
            string exe = Directory.GetFiles(Path.Combine(dir.FullName, "stubs", "LicenceService", "bin"), "LicenceService.exe", SearchOption.AllDirectories)[0];
            // Binding to port 0 lets the OS choose an unused loopback port, which is released at
            // once for the service to take.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Under Mono the exe is started through mono, with its quoted path as the first
            // argument. Otherwise it is started directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "--port " + port)
            { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
            using (Process service = Process.Start(info))
            {
                try
                {
                    // Reading this first line waits until the service is up, and it also consumes
                    // that line, so ReadToEnd below sees only request lines.
                    service.StandardOutput.ReadLine(); // listening
                    LoginForm.ServiceUrl = "http://127.0.0.1:" + port + "/";
                    bool dialogShown = false;
                    // A WinForms timer ticks on the UI thread, and modal dialog loops pump its
                    // messages, so it can act on dialogs that the handler is blocked on.
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        // The forms are copied to an array first, because closing a form changes
                        // Application.OpenForms while it is being enumerated.
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            if (open is LoginForm login)
                            {
                                dialogShown = true;
                                login.Controls.OfType<TextBox>().First().Text = "factory";
                                ((Button)login.AcceptButton).PerformClick();
                            }
                            else if (open.Modal) open.Close(); // a box past the login: the asserts below catch it
                        }
                    };
                    // The timer has to run before Invoke, because the handler does not return
                    // until its dialogs are closed.
                    timer.Start();
                    // No reader is connected; a run past the login would post genAuth to the stand-in.
                    using (var form = new AuthorizeForm("127.0.0.1:1", null))
                        typeof(AuthorizeForm).GetMethod("buttonG1_My_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(form, new object[] { null, EventArgs.Empty });
                    // The handler has returned by this point, so no more ticks are needed.
                    timer.Dispose();

                    Assert.True(dialogShown);
                    // A refused login must leave no logged-in state behind.
                    Assert.False(UserLogin.CheckedIsLogin());
                    // Single throws unless exactly one open ShowBox has "Refused" in its own text
                    // or in the text of a nested control.
                    ShowBox reply = Application.OpenForms.OfType<ShowBox>().Single(f => AllText(f).Contains("Refused"));
                    reply.Close();
                }
                finally
                {
                    // The kill is in finally so the service process does not outlive a failing
                    // assert.
                    service.Kill();
                }
                // After the kill, ReadToEnd returns the rest of the buffered output, one line per
                // request the service received.
                string[] requests = service.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly one request, the refused login, means no licence request followed it.
                Assert.Equal(new[] { "POST /login refused" }, requests.Select(r => r.Trim()));
            }
        }

        /// <summary>
        /// Joins a control's text with the text of all its descendants, depth-first, so a message
        /// nested in a panel is still found.
        /// </summary>
        private static string AllText(Control control)
        {
            return control.Text + string.Concat(control.Controls.Cast<Control>().Select(AllText));
        }
    }
}
