using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Runs the device stand-in (stubs/hart_device.py) on a /dev/ttyUSB link for as long as a test
    /// needs it.
    /// </summary>
    class Device : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public readonly string Link;
        private readonly Process process;
        private readonly StringBuilder log = new StringBuilder();

        /// <summary>What the stand-in logged so far, one line per request.</summary>
        public string Log { get { lock (log) return log.ToString(); } }

        public Device(string link, int poll_address = 0)
        {
            Link = link;
            ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/hart_device.py " + link + " " + poll_address);
            info.WorkingDirectory = Root;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            process = Process.Start(info);
            process.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data == null)
                    return;
                lock (log)
                    log.AppendLine(e.Data);
                Console.Error.WriteLine(e.Data);
            };
            process.BeginErrorReadLine();
            // The stand-in says "ready" once its link is in place.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // SIGTERM, so that the stand-in removes its link.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }

        /// <summary>
        /// Points the program at the link and runs Search from start_address, as a user does,
        /// until the init dialog closes; true when the window then shows the connected state.
        /// </summary>
        public static bool Connect(C_Form1 form, string link, int start_address = 0)
        {
            Globals.port_name = link;
            Ui.Get<Communications>(form, "my_communications").set_com_port(link);
            Ui.Get<TextBox>(form, "textBox1").Text = start_address.ToString();
            InitParamForm init = Ui.Get<InitParamForm>(form, "InitParamFormHandle");
            // A scan that finds nothing leaves the dialog open: the user closes it.
            Ui.WithModal(() => Ui.Click(form, "C_button1_search"), open =>
            {
                if (open != init || Ui.Get<int>(form, "MFInitStatus") != 0)
                    return false;
                init.Close();
                return true;
            });
            return Ui.Pump(() => Ui.Get<Button>(form, "button_connected").Text == "Connected"
                && Ui.Get<int>(form, "MFInitStatus") == 10, 5000);
        }

        /// <summary>
        /// Search again, as a user does, and wait for polling to stop.
        /// </summary>
        public static void Disconnect(C_Form1 form)
        {
            Ui.Click(form, "C_button1_search");
            Ui.Pump(() => !Ui.Get<Timer>(form, "timer1").Enabled, 5000);
        }
    }
}
