/*
 * Checks the live trace and flow pages, the speedometer needle, recording to .mlg files, replay
 * and CSV export, against a simulated device and temporary folders. It then drives the text
 * parsers behind them directly. The UI tests read private fields and the file dialog's own
 * controls through reflection, and PickFiles answers the dialog and any message box that follows
 * as each one appears. The parser tests call methods on Bare, an instance made without running its
 * constructor. Preset first sets the static live values the parsers read and write, so any change
 * or lack of change can be seen.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Trace view, flow view and speedometer, recording, replay, export to CSV; and the parsers
    /// they rest on.
    /// </summary>
    public class TraceTests
    {
        /// <summary>
        /// The invariant culture keeps '.' as the decimal point in the lines Rec writes, whatever
        /// the machine's locale.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // One line as the recorder writes it: 256 two-digit points, ',', the tagged values, site, time.
        static string Rec(float flow, string site, string stamp = "20240115123456")
        {
            // Each value comes before its tag: '^' closes the marker index, '*' the band, '~' the
            // flow, '@' the signal strength, '#' the confidence, '<' the site and '=' the 14-digit
            // stamp. The 256 copies of "70" give 512 digits.
            return string.Concat(Enumerable.Repeat("70", 256)) + ",100^6.0*" + flow.ToString(Inv)
                + "~0.50@0.75#" + site + "<" + stamp + "=";
        }

        static string TempDir()
        {
            // A new GUID-named folder for each test keeps the files of other runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "h5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static T Dialog<T>(C_Form1 form, string name)
        {
            FileDialog fd = Ui.Get<OpenFileDialog>(form, "OpenFD");
            // This reads a non-public instance field declared on FileDialog, by name, and casts it
            // to T.
            return (T)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
        }

        /// <summary>
        /// Runs action; picks files in OpenFD as a user does (types the names, clicks open) and, when
        /// closeMessage, returns the text of the message box that follows and closes it.
        /// </summary>
        static string PickFiles(C_Form1 form, Action action, bool closeMessage, params string[] files)
        {
            string text = null;
            bool picked = false;
            Ui.WithModal(action, open =>
            {
                // picked stops the dialog from being filled in twice, and the Visible check skips
                // the dialog's window before it is shown.
                if (!picked && open == Dialog<Form>(form, "form") && open.Visible)
                {
                    // The file names are quoted and joined by spaces, the multi-select form a user
                    // would type.
                    Dialog<ComboBox>(form, "fileNameComboBox").Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                    // Clicked after this look at the open forms, as it closes one.
                    open.BeginInvoke((Action)Dialog<Button>(form, "openSaveButton").PerformClick);
                    picked = true;
                    // Without closeMessage the callback is done once the dialog is answered; with
                    // it, the callback keeps looking until a message box appears.
                    return !closeMessage;
                }
                if (open.GetType().Name != "MessageBoxForm")
                    return false;
                text = Ui.Get<string>(open, "msgbox_text");
                open.Close();
                return true;
            });
            return text;
        }

        [Fact]
        public void TraceTabPlotsEachNewTraceWithItsMarker()
        {
            using (new Device("/dev/ttyUSB50"))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    Assert.True(Device.Connect(form, "/dev/ttyUSB50"));
                    Ui.SelectTab(form, "C_tabPage_parameters");
                    // On the parameter page neither flag is set, so no trace or flow view is
                    // active.
                    Assert.False(Ui.Get<bool>(form, "TraceTabActive") || Ui.Get<bool>(form, "FlowTabActive"));
                    Ui.SelectTab(form, "C_tabPage_trace");
                    Assert.True(Ui.Get<bool>(form, "TraceTabActive"));
                    Assert.False(Ui.Get<bool>(form, "FlowTabActive"));

                    PointPairList points = Ui.Get<PointPairList>(form, "MyPoints1");
                    PointPairList marker = Ui.Get<PointPairList>(form, "MyPoints2");
                    Scale y = Ui.Get<GraphPane>(form, "MyGraph").YAxis.Scale;
                    double[] first = null;
                    for (int trace = 0; trace < 2; trace++)
                    {
                        // Clearing the list before each wait means the count and values checked
                        // come from a new trace.
                        points.Clear();
                        // 128 samples doubled: exactly 256 points, none left over from before.
                        Assert.True(Ui.Pump(() => points.Count > 0, 8000));
                        Assert.Equal(256, points.Count);
                        Assert.All(points, p => Assert.InRange(p.Y, y.Min, y.Max));
                        // The marker is one point, placed at DelIndex on the trace's value there.
                        Assert.Equal(C_Form1.DelIndex, marker[0].X);
                        Assert.Equal(points[C_Form1.DelIndex].Y, marker[0].Y);
                        Assert.EndsWith(" m/s", Ui.Get<Label>(form, "FlowTextAux").Text);
                        if (first == null)
                            first = points.Select(p => p.Y).ToArray();
                    }
                    // Two successive traces differ, so the plot is being refreshed from new data.
                    Assert.NotEqual(first, points.Select(p => p.Y).ToArray());
                    Device.Disconnect(form);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void FlowViewFollowsDeviceAndSpeedoTurnsNeedle()
        {
            C_Form1 form = Ui.StartProgram();
            try
            {
                // Animate draws the gauge and the needle turned to the angle (360: straight up).
                Bitmap bmp = new Bitmap(370, 380);
                Graphics saved = FlowSpeedo.surface;
                // Drawing goes to FlowSpeedo.surface, which is swapped for the bitmap's Graphics
                // and restored even if Animate throws.
                FlowSpeedo.surface = Graphics.FromImage(bmp);
                try
                {
                    Ui.Call(form, "Animate", 235.0, 360.0, null, null);
                }
                finally
                {
                    FlowSpeedo.surface = saved;
                }
                Assert.Equal(360.0, FlowSpeedo.CurrentAngle);
                // With the needle straight up, the area above the centre is dark and the area
                // below stays light.
                Assert.True(bmp.GetPixel(174, 100).GetBrightness() < 0.4);
                Assert.True(bmp.GetPixel(174, 250).GetBrightness() > 0.6);

                using (new Device("/dev/ttyUSB51"))
                {
                    Assert.True(Device.Connect(form, "/dev/ttyUSB51"));
                    // The connection page is the flow tab: "/o" values, no trace.
                    Assert.True(Ui.Get<bool>(form, "FlowTabActive"));
                    Label flow = Ui.Get<Label>(form, "FlowTextMain");
                    Assert.True(Ui.Pump(() => flow.Text != "", 8000));
                    float v = C_Form1.myFlow;
                    // The flow is shown with one decimal above 2 m/s and two at or below it, so
                    // 2.5 shows as "2.5 m/s" and 1.234 as "1.23 m/s".
                    Assert.Equal(v.ToString(v > 2 ? "F1" : "F2") + " m/s", flow.Text);
                    Assert.Equal(flow.Text, Ui.Get<Label>(form, "FlowTextAux").Text);
                    // Strength scales to 99 and confidence to 100, so 0.5 gives 50 on each bar,
                    // with 49.5 rounding to the even 50.
                    Assert.Equal((int)Math.Round(99 * C_Form1.SigStrength), Ui.Get<ProgressBar>(form, "SigStrengthBar").Value);
                    Assert.Equal(Math.Round(99 * C_Form1.SigStrength) + " %", Ui.Get<Label>(form, "SignalStrengthValue").Text);
                    Assert.Equal((int)Math.Round(100 * C_Form1.Confidence), Ui.Get<ProgressBar>(form, "ConfidenceBar").Value);
                    Assert.Equal(Math.Round(100 * C_Form1.Confidence) + " %", Ui.Get<Label>(form, "ConfidenceValue").Text);
                    Assert.Empty(Ui.Get<PointPairList>(form, "MyPoints1"));
                    // The needle settles at the flow's angle on the 0..6 m/s gauge.
                    Assert.True(Ui.Pump(() => Math.Abs(FlowSpeedo.CurrentAngle - (235 + Ui.Get<float>(form, "MFFlowVel") * 250 / 6.0)) < 1e-3, 3000));
                    Device.Disconnect(form);
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void RecordButtonWritesOneLinePerTraceAndStopsOnUnwritableFolder()
        {
            string dir = TempDir();
            using (new Device("/dev/ttyUSB52"))
            {
                C_Form1 form = Ui.StartProgram();
                try
                {
                    Assert.True(Device.Connect(form, "/dev/ttyUSB52"));
                    Ui.SelectTab(form, "C_tabPage_trace");
                    Ui.Set(form, "MFWorkFolder", dir);
                    Ui.Get<TextBox>(form, "SiteText").Text = "Site7";
                    Ui.Click(form, "RecordButton");
                    // At least three lines in the single file means at least three traces were
                    // recorded.
                    Assert.True(Ui.Pump(() => Directory.GetFiles(dir).Length == 1
                        && File.ReadAllLines(Directory.GetFiles(dir)[0]).Length >= 3, 15000));
                    Ui.Click(form, "RecordButton");
                    Assert.False(Ui.Get<bool>(form, "MFRecordOn"));
                    string file = Directory.GetFiles(dir)[0];
                    // The file name starts with user message 15 and then the site, and ends in
                    // .mlg.
                    Assert.StartsWith(Ui.UserMsg(form, 15) + "-Site7-", Path.GetFileName(file));
                    Assert.EndsWith(".mlg", file);
                    // Every line must follow Rec's layout: 512 digits, the tagged values, the site
                    // and a 14-digit stamp.
                    Assert.All(File.ReadAllLines(file), line => Assert.Matches(
                        @"^\d{512},\d+\^[\d.]+\*[\d.]+~[\d.]+@[\d.]+#Site7<\d{14}=$", line));

                    // A folder under /dev/null cannot be created, so recording must stop by itself
                    // with message 22 and the button turns grey.
                    Ui.Set(form, "MFWorkFolder", "/dev/null/none");
                    string text = Ui.MessageFrom(() =>
                    {
                        Ui.Click(form, "RecordButton");
                        Ui.Pump(() => !Ui.Get<bool>(form, "MFRecordOn"), 10000);
                    });
                    Assert.Equal(Ui.UserMsg(form, 22), text);
                    Assert.Equal(Color.LightGray, Ui.Get<Button>(form, "RecordButton").BackColor);
                    Device.Disconnect(form);
                }
                finally
                {
                    form.Close();
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void ReplayPlaysFilesToTheEndPausesResumesAndSearchStopsPausedReplay()
        {
            string dir = TempDir();
            string a = Path.Combine(dir, "a.mlg"), b = Path.Combine(dir, "b.mlg");
            // Each line has its own flow value, so the text shown tells which line is on screen.
            File.WriteAllLines(a, new[] { Rec(0.11f, "A1"), Rec(0.12f, "A2") });
            File.WriteAllLines(b, new[] { Rec(0.21f, "B1"), Rec(0.22f, "B2"), Rec(0.23f, "B3") });
            C_Form1 form = Ui.StartProgram();
            try
            {
                Ui.Set(form, "MFWorkFolder", dir);
                Ui.SelectTab(form, "C_tabPage_trace");
                // b is picked first, yet a's first flow is shown first and b's last flow ends the
                // replay, so playback does not follow the picking order.
                PickFiles(form, () => Ui.Click(form, "ReplayButton"), false, b, a);
                Assert.Equal(2, Ui.Get<int>(form, "MFReplayerStatus"));
                Assert.True(Ui.Get<Timer>(form, "ReplayTimer").Enabled);
                Assert.True(Ui.Get<bool>(form, "TraceTabActive"));
                Label flow = Ui.Get<Label>(form, "FlowTextAux");
                Assert.True(Ui.Pump(() => flow.Text == "0.11 m/s", 3000));

                Ui.Click(form, "ReplayButton");
                Assert.Equal(1, Ui.Get<int>(form, "MFReplayerStatus"));
                // This is a plain 800 ms wait with no condition; while paused, the flow text must
                // not move on.
                Ui.Pump(() => false, 800);
                Assert.Equal("0.11 m/s", flow.Text);
                Ui.Click(form, "ReplayButton");
                Assert.Equal(2, Ui.Get<int>(form, "MFReplayerStatus"));

                // Every line of every file is shown, the last one last.
                Assert.True(Ui.Pump(() => Ui.Get<int>(form, "MFReplayerStatus") == 0, 8000));
                Assert.Equal("0.23 m/s", flow.Text);
                Assert.Equal("B3", Ui.Get<TextBox>(form, "SiteText").Text);
                // Replay plots 255 points, one fewer than the 256 recorded, as the parser test
                // below shows.
                Assert.Equal(255, Ui.Get<PointPairList>(form, "MyPoints1").Count);

                PickFiles(form, () => Ui.Click(form, "ReplayButton"), false, a);
                // The second click pauses this new replay, and connecting must then end it: status
                // 0 and the timer off.
                Ui.Click(form, "ReplayButton");
                using (new Device("/dev/ttyUSB53"))
                {
                    Ui.SelectTab(form, "C_tabPage_connection");
                    Assert.True(Device.Connect(form, "/dev/ttyUSB53"));
                    Assert.Equal(0, Ui.Get<int>(form, "MFReplayerStatus"));
                    Assert.False(Ui.Get<Timer>(form, "ReplayTimer").Enabled);
                    Device.Disconnect(form);
                }
            }
            finally
            {
                form.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExportWritesCsvBesideTheFileWithDateTimeFlowStrengthConfidence()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "rec.mlg");
            File.WriteAllLines(file, new[] { Rec(1.234f, "S", "20240115123456"), Rec(-0.5f, "S", "20240116000102") });
            // An upper-case extension; a first line without date and time; a blank last line.
            string upper = Path.Combine(dir, "old.MLG");
            string[] old = { "1.5~0.5@0.75#", Rec(2f, "S", "20240117010203"), "" };
            File.WriteAllLines(upper, old);
            C_Form1 form = Ui.StartProgram();
            try
            {
                Ui.Set(form, "MFWorkFolder", dir);
                // Both files are exported in one pick, and message 32 follows the export.
                string text = PickFiles(form, () => Ui.Click(form, "exportDataToCSVToolStripMenuItem"), true, file, upper);
                Assert.Equal(Ui.UserMsg(form, 32), text);
                // The CSV is written beside the source file with a .csv extension. Its first line,
                // sep=;, names the separator, and the second holds the headings from messages 27
                // to 31.
                string[] csv = File.ReadAllLines(Path.Combine(dir, "rec.csv"));
                // The numbers use the current culture's ToString, as the export does, so the test
                // passes under any locale.
                string sig = 0.5f.ToString(), conf = 0.75f.ToString();
                Assert.Equal(new[] {
                    "sep=;",
                    Ui.UserMsg(form, 27) + ";" + Ui.UserMsg(form, 28) + ";" + Ui.UserMsg(form, 29) + "(m/s);" + Ui.UserMsg(form, 30) + ";" + Ui.UserMsg(form, 31),
                    "2024-01-15;12:34:56;" + 1.23f.ToString() + ";" + sig + ";" + conf,
                    "2024-01-16;00:01:02;" + (-0.5f).ToString() + ";" + sig + ";" + conf }, csv);
                // The source file is left unchanged.
                Assert.Equal(old, File.ReadAllLines(upper));
                string[] oldCsv = File.ReadAllLines(Path.Combine(dir, "old.csv"));
                // After the two header lines: the line with no stamp gives empty date and time,
                // and the blank last line repeats the row before it.
                Assert.Equal(new[] {
                    ";;" + 1.5f.ToString() + ";" + sig + ";" + conf,
                    "2024-01-17;01:02:03;2;" + sig + ";" + conf,
                    "2024-01-17;01:02:03;2;" + sig + ";" + conf }, oldCsv.Skip(2));
            }
            finally
            {
                form.Close();
                Directory.Delete(dir, true);
            }
        }

        // The parsers touch no control: an instance without its window is enough.
        static readonly C_Form1 Bare = Unbuilt();

        static C_Form1 Unbuilt()
        {
            // GetUninitializedObject makes the object with every field zero or null and runs no
            // constructor, so no window or control exists.
            C_Form1 form = (C_Form1)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(C_Form1));
            // This keeps the finalizer from running on an object whose constructor never ran.
            GC.SuppressFinalize(form);
            return form;
        }

        static void Preset()
        {
            // These known values tell a rejected value, which leaves them unchanged, apart from
            // one that was taken.
            C_Form1.DelIndex = 7;
            C_Form1.AvgDopBand = 1;
            C_Form1.myFlow = 2;
            C_Form1.SigStrength = 0.3f;
            C_Form1.Confidence = 0.2f;
        }

        [Theory]
        [InlineData("300^12.5*1.5~0.4@0.8#", 300, 12.5f, 1.5f, 0.4f, 0.8f)]
        // Out of range: index 0..1023, band below 10000, strength and confidence 0 to below 1.01;
        // flow has no range.
        [InlineData("1024^10000*-3~1.02@-0.01#", 7, 1f, -3f, 0.3f, 0.2f)]
        [InlineData("-1^-1*x~1.0@1.0#", 7, 1f, 2f, 1f, 1f)]
        // Halves round to even; an empty value changes nothing; text after the last tag is dropped.
        [InlineData("12.5^9999.5*~@#", 12, 9999.5f, 2f, 0.3f, 0.2f)]
        [InlineData("13.5^0*0~0@0#9", 14, 0f, 0f, 0f, 0f)]
        public void LiveTagsSetOnlyValuesInRange(string tags, int del, float band, float flow, float sig, float conf)
        {
            // Both parsers apply the same tag rules. In the third row, -1 fails both ranges and x
            // is not a number, so 7, 1 and 2 stay, while 1.0 is below 1.01 and is taken.
            foreach (string parser in new[] { "MFDataParser", "MFFlowParser" })
            {
                Preset();
                if (parser == "MFDataParser")
                    Ui.Call(Bare, parser, new string('A', 128) + tags + "\r", new float[1024], 0);
                else
                    Ui.Call(Bare, parser, tags);
                Assert.Equal(new object[] { del, band, flow, sig, conf },
                    new object[] { C_Form1.DelIndex, C_Form1.AvgDopBand, C_Form1.myFlow, C_Form1.SigStrength, C_Form1.Confidence });
            }
        }

        [Fact]
        public void LiveTraceIs128CharacterCodesThenTagsUpToReturn()
        {
            string samples = string.Concat(Enumerable.Range(0, 128).Select(i => (char)('!' + i % 67)));
            // Passing an object[] lets the call write back the trace array and the point count in
            // args[2].
            object[] args = { samples + "5^1*2~0.5@0.5#\rxyz", new float[1024], 0 };
            Ui.Call(Bare, "MFDataParser", args);
            float[] trace = (float[])args[1];
            Assert.Equal(128, args[2]);
            for (int i = 0; i < 128; i++)
                Assert.Equal(-(samples[i] + 30f), trace[i]);
            // The point after the last sample is set to -110.
            Assert.Equal(-110f, trace[128]);
            // The text from character 128 up to the return, with the return excluded, is kept;
            // "xyz" after it is dropped.
            Assert.Equal("5^1*2~0.5@0.5#", Ui.Get<string>(Bare, "MFTraceDatString"));
            // Without the closing return the parser throws; ProcessTrace then draws a flat line.
            Assert.Throws<ArgumentOutOfRangeException>(() => Ui.Call(Bare, "MFDataParser", samples + "5^", new float[1024], 0));
        }

        [Fact]
        public void ReplayLineGivesRecordedPointsSiteDateAndTime()
        {
            // Each i gives a two-digit number from 33 to 99, 512 digits in all.
            string points = string.Concat(Enumerable.Range(0, 256).Select(i => (33 + i % 67).ToString()));
            object[] args = { points + ",9^2*0.7~0.6@0.5#Site 3<20240115123456=", new float[1024], 0 };
            Preset();
            Ui.Call(Bare, "MFReplayParser", args);
            float[] trace = (float[])args[1];
            // The last recorded point is not read back: the parser drops the character before ','.
            Assert.Equal(255, args[2]);
            for (int i = 0; i < 255; i++)
                Assert.Equal(-(33 + i % 67 + 30f), trace[i]);
            Assert.Equal(-110f, trace[255]);
            Assert.Equal(new object[] { 9, 2f, 0.7f, 0.6f, 0.5f },
                new object[] { C_Form1.DelIndex, C_Form1.AvgDopBand, C_Form1.myFlow, C_Form1.SigStrength, C_Form1.Confidence });
            Assert.Equal("Site 3", Ui.Get<string>(Bare, "MFSiteID"));
            // The 14-digit stamp is split into 8 date characters and 6 time characters.
            Assert.Equal("20240115", Ui.Get<string>(Bare, "MFReplayerDate"));
            Assert.Equal("123456", Ui.Get<string>(Bare, "MFReplayerTime"));

            // A short '=' field: 8 to 13 characters set the date only, fewer set nothing.
            Ui.Call(Bare, "MFReplayParser", "7070,1~<202402011=", new float[1024], 0);
            Ui.Call(Bare, "MFReplayParser", "7070,1~<2025=", new float[1024], 0);
            Assert.Equal("20240201", Ui.Get<string>(Bare, "MFReplayerDate"));
            Assert.Equal("123456", Ui.Get<string>(Bare, "MFReplayerTime"));
            Assert.Equal("", Ui.Get<string>(Bare, "MFSiteID"));
            // Without a ',' the parser throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => Ui.Call(Bare, "MFReplayParser", "7070", new float[1024], 0));
        }

        [Theory]
        // The recorder's line: packed two-digit points, tags, site before '<', date and time before '='.
        [InlineData("7071727374,100^6*1.5~0.5@0.75#S1<20240115123456=", 1.5f, 0.5f, 0.75f, "20240115", "123456", 6f)]
        // Older layouts: three-digit tenths, and decimals (a '.' in the first five characters).
        [InlineData("125,130,140,15999*1.25~0.6@0.7#20230102030405=", 1.25f, 0.6f, 0.7f, "20230102", "030405", 15999f)]
        [InlineData("12.50,13.00,16000*-1.25~1.02@-1#20230102=", -1.25f, 0.1f, 0.2f, "20230102", "T", 1f)]
        [InlineData("x,y,z*~@#2023=", 9f, 0.1f, 0.2f, "D", "T", 1f)]
        public void DataLogLineGivesItsValuesThroughItsOutputs(string line, float flow, float sig, float conf, string date, string time, float band)
        {
            // Preset makes the live values differ from the outputs, so a write to the wrong place
            // would show.
            Preset();
            // args[1..5] are the caller's flow, strength, confidence, date and time, seeded with
            // 9, 0.1, 0.2, D and T. A value that is missing from the line or out of range keeps
            // its seed; in the third row, 1.02 and -1 are rejected and band 16000 leaves
            // AvgDopBand at 1.
            object[] args = { line, 9f, 0.1f, 0.2f, "D", "T" };
            Ui.Call(Bare, "DataLogParser", args);
            Assert.Equal(new object[] { flow, sig, conf, date, time, band },
                new object[] { args[1], args[2], args[3], args[4], args[5], C_Form1.AvgDopBand });
            // The outputs are the caller's, not the live values.
            Assert.Equal(new object[] { 2f, 0.3f, 0.2f }, new object[] { C_Form1.myFlow, C_Form1.SigStrength, C_Form1.Confidence });
            // A line shorter than five characters is read as well.
            args = new object[] { "1~2", 0f, 0f, 0f, "", "" };
            // The flow before '~' is read even from this three-character line.
            Ui.Call(Bare, "DataLogParser", args);
            Assert.Equal(1f, args[1]);
        }
    }
}
