/*
 * Drives the main form end to end against a simulated device opened for each test, and afterwards
 * calls the form's private rules directly with chosen inputs. The helpers read private members by
 * name, click controls and wait on the form's poll state. Connected pairs a Device on a link with
 * a freshly started program and checks that it connects. Whatever the test then does, Connected
 * closes the form and sets the logon level back to 0, because Globals is shared by every test.
 * Page and Send keep each step from overlapping the previous one: they wait until timer1_state is
 * idle with no HART request pending, or until the send state has been left.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Parameters, poll address, loop current, values, logon, access level, the manual MF box and
    /// the language switch; then the rules they rest on.
    /// </summary>
    public class ParameterTests
    {
        /// <summary>
        /// These are thin wrappers over Ui.Get, which looks members up by name; State turns the
        /// timer1_state value into text so it can be compared with state names such as timer1_idle.
        /// </summary>
        static T Get<T>(C_Form1 form, string name) { return Ui.Get<T>(form, name); }
        static TextBox Box(C_Form1 form, string name) { return Ui.Get<TextBox>(form, name); }
        static string State(C_Form1 form) { return Ui.Get<object>(form, "timer1_state").ToString(); }

        static void Page(C_Form1 form, string page)
        {
            // The tab is selected before the wait, so whatever poll that page starts has finished
            // before the next click; tests call Page again between steps for the same reason.
            Ui.SelectTab(form, page);
            // A poll still under way finishes first, as a user waits for it.
            Assert.True(Ui.Pump(() => State(form) == "timer1_idle" && Get<int>(form, "HartRqPending") == 0, 5000));
        }

        /// <summary>Clicks and waits until the command it queued has had its answer.</summary>
        static void Send(C_Form1 form, string button)
        {
            Ui.Click(form, button);
            // Waiting on the state prefix checks that the whole send sequence ran, not only that
            // the click happened; if no answer comes within the 5000 ms limit, the test fails.
            Assert.True(Ui.Pump(() => !State(form).StartsWith("timer1_send_command"), 5000));
        }

        /// <summary>The float the device echoed in its last answer.</summary>
        static float Echo(C_Form1 form)
        {
            // Hart_rx_data holds the raw answer bytes; rx[2] to rx[5] carry the float, most
            // significant byte first.
            byte[] rx = Get<Communications>(form, "my_communications").Hart_rx_data;
            // On a little-endian machine BitConverter wants the least significant byte first, so
            // the four bytes are reversed. For example, 12.5 arrives as 41 48 00 00 in rx[2..5]
            // and is read from 00 00 48 41.
            return BitConverter.ToSingle(new byte[] { rx[5], rx[4], rx[3], rx[2] }, 0);
        }

        static int Dat(C_Form1 form, int n)
        {
            // GetValue boxes the array element, so its dat field has to be read through
            // reflection.
            object p = Get<Array>(form, "MFParamList").GetValue(n);
            // Unboxing straight to UInt16 and only then widening to int is needed, because
            // unboxing to any type other than the field's exact type throws.
            return (UInt16)p.GetType().GetField("dat").GetValue(p);
        }

        static void Connected(string link, Action<C_Form1> action)
        {
            // The Device is disposed only after the finally block has closed the form, so the form
            // never outlives the link it was talking to.
            using (new Device(link))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    // A failed connect fails the test before action runs; the finally block still
                    // closes the form.
                    Assert.True(Device.Connect(form, link));
                    action(form);
                }
                finally
                {
                    form.Close();
                    // logon_level is static, so resetting it keeps a logon made in this test from
                    // changing the parameter list that other tests see.
                    Globals.logon_level = 0;
                }
            }
        }

        static void LogOn(C_Form1 form, string passcode, bool write_protect)
        {
            // WithModal runs the click that opens the logon dialog and offers each open form to
            // the callback; returning false leaves a form alone, so only the Login window is
            // filled in and confirmed.
            Ui.WithModal(() => Ui.Click(form, "logonToolStripMenuItem"), open =>
            {
                if (!(open is Login))
                    return false;
                Ui.Get<TextBox>(open, "textBox1").Text = passcode;
                // checkBox1 carries the write-protect choice into the logon together with the
                // passcode.
                Ui.Get<CheckBox>(open, "checkBox1").Checked = write_protect;
                Ui.Click(open, "button1");
                return true;
            });
        }

        [Fact]
        public void ParameterListByLogonLevelShowsDescriptionUnitsAndEnterAddsP()
        {
            // At level 0 the combo is filled from the level-1 list, and its item count is checked
            // against that table below.
            Globals.logon_level = 0;
            C_Form1 form = Ui.StartProgram();
            try
            {
                ComboBox list = Get<ComboBox>(form, "comboBox1");
                Assert.Equal(Globals.parameter_list_logon_1.Length, list.Items.Count);
                Assert.True(list.Items.Contains("P629"));
                list.SelectedItem = "P105";
                Assert.Equal("Empty distance", Box(form, "textBox6").Text);
                Assert.Equal("m", Box(form, "textBox5").Text);
                list.SelectedItem = "P928";
                Assert.Equal("Serial no", Box(form, "textBox6").Text);
                // P928 makes the value box read-only while P922 enables it, so textBox4.Enabled
                // follows the selected parameter.
                Assert.False(Box(form, "textBox4").Enabled);
                list.SelectedItem = "P922";
                Assert.True(Box(form, "textBox4").Enabled);

                list.Text = "101";
                // The KeyDown handler takes a bare number on Enter, adds the P and selects the
                // matching item, so 101 becomes P101 with its description shown.
                Ui.Call(form, "comboBox1_KeyDown", list, new KeyEventArgs(Keys.Enter));
                Assert.Equal("P101", list.SelectedItem);
                Assert.Equal("Transducer type", Box(form, "textBox6").Text);

                // The level-2 code swaps in the longer list without restarting the form.
                LogOn(form, "774232", false);
                Assert.Equal(Globals.parameter_list_logon_2.Length, list.Items.Count);
            }
            finally
            {
                form.Close();
                Globals.logon_level = 0;
            }
        }

        [Fact]
        public void GetReadsHartParameterByTableRowAndMfParameterByText()
        {
            Connected("/dev/ttyUSB41", form =>
            {
                Page(form, "C_tabPage_parameters");
                ComboBox list = Get<ComboBox>(form, "comboBox1");
                list.SelectedItem = "P932";     // row 135 of the table: 1315
                Ui.Click(form, "C_button_get");
                // HART values are shown with two decimals, so the 1315 read back appears as
                // 1315.00.
                Assert.True(Ui.Pump(() => Box(form, "textBox4").Text == "1315.00", 5000));

                // Page runs again so that the first read's poll is over before the second Get is
                // clicked.
                Page(form, "C_tabPage_parameters");
                list.SelectedItem = "P105";
                Ui.Click(form, "C_button_get");
                // P105 is read as a whole number with no decimals, and the box turns light green
                // when the answer arrives.
                Assert.True(Ui.Pump(() => Box(form, "textBox4").Text == "6", 5000));
                Assert.Equal(Color.LightGreen, Box(form, "textBox4").BackColor);
            });
        }

        [Fact]
        public void SetWritesBothKindsAndRefusesNonWholeMfValue()
        {
            Connected("/dev/ttyUSB42", form =>
            {
                Page(form, "C_tabPage_parameters");
                ComboBox list = Get<ComboBox>(form, "comboBox1");
                list.SelectedItem = "P860";
                Box(form, "textBox4").Text = "330.5";
                Ui.Click(form, "C_button_set");
                // The 330.5 that was written comes back from the device and is shown as 330.50.
                Assert.True(Ui.Pump(() => Box(form, "textBox4").Text == "330.50", 5000));

                Page(form, "C_tabPage_parameters");
                list.SelectedItem = "P105";
                Box(form, "textBox4").Text = "8";
                Ui.Click(form, "C_button_set");
                // For this parameter the wait is on MFParamList entry 105 reaching 8, so it tests
                // that the answer was stored and not only that the box text changed.
                Assert.True(Ui.Pump(() => Dat(form, 105) == 8, 5000));
                Assert.Equal("8", Box(form, "textBox4").Text);

                Page(form, "C_tabPage_parameters");
                // 2.5 is not a whole number, so Set shows user message 0 instead of sending; the
                // two asserts after it check that the state stays idle and that nothing was
                // queued.
                Box(form, "textBox4").Text = "2.5";
                Assert.Equal(Ui.UserMsg(form, 0), Ui.MessageFrom(() => Ui.Click(form, "C_button_set")));
                Assert.Equal("timer1_idle", State(form));
                Assert.Equal(0, Get<int>(form, "HartRqPending"));
            });
        }

        [Fact]
        public void SetPollAddressMovesDeviceAndLaterScanFindsItThere()
        {
            Connected("/dev/ttyUSB43", form =>
            {
                Page(form, "C_tabPage_connection");
                Box(form, "textBox2").Text = "1";
                // textBox2 holds the new poll address, 1, which is sent to the device.
                Send(form, "C_button_set_poll_address");
                Device.Disconnect(form);
                // Address 0 is silent now: Search times out there and finds the device at 1.
                Box(form, "textBox1").Text = "0";
                // InitParamFormHandle is the form the search shows. The callback closes it the
                // first time it is seen open while MFInitStatus is still 0. After that the search
                // must have left MFInitStatus at 10 and put 1 in textBox1.
                Form init = Get<Form>(form, "InitParamFormHandle");
                Ui.WithModal(() => Ui.Click(form, "C_button1_search"), open =>
                {
                    if (open != init || Get<int>(form, "MFInitStatus") != 0)
                        return false;
                    init.Close();
                    return true;
                });
                Assert.Equal(10, Get<int>(form, "MFInitStatus"));
                Assert.Equal("1", Box(form, "textBox1").Text);
            });
        }

        [Fact]
        public void FixedCurrentResumeAndTrimsWithPolledReadout()
        {
            Connected("/dev/ttyUSB44", form =>
            {
                Page(form, "C_tabPage_loop_current");
                Box(form, "textBox7").Text = "12.5";
                Send(form, "C_button_send");
                // The device echoes the fixed current it was sent, so the float read back must be
                // exactly 12.5.
                Assert.Equal(12.5f, Echo(form));
                // On the connection page polling runs and the loop current readout in textBox3
                // follows the fixed value; the 8000 ms limit allows for a poll cycle.
                Ui.SelectTab(form, "C_tabPage_connection");
                Assert.True(Ui.Pump(() => Box(form, "textBox3").Text == "12.50 mA", 8000));

                Page(form, "C_tabPage_loop_current");
                Send(form, "ResumemA_button");
                // Resume sends 0, which the echo shows; after that the polled readout must move
                // away from 12.50 mA.
                Assert.Equal(0f, Echo(form));
                Ui.SelectTab(form, "C_tabPage_connection");
                Assert.True(Ui.Pump(() => Box(form, "textBox3").Text != "12.50 mA", 8000));

                Page(form, "C_tabPage_loop_current");
                Box(form, "textBox8").Text = "4.02";
                Send(form, "C_button_set_4_ma");
                // Each trim sends the measured current typed in its box, and the echo must carry
                // it back: 4.02 for the 4 mA point and 19.97 for the 20 mA point.
                Assert.Equal(4.02f, Echo(form));
                Box(form, "textBox9").Text = "19.97";
                Send(form, "C_button_set_20_ma");
                Assert.Equal(19.97f, Echo(form));
            });
        }

        [Fact]
        public void GetValuesShowsTransducerTypeAndUnits()
        {
            Connected("/dev/ttyUSB45", form =>
            {
                Page(form, "C_tabPage_parameters");
                // Both boxes are cleared first, so the wait below can only pass on values that
                // this click wrote.
                Box(form, "textBox4").Text = "";
                Box(form, "textBox5").Text = "";
                Ui.Click(form, "C_button_get_values");
                Assert.True(Ui.Pump(() => Box(form, "textBox4").Text == "2" && Box(form, "textBox5").Text == "m", 5000));
                // f_transducer_data_range must be 6 after the values for transducer type 2 in
                // metres are read.
                Assert.Equal(6f, Get<float>(form, "f_transducer_data_range"));
            });
        }

        [Fact]
        public void LogonSendsPasscodeAndWriteProtectAndShowsDeviceAnswer()
        {
            Connected("/dev/ttyUSB46", form =>
            {
                Page(form, "C_tabPage_parameters");
                // Passcode 1997 with write protect set: label1 shows the device's answer, 1, and
                // both checkboxes follow that answer.
                LogOn(form, "1997", true);
                Assert.True(Ui.Pump(() => Get<Label>(form, "label1").Text == "1", 5000));
                Assert.True(Get<CheckBox>(form, "checkBoxLogged_on").Checked);
                Assert.True(Get<CheckBox>(form, "checkBoxwrite_protect").Checked);

                // The tool's level-2 code is not the device's passcode: the device logs off.
                Page(form, "C_tabPage_parameters");
                LogOn(form, "774232", true);
                Assert.True(Ui.Pump(() => Get<Label>(form, "label1").Text == "0", 5000));
                Assert.False(Get<CheckBox>(form, "checkBoxLogged_on").Checked);
                // The tool's own logon still rises to level 2, so the parameter list grows even
                // though the device answered 0.
                Assert.Equal(Globals.parameter_list_logon_2.Length, Get<ComboBox>(form, "comboBox1").Items.Count);
            });
        }

        [Fact]
        public void AccessLevelChangeIsSentAndAnswerEnablesTools()
        {
            Connected("/dev/ttyUSB47", form =>
            {
                ComboBox level = Get<ComboBox>(form, "AccessLevelCombo");
                ToolStripMenuItem boot = Get<ToolStripMenuItem>(form, "runBootloaderControlToolStripMenuItem");
                // At level 0 the bootloader menu item starts out disabled.
                Assert.False(boot.Enabled);
                level.SelectedIndex = 1;
                // As a user's pick in the list raises it.
                Ui.Call(level, "OnSelectionChangeCommitted", EventArgs.Empty);
                // The combo turns green only once the device has answered. The answer then enables
                // both menu items and is logged in ManualParamBox as a P280 reply with value 1.
                Assert.True(Ui.Pump(() => level.BackColor == Color.LightGreen, 5000));
                Assert.True(boot.Enabled);
                Assert.True(Get<ToolStripMenuItem>(form, "toolStripMenuItem1").Enabled);
                Assert.Contains("<< /P280:1", Box(form, "ManualParamBox").Text);
                Assert.Equal(1, Get<int>(form, "MFAccessLevel"));
            });
        }

        [Fact]
        public void ManualQuerySendAndDefault()
        {
            Connected("/dev/ttyUSB48", form =>
            {
                Page(form, "C_tabPage_manual");
                TextBox log = Box(form, "ManualParamBox");
                Box(form, "ParamAddressBox").Text = "109";
                Ui.Click(form, "ManualGetButton");
                // A query answer is logged with a lower-case p and also copied into the value box.
                Assert.True(Ui.Pump(() => log.Text.Contains("== /p109:10"), 5000));
                Assert.Equal("10", Box(form, "ParamValueBox").Text);

                // The answer above ends in check byte 0xFF: this answer must still be its own.
                Box(form, "ParamValueBox").Text = "15";
                Ui.Click(form, "ManualSetButton");
                // A set answer is logged with an upper-case P, and the value box shows the value
                // the device confirmed.
                Assert.True(Ui.Pump(() => log.Text.Contains("== /P109:15"), 5000));
                Assert.Equal("15", Box(form, "ParamValueBox").Text);

                Ui.Click(form, "DefaultButton");
                // The value box reads 0 straight away, with no wait on any answer.
                Assert.Equal("0", Box(form, "ParamValueBox").Text);
                Box(form, "ParamAddressBox").Text = "abc";
                // A non-numeric address shows user message 0 instead of querying.
                Assert.Equal(Ui.UserMsg(form, 0), Ui.MessageFrom(() => Ui.Click(form, "ManualGetButton")));
            });
        }

        [Fact]
        public void GermanSwitchesCaptionsIsSavedAndNextStartUsesIt()
        {
            C_Form1 form = Ui.StartProgram();
            try
            {
                Ui.Click(form, "C_germanToolStripMenuItem");
                // Switching language changes the captions at once, on both buttons and menus.
                Assert.Equal("Lesen", Get<Button>(form, "C_button_get").Text);
                Assert.Equal("Datei", Get<ToolStripMenuItem>(form, "fileToolStripMenuItem").Text);
                form.Close();

                Globals.language = "English";   // as in a new process: only the saved file says German
                form = Ui.StartProgram();
                // The window caption, the menu tick and the tab texts all come from the saved
                // setting.
                Assert.Equal("HART-Werkzeug für Durchflussmesser", form.Text);
                Assert.True(Get<ToolStripMenuItem>(form, "C_germanToolStripMenuItem").Checked);
                Assert.Equal("Parameter", Get<TabPage>(form, "C_tabPage_parameters").Text);

                Ui.Click(form, "C_englishToolStripMenuItem");
                Assert.Equal("Get", Get<Button>(form, "C_button_get").Text);
                Assert.False(Get<ToolStripMenuItem>(form, "C_germanToolStripMenuItem").Checked);
            }
            finally
            {
                // The language is set back to English and saved again, so the settings file left
                // behind makes later starts English.
                form.Close();
                Globals.language = "English";
                new load_save_settings_and_parameters().save_data_settings();
            }
        }

        [Fact]
        public void GetIndexPnumberStringFindsTableRow()
        {
            string[] pnums = { "P922", "p101", "922", "P005", "P5", "P999", "P1234", "", null };
            // The two arrays pair up by index. A number matches with or without its P, in either
            // case, and with leading zeros, so P005 and P5 both give row 23; a number not in the
            // table, an empty string and null all give -1.
            int[] rows = { 22, 1, 22, 23, 23, 142, -1, -1, -1 };
            C_Form1 form = Ui.StartProgram();
            try
            {
                for (int i = 0; i < pnums.Length; i++)
                    Assert.Equal(rows[i], Ui.Call(form, "get_index_pnumber_string", pnums[i]));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void UnitAndDecimalPointRules()
        {
            C_Form1 form = Ui.StartProgram();
            try
            {
                string[] names = { "", "m", "cm", "mm", "ft", "Ins", "" };
                // The index u is the units code: 1 m, 2 cm, 3 mm, 4 ft, 5 Ins. Codes 0 and 6 have
                // no name; 0 leaves the metres unchanged and 6 converts to 0.
                float[] metres6 = { 6f, 6f, 600f, 6000f, 6f * 3.28083f, 6f * 39.37f, 0f };
                for (int u = 0; u <= 6; u++)
                {
                    Assert.Equal(names[u], Ui.Call(form, "units_string_from_int", u));
                    Assert.Equal(metres6[u], Ui.Call(form, "measurement_from_units", 6f, u));
                }
                // Decimal places follow the unit: two for codes 0, 1 and 4, one for cm and Ins,
                // none for mm, and each result ends in a space.
                string[] shown = { "1.23 ", "1.23 ", "1.2 ", "1 ", "1.23 ", "1.2 " };
                for (int u = 0; u <= 5; u++)
                    Assert.Equal(shown[u], Ui.Call(form, "decimal_point_adjusted_value_from_measurement_units", 1.234f, u));
                // The first argument picks a range in metres and the second converts it to a unit.
                // So (1,1) gives 3, (3,4) gives 10 m in feet, (9,0) gives 6, and unit 7 gives 0.
                Assert.Equal(3f, Ui.Call(form, "calculate_range", 1, 1));
                Assert.Equal(10f * 3.28083f, Ui.Call(form, "calculate_range", 3, 4));
                Assert.Equal(6f, Ui.Call(form, "calculate_range", 9, 0));
                Assert.Equal(0f, Ui.Call(form, "calculate_range", 4, 7));
                // U_PC maps to %, and an unknown tag maps to an empty string.
                Assert.Equal("%", Ui.Call(form, "unit_type_string_to_engineering_val_string", "U_PC"));
                Assert.Equal("", Ui.Call(form, "unit_type_string_to_engineering_val_string", "U_XX"));

                // A command 123 answer at offset 8 sets the device units that U_MU and the
                // decimal point of a single HART read then follow.
                float[] value = new float[150];
                // 3 is mm in the units table above.
                value[8] = 3;
                Ui.Call(form, "populate_text_boxes", 123, value, 8);
                Assert.Equal("mm", Box(form, "textBox5").Text);
                Assert.Equal("mm", Ui.Call(form, "unit_type_string_to_engineering_val_string", "U_MU"));
                // With single_command_send set, populate_text_boxes writes the value box for
                // currentParamAdd; 851 is row 14, so value[14] is the one shown.
                Ui.Set(form, "single_command_send", true);
                Ui.Set(form, "currentParamAdd", 851);   // row 14, U_MU
                value[14] = 1.234f;
                Ui.Call(form, "populate_text_boxes", 123, value, 14);
                // 1.234 in mm is shown with no decimals, as "1 ".
                Assert.Equal("1 ", Box(form, "textBox4").Text);
                value[8] = 0;
                // Units code 0 sends U_MU back to m, while the units box is left empty, as
                // units_string_from_int(0) is.
                Ui.Call(form, "populate_text_boxes", 123, value, 8);
                Assert.Equal("m", Ui.Call(form, "unit_type_string_to_engineering_val_string", "U_MU"));
                Assert.Equal("", Box(form, "textBox5").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ParamRepliesAndInitPagesUpdateListManualBoxesValueBoxAndAccessLevel()
        {
            C_Form1 form = Ui.StartProgram();
            try
            {
                Ui.Set(form, "currentManualParamAdd", 109);
                Ui.Set(form, "dispReply", 1);
                // With dispReply 1 and the manual address 109, the reply goes to the manual boxes
                // and the log; it also updates MFParamList[109] and MFDamping.
                Ui.Call(form, "ProcessParamReply", "/p109:15");
                Assert.Equal(15, Dat(form, 109));
                Assert.Equal(15, Get<int>(form, "MFDamping"));
                Assert.Equal("109", Box(form, "ParamAddressBox").Text);
                Assert.Equal("15", Box(form, "ParamValueBox").Text);
                Assert.EndsWith("== /p109:15\r\n", Box(form, "ManualParamBox").Text);

                // Another address: only the parameter page's box, and no second log line.
                Ui.Set(form, "currentParamAdd", 105);
                Ui.Call(form, "ProcessParamReply", "/P105:7");
                Assert.Equal("7", Box(form, "textBox4").Text);
                Assert.Equal(Color.LightGreen, Box(form, "textBox4").BackColor);
                Assert.Equal("15", Box(form, "ParamValueBox").Text);
                // Only the earlier manual reply has a log line starting with ==.
                Assert.Single(Box(form, "ManualParamBox").Lines, l => l.StartsWith("=="));

                // A level above the list holds the combo at its last entry.
                ComboBox level = Get<ComboBox>(form, "AccessLevelCombo");
                // 5 is past the last entry in the list.
                Ui.Call(form, "ProcessParamReply", "/P280:5");
                Assert.Equal(level.Items.Count - 1, level.SelectedIndex);
                Assert.True(Get<ToolStripMenuItem>(form, "toolStripMenuItem1").Enabled);
                // Level 0 disables the bootloader item again.
                Ui.Call(form, "ProcessParamReply", "/P280:0");
                Assert.Equal(0, level.SelectedIndex);
                Assert.False(Get<ToolStripMenuItem>(form, "runBootloaderControlToolStripMenuItem").Enabled);

                // An answer without "address:value", as the device echoes "/P-5", or for an address
                // past the list changes nothing.
                Ui.Call(form, "ProcessParamReply", "/P-5");
                Ui.Call(form, "ProcessParamReply", "/p1000:3");
                // Entry 105 keeps the 7 set above.
                Assert.Equal(7, Dat(form, 105));

                // Two checksummed pages in one string: each is checked and read on its own.
                string a = "101:5\n", b = "102:6\n";
                // Each page is its text, then the decimal sum of its character codes, then '^'.
                // "101:5\n" sums to 49+48+49+58+53+10 = 267 and "102:6\n" to 269.
                Ui.Call(form, "ProcessInitParam", a + a.Sum(c => (int)c) + "^" + b + b.Sum(c => (int)c) + "^");
                Assert.Equal(5, Dat(form, 101));
                Assert.Equal(6, Dat(form, 102));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LoginPasscodeRules()
        {
            // Each code is tried in a fresh Login with logon reset to 0. Every attempt sets logon
            // to 1 whether the code is known or not, and 1234 gives level 0.
            string[] codes = { "1905", "552621", "1234", "774232", "abc" };
            int[] levels = { 3, 1, 0, 2, 2 };   // a non-number keeps the level it had
            try
            {
                for (int i = 0; i < codes.Length; i++)
                {
                    Globals.logon = 0;
                    Login login = new Login(null);
                    Ui.Get<TextBox>(login, "textBox1").Text = codes[i];
                    Ui.Call(login, "button1_Click", null, EventArgs.Empty);
                    Assert.Equal(levels[i], Globals.logon_level);
                    Assert.Equal(1, Globals.logon);
                    login.Dispose();
                }
                // The last numeric code, 774232, is kept as the passcode; "abc" does not replace
                // it.
                Assert.Equal(774232, Globals.passcode);
                Login logoff = new Login(null);
                // Logging off clears logon but leaves the level at 2.
                Ui.Call(logoff, "button2_Click", null, EventArgs.Empty);
                Assert.Equal(0, Globals.logon);
                Assert.Equal(2, Globals.logon_level);
                logoff.Dispose();
            }
            finally
            {
                // Globals are shared across tests, so they go back to 0, 0 and 1997.
                Globals.logon_level = 0;
                Globals.logon = 0;
                Globals.passcode = 1997;
            }
        }
    }
}
