using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class BootloaderTests
    {
        /// <summary>
        /// Sets access level 1 in the combo as a user does and waits for the device's answer to
        /// enable the Tools items.
        /// </summary>
        static void AccessLevelOne(C_Form1 form)
        {
            ComboBox combo = Ui.Get<ComboBox>(form, "AccessLevelCombo");
            combo.SelectedIndex = 1;
            Ui.Call(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.True(Ui.Pump(() => Ui.Get<ToolStripMenuItem>(form, "runBootloaderControlToolStripMenuItem").Enabled, 5000));
            Assert.True(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItem1").Enabled);
        }

        /// <summary>
        /// Clicks the item, which starts the outside program as the program does (through the
        /// shell, so its output goes to this runner's), and returns its exit code.
        /// </summary>
        static int ExitCodeOf(C_Form1 form, string process, string item)
        {
            Ui.Click(form, item);
            Process program = Ui.Get<Process>(form, process);
            Assert.True(Ui.Pump(() => program.HasExited, 20000));
            return program.ExitCode;
        }

        [Fact]
        public void BootloaderRequestGoesToDeviceAndItsReplyBack()
        {
            using (Device device = new Device("/dev/ttyUSB60"))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    Assert.True(Device.Connect(form, "/dev/ttyUSB60"));
                    AccessLevelOne(form);

                    // The stand-in exits with 0 only when the reply came back through the pipe.
                    Assert.Equal(0, ExitCodeOf(form, "PCBootloader", "runBootloaderControlToolStripMenuItem"));
                    Assert.Equal(100, Ui.Get<int>(form, "MFComMode"));
                    // The stand-in's request comes within about a tick: it must not replace the
                    // queued mode command.
                    Assert.Contains("cmd 131 long: mode 1 (bootloader)", device.Log);
                    Assert.Contains("cmd 128 long: MF echo 13 bytes", device.Log);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ReprogrammerStartsAndReleasesPortOrIsReportedMissing()
        {
            using (new Device("/dev/ttyUSB61"))
            {
                C_Form1 form = Ui.StartProgram();
                string empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(empty);
                try
                {
                    Assert.True(Device.Connect(form, "/dev/ttyUSB61"));
                    AccessLevelOne(form);

                    Assert.Equal(0, ExitCodeOf(form, "HartReprogrammer", "toolStripMenuItem1"));
                    Assert.False(Ui.Get<Communications>(form, "my_communications").comPort.IsOpen);
                    Assert.Equal("Search", Ui.Get<Button>(form, "C_button1_search").Text);

                    // Run from a folder without the file.
                    Directory.SetCurrentDirectory(empty);
                    Assert.Equal("Hart Reprogrammer not found.", Ui.MessageFrom(() => Ui.Click(form, "toolStripMenuItem1")));
                }
                finally
                {
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                    form.Close();
                    Directory.Delete(empty, true);
                }
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            C_Form1 form = Ui.StartProgram();
            try
            {
                Ui.Click(form, "exitToolStripMenuItem1");
                Assert.True(Ui.Pump(() => !form.Visible, 5000));
                Assert.True(form.IsDisposed);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
