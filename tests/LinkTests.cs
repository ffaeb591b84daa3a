using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class LinkTests
    {
        [Fact]
        public void ComportMenuSelectsPortSavesItAndNextStartReadsItBack()
        {
            // A link to a target that does not exist: the name can be listed and chosen, but it
            // cannot be opened. Any leftover name is deleted first, because symlink fails when the
            // name already exists.
            const string missing = "/dev/ttyUSB33";
            File.Delete(missing);
            Line.Symlink("/nonexistent", missing);
            try
            {
                using (Device device = new Device("/dev/ttyUSB32"))
                {
                    C_Form1 form = Ui.StartProgram();
                    // The callback sets these flags and the test asserts on them after WithModal
                    // returns. busy stops the callback from working the dialog a second time if it
                    // is called again.
                    bool busy = false, listed = false;
                    string refused = null, shown = null;
                    try
                    {
                        Ui.WithModal(() => Ui.Click(form, "comportToolStripMenuItem"), open =>
                        {
                            if (!(open is Form_Comport) || busy)
                                return false;
                            busy = true;
                            ComboBox ports = Ui.Get<ComboBox>(open, "comboBox1");
                            Ui.Click(open, "button3");
                            // The list is checked after button3, so the device's link has to be
                            // among the ports the dialog offers at that point.
                            listed = ports.Items.Contains(device.Link);
                            ports.SelectedItem = missing;
                            // Choosing the dangling link and pressing button1 has to raise the
                            // "Could not open port" message, which MessageFrom captures instead of
                            // blocking.
                            refused = Ui.MessageFrom(() => Ui.Click(open, "button1"));
                            ports.SelectedItem = device.Link;
                            Ui.Click(open, "button1");
                            shown = Ui.Get<ToolStripStatusLabel>(open, "toolStripStatusLabel1").Text;
                            Ui.Click(open, "button2");
                            return true;
                        });
                        Assert.True(listed);
                        Assert.Equal("Could not open port", refused);
                        // After a port opens, the dialog's status starts with the link name
                        // followed by 1200.
                        Assert.StartsWith(device.Link + " 1200", shown);
                        Assert.Equal(device.Link, Globals.port_name);
                        Assert.StartsWith(device.Link + " 1200", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel2").Text);
                        // The choice has to be written to MFilite.xml under the user's
                        // ApplicationData folder.
                        string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Norvale", "HartLite", "MFilite.xml");
                        Assert.Contains("<Port>" + device.Link + "</Port>", File.ReadAllText(settings));
                    }
                    finally
                    {
                        form.Close();
                    }

                    // Resetting the static field means the second start can only get the link from
                    // the saved settings file.
                    Globals.port_name = "Com1";
                    form = Ui.StartProgram();
                    try
                    {
                        Assert.Equal(device.Link, Globals.port_name);
                        Assert.Equal(device.Link, Ui.Get<Communications>(form, "my_communications").comPort.PortName);
                    }
                    finally
                    {
                        form.Close();
                    }
                }
            }
            finally
            {
                // Removes the dangling link even if an assertion above failed.
                File.Delete(missing);
            }
        }

        [Fact]
        public void SearchFindsDeviceAtNonZeroAddressReadsParametersAndDisconnects()
        {
            using (new Device("/dev/ttyUSB31", 3))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    // Address 2 is silent: the scan must time out there and move on to 3.
                    Assert.True(Device.Connect(form, "/dev/ttyUSB31", 2));
                    // After the scan, the address box shows the address that answered.
                    Assert.Equal("3", Ui.Get<TextBox>(form, "textBox1").Text);
                    // A finished connect leaves MFComMode at 50; Disconnect below returns it to 0.
                    Assert.Equal(50, Ui.Get<int>(form, "MFComMode"));
                    Assert.Equal("Disconnect", Ui.Get<Button>(form, "C_button1_search").Text);
                    Assert.False(Ui.Get<InitParamForm>(form, "InitParamFormHandle").Visible);

                    Device.Disconnect(form);
                    Assert.Equal(0, Ui.Get<int>(form, "MFComMode"));
                    Assert.Equal("Search", Ui.Get<Button>(form, "C_button1_search").Text);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SearchWithoutDeviceEndsNotConnected()
        {
            // Nothing is behind this line, so no address ever answers.
            using (Line line = new Line("/dev/ttyUSB34"))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    // A port that cannot open ends the scan at once.
                    Assert.False(Device.Connect(form, "/dev/ttyUSB39"));
                    // A port that fails to open is named in the status bar.
                    Assert.Equal("Could not open port /dev/ttyUSB39", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);

                    // Nothing answers: 62 and 63 time out and the scan ends.
                    Assert.False(Device.Connect(form, line.Link, 62));
                    Assert.Equal("Not connected", Ui.Get<Button>(form, "button_connected").Text);
                    Assert.Equal("Search", Ui.Get<Button>(form, "C_button1_search").Text);
                    Assert.False(Ui.Get<System.Windows.Forms.Timer>(form, "timer1").Enabled);
                    // Each probe is five 0xFF preambles, delimiter 0x02, address 0x80|address,
                    // command 0, byte count 0, and a check byte that XORs the bytes after the
                    // preambles. For address 62: 0x80|62 = 0xBE and 0x02^0xBE = 0xBC. The test
                    // asks for 21 bytes but expects 20, so Read waits out its full 2 s and any
                    // extra frame fails the comparison.
                    Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x02, 0x80 | 62, 0, 0, 0x02 ^ 0x80 ^ 62,
                                              0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x02, 0x80 | 63, 0, 0, 0x02 ^ 0x80 ^ 63 },
                                 line.Read(21));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ModeMenuItemsSendModeCommandAndPaintMenu()
        {
            using (Device device = new Device("/dev/ttyUSB35"))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    Assert.True(Device.Connect(form, device.Link));
                    // A page that polls nothing, so the device's echo of the mode command stays
                    // the last reply.
                    Ui.SelectTab(form, "C_tabPage_parameters");
                    // Pumps messages for a second so polling settles before the mode commands are
                    // sent.
                    Ui.Pump(() => false, 1000);
                    Communications link = Ui.Get<Communications>(form, "my_communications");
                    ToolStripMenuItem run = Ui.Get<ToolStripMenuItem>(form, "setRunModeToolStripMenuItem");
                    ToolStripMenuItem service = Ui.Get<ToolStripMenuItem>(form, "setServiceModeToolStripMenuItem");
                    // Connecting left the program in mode 50, so the service item starts
                    // highlighted.
                    Assert.Equal(Color.LightGreen, service.BackColor);

                    Ui.Click(form, "setRunModeToolStripMenuItem");
                    Assert.Equal(0, Ui.Get<int>(form, "MFComMode"));
                    // The device echoes command 131, and byte 4 of its reply holds the mode just
                    // set: 0 for run here, 2 for service below.
                    Assert.True(Ui.Pump(() => link.hart_command == 131 && link.Hart_rx_data[4] == 0
                        && run.BackColor == Color.LightGreen && service.BackColor == Color.White, 3000));

                    Ui.Click(form, "setServiceModeToolStripMenuItem");
                    Assert.Equal(50, Ui.Get<int>(form, "MFComMode"));
                    Assert.True(Ui.Pump(() => link.hart_command == 131 && link.Hart_rx_data[4] == 2
                        && run.BackColor == Color.White && service.BackColor == Color.LightGreen, 3000));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void FramesAreBuiltWithAddressCommandCountDataAndCheckByte()
        {
            using (Line line = new Line("/dev/ttyUSB36"))
            {
                Communications link = new Communications();
                link.set_com_port(line.Link);
                link.Device_polling_address = 5;
                // Short frame at polling address 5: 0x80|5 = 0x85 and check byte 0x02^0x85 = 0x87.
                // Reading 11 bytes shows that nothing more was written.
                Assert.False(link.create_string_from_command(0, new byte[0], 0, "Short"));
                Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x02, 0x85, 0, 0, 0x87 }, line.Read(11));

                // Long frames need the device type and id, because these make up the five-byte
                // address.
                link.Device_type = new byte[] { 0x21, 0x07 };
                link.set_device_id("12345");
                Assert.False(link.create_string_from_command(123, new byte[] { 0, 0, 74, 1, 4 }, 5, "Long"));
                // Delimiter 0x82, then the address: 0x21 with bit 0x80 set (0xA1), 0x07, and the
                // id 12345 as 0x00 0x30 0x39. After it come command 123, count 5 and the data. The
                // check byte is the XOR of everything after the preambles:
                // 0x82^0xA1^0x07^0x00^0x30^0x39^0x7B^0x05^0x00^0x00^0x4A^0x01^0x04 = 0x1C.
                Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x82, 0xA1, 0x07, 0x00, 0x30, 0x39, 123, 5, 0, 0, 74, 1, 4, 0x1C },
                             line.Read(20));
                Thread.Sleep(300);
                link.comPort.Close();
            }
        }

        [Fact]
        public void RepliesAreDecodedByteWiseOnlyWithGoodCheckByte()
        {
            Communications link = new Communications();
            // Short frame; its data holds 0xFF and its check byte is 0xFF.
            Assert.Equal(new[] { 10 }, Feed(link, 0xFF, 0xFF, 0x06, 0x82, 0x00, 0x04, 0x00, 0x00, 0xFF, 0x80, 0xFF));
            Assert.Equal(0x00, link.hart_command);
            Assert.Equal(4, link.no_of_bytes);
            Assert.Equal(new byte[] { 0, 0, 0xFF, 0x80 }, new ArraySegment<byte>(link.Hart_rx_data, 0, 4));

            // Long frame after more preambles.
            Assert.Equal(new[] { 15 }, Feed(link, 0xFF, 0xFF, 0xFF, 0xFF, 0x86, 0xA1, 0x07, 0x00, 0x30, 0x39, 0x83, 0x03, 0x00, 0x00, 0x41, 0xE8));
            Assert.Equal(0x83, link.hart_command);
            Assert.Equal(0x41, link.Hart_rx_data[2]);

            // A bad check byte is no frame; the next good one is.
            Assert.Empty(Feed(link, 0xFF, 0xFF, 0x06, 0x80, 0x00, 0x02, 0x00, 0x00, 0x85));
            Assert.Equal(new[] { 8 }, Feed(link, 0xFF, 0xFF, 0x06, 0x80, 0x01, 0x02, 0x00, 0x00, 0x85));
            Assert.Equal(0x01, link.hart_command);
        }

        [Theory]
        [InlineData("12345", 0x00, 0x30, 0x39)]
        [InlineData("70000", 0x01, 0x11, 0x70)]
        [InlineData("65536", 0x01, 0x00, 0x00)]
        [InlineData("255", 0x00, 0x00, 0xFF)]
        public void DeviceIdIsSplitIntoThreeBytesMostSignificantFirst(string id, byte high, byte middle, byte low)
        {
            Communications link = new Communications();
            // Setting 0xFFFFFF first means each case also proves that the high bytes get
            // overwritten. For example, "255" has to clear them to 0x00 0x00.
            link.set_device_id("16777215");
            Assert.Equal(new[] { high, middle, low }, link.set_device_id(id));
            Assert.Equal(new[] { high, middle, low }, link.Device_id);
        }

        [Fact]
        public void ReplyDataIsDecodedPerCommand()
        {
            int count;
            // Command 0, as the device answers: status, 254, type, preambles, revisions, flags,
            // id, ..., manufacturer, distributor, profile.
            Decode_hart_command identity = new Decode_hart_command(0, Bytes(0, 0, 254, 0x21, 0x07, 5, 5, 1, 2, 3 << 3, 0,
                0x01, 0x11, 0x70, 5, 0, 0, 0, 0, 0x00, 0x60, 0x00, 0x61, 1), 24, out count);
            Assert.Equal(new byte[] { 0x21, 0x07 }, identity.Device_type);
            Assert.Equal(5, identity.tx_no_preambles);
            Assert.Equal(2, identity.software_revision);
            Assert.Equal(3, identity.hardware_revision);
            Assert.Equal(new byte[] { 0x01, 0x11, 0x70 }, identity.Device_id);
            // The three id bytes 0x01 0x11 0x70 combine to 70000.
            Assert.Equal(70000, identity.Device_id_lng);
            Assert.Equal(new byte[] { 0x00, 0x60 }, identity.Manufacturers_ID);
            Assert.Equal(new byte[] { 0x00, 0x61 }, identity.private_label_distributor_code);
            Assert.Equal(1, identity.Device_profile);

            // Command 2: mA and percent, big-endian floats.
            Decode_hart_command loop = new Decode_hart_command(2, Bytes(0, 0, 0x41, 0x48, 0, 0, 0x42, 0x48, 0, 0), 10, out count);
            Assert.Equal(12.5f, loop.value[0]);
            Assert.Equal(50f, loop.value[1]);

            // Command 123: count floats placed from the first index.
            Decode_hart_command table = new Decode_hart_command(123, Bytes(0, 0, 0, 0, 21, 2, 0, 0, 0, 0, 0, 0x44, 0xF9, 0xA0, 0), 15, out count);
            Assert.Equal(2, count);
            Assert.Equal(21, table.parameter_offset);
            Assert.Equal(0f, table.value[21]);
            Assert.Equal(1997f, table.value[22]);

            // Command 122: logged-on level and write protect.
            new Decode_hart_command(122, Bytes(0x40, 0, 1, 1), 4, out count);
            Assert.Equal(0x40, Globals.s_cmd_122_status);
            Assert.Equal(1, Globals.s_cmd_122_log_on_as);
            Assert.True(Globals.s_cmd_122_write_protect_status);
            new Decode_hart_command(122, Bytes(0, 0, 0, 0), 4, out count);
            Assert.False(Globals.s_cmd_122_write_protect_status);

            // Command 128: the text after the status bytes.
            Decode_hart_command text = new Decode_hart_command(128, Bytes(0, 0, (byte)'/', (byte)'p', (byte)'5', (byte)':', (byte)'3'), 7, out count);
            Assert.Equal(5, text.MFByteLen);
            Assert.Equal("/p5:3", text.MFData.TrimEnd('\0'));
        }

        /// <summary>
        /// The reply bytes as the receive buffer holds them (300 bytes).
        /// </summary>
        static byte[] Bytes(params byte[] data)
        {
            // Bytes past the given data stay zero, as in an unused part of the receive buffer.
            byte[] buffer = new byte[300];
            data.CopyTo(buffer, 0);
            return buffer;
        }

        /// <summary>
        /// The positions of the bytes on which the decoder reports a complete frame.
        /// </summary>
        static int[] Feed(Communications link, params byte[] bytes)
        {
            List<int> ends = new List<int>();
            // Records the index of every byte for which decode_hart_byte reports a complete frame.
            for (int i = 0; i < bytes.Length; i++)
                if (link.decode_hart_byte(bytes[i]))
                    ends.Add(i);
            return ends.ToArray();
        }

        /// <summary>
        /// A pseudo-terminal linked to a /dev/ttyUSB name with nothing behind it: the test reads
        /// what the program writes to it.
        /// </summary>
        sealed class Line : IDisposable
        {
            /// <summary>
            /// Calls straight into libc to make a pseudo-terminal. Symlink is public because the
            /// comport test also uses it to make a dangling port name.
            /// </summary>
            [DllImport("libc")] static extern int posix_openpt(int flags);
            [DllImport("libc")] static extern int grantpt(int fd);
            [DllImport("libc")] static extern int unlockpt(int fd);
            [DllImport("libc")] static extern IntPtr ptsname(int fd);
            [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
            [DllImport("libc")] static extern int close(int fd);
            [DllImport("libc", EntryPoint = "symlink")] public static extern int Symlink(string target, string link);

            public readonly string Link;
            private readonly int fd;

            public Line(string link)
            {
                fd = posix_openpt(0x902); // O_RDWR | O_NOCTTY | O_NONBLOCK
                // The slave side of a pseudo-terminal cannot be opened until grantpt and unlockpt
                // have run on the master.
                grantpt(fd);
                unlockpt(fd);
                Link = link;
                // The link points at the slave device named by ptsname. The program opens the
                // slave, and the test reads the master.
                File.Delete(link);
                Symlink(Marshal.PtrToStringAnsi(ptsname(fd)), link);
            }

            /// <summary>
            /// What has been written to the line, waiting up to 2 s for count bytes.
            /// </summary>
            public byte[] Read(int count)
            {
                List<byte> got = new List<byte>();
                byte[] buffer = new byte[256];
                DateTime end = DateTime.Now.AddSeconds(2);
                while (got.Count < count && DateTime.Now < end)
                {
                    // With O_NONBLOCK, read returns -1 when nothing is waiting, so the copy loop
                    // adds nothing and polling goes on until the deadline.
                    int n = (int)read(fd, buffer, (IntPtr)buffer.Length);
                    for (int i = 0; i < n; i++)
                        got.Add(buffer[i]);
                    Thread.Sleep(20);
                }
                return got.ToArray();
            }

            public void Dispose()
            {
                // The link is removed before the master is closed, so the name no longer points at
                // the pseudo-terminal.
                File.Delete(Link);
                close(fd);
            }
        }
    }
}
