/*
 * Starts the program from scratch with a settings file written into the per-user application data
 * folder and the working folder moved to the temp folder. It then checks the window captions, the
 * level-1 parameter list, and the poll address and status line taken from that file. The test
 * fails if creating the form raises any message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsCaptionsParameterListAndSettings()
        {
            // A settings file as the program saves it, in the per-user folder it reads first.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Norvale", "HartLite");
            // The settings file names a port, poll address 7 and English.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "MFilite.xml"),
                "<Settings><Port>/dev/ttyUSB42</Port><Poll_address>7</Poll_address><Language>English</Language></Settings>");
            Globals.logon_level = 0;

            // Started from another working folder, as a shortcut may do: the data files are found
            // beside the program all the same.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            C_Form1 form = null;
            // MessageFrom returns null here, showing that the constructor raised no message while
            // it loaded its data files.
            Assert.Null(Ui.MessageFrom(() => form = new C_Form1()));
            form.Show();
            try
            {
                // The Parameters table must have rows, showing that the data file was found from
                // the temp folder.
                Assert.NotEmpty(Ui.Get<System.Data.DataSet>(form, "parameter_dataset").Tables["Parameters"].Rows);
                Assert.Equal("Flow meter HART tool", form.Text);
                Assert.Equal("Search", Ui.Get<Button>(form, "C_button1_search").Text);
                Assert.Equal("Connection", Ui.Get<TabPage>(form, "C_tabPage_connection").Text);
                Assert.Equal("Comport", Ui.Get<ToolStripMenuItem>(form, "comportToolStripMenuItem").Text);

                ComboBox list = Ui.Get<ComboBox>(form, "comboBox1");
                Assert.Equal(Globals.parameter_list_logon_1.Length, list.Items.Count);
                Assert.Equal("P20", list.Items[0]);

                // Poll_address 7 from the file ends up in Globals, and the status label starts
                // with the port followed by 1200.
                Assert.Equal(7, Globals.Device_polling_address);
                Assert.StartsWith("/dev/ttyUSB42 1200", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
