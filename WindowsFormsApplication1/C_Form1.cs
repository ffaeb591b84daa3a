/*
 * A Windows Forms window that finds a device on a serial link by polling addresses, reads its
 * basic settings, then puts its secondary side into service mode and reads that side's parameter
 * table before polling trace or flow data for the open tab. All traffic goes through timer1_Tick:
 * buttons, menus and the pipe thread only fill command_data and the send_hart_command fields, or
 * set request flags, and the next tick sends the command and decodes its reply. Reply strings
 * reach the tick through the Process flags and are parsed into MFParamList and the static flow
 * fields. These feed the graph, the gauge, the bars, a file recorder and a replayer. Two named
 * pipes let a bootloader program exchange raw bytes with the device through the same state
 * machine.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace WindowsFormsApplication1
{
    public partial class C_Form1 : Form
    {
        /// <summary>
        /// Every state timer1_Tick runs. The connect sequence and done come before
        /// timer1_send_finished and the connected states after it, so logon is queued only once
        /// connected.
        /// </summary>
        public enum timer1_mode
        {
            /// <summary>
            /// Starts a scan by sending command 0 in short form to the address typed in textBox1.
            /// </summary>
            timer1_send_address,
            timer1_wait_reply,
            /// <summary>
            /// Moves to the next polling address after a timeout, ending the scan in done once 63
            /// has been tried.
            /// </summary>
            timer1_get_next_address,
            timer1_get_basic_parameters,
            timer1_get_password_status,
            timer1_get_password_status_wait,
            timer1_get_temp,
            timer1_get_temp_ok,
            timer1_done,
            timer1_send_finished,
            /// <summary>
            /// Resting state between commands; the service-mode init steps and the tab polling are
            /// queued from here.
            /// </summary>
            timer1_idle,
            timer1_get_ma,
            timer1_get_ma_ok,
            timer1_send_command,
            timer1_send_command_wait,
            /// <summary>
            /// Sends the queued frame and returns straight to idle without waiting for an answer.
            /// </summary>
            timer1_send_command_noreply,
            /// <summary>
            /// Sends command 122 with the logon level, a write-protect byte and the passcode, then
            /// waits like any other command.
            /// </summary>
            timer1_logon
        }

        /// <summary>
        /// One MF parameter as the parameter file and the device give it.
        /// </summary>
        private struct MFParam
        {
            /// <summary>
            /// 1 when the parameter file has a row at this offset.
            /// </summary>
            public int inuse;
            /// <summary>
            /// Stored as 16 bits, so a reported 70000 becomes 4464 and -1 becomes 65535.
            /// </summary>
            public UInt16 dat;
            /// <summary>
            /// Set to 1 once the device has reported this address.
            /// </summary>
            public int stat;
            public string units;
        }

        /// <summary>
        /// Copied from Decode_hart_command so the tick can tell replies from the MF side apart from
        /// ordinary command replies.
        /// </summary>
        private const byte MFCommandNumber = Decode_hart_command.MFCommandNumber;
        private const byte MFModeCommandNumber = Decode_hart_command.MFModeCommandNumber;

        private Communications my_communications;
        private language my_language;
        private DataSet parameter_dataset = new DataSet();
        /// <summary>
        /// Payload for whatever command is queued; each sending state rewrites only the bytes it
        /// needs, and send_hart_command_len says how many of the 255 go out.
        /// </summary>
        private byte[] command_data = new byte[255];
        /// <summary>
        /// Number of the command last queued; replies are decoded against it, so it must match the
        /// frame actually sent.
        /// </summary>
        private byte send_hart_command_number = 0;
        private int send_hart_command_len = 0;
        /// <summary>
        /// Address form passed to every send once a device answers; the scan itself passes "Short"
        /// instead.
        /// </summary>
        private string send_hart_command_long = "";
        private timer1_mode timer1_state = timer1_mode.timer1_send_address;
        /// <summary>
        /// Retry count shared by the wait states; only get_password_status and a send_command_wait
        /// that gives up set it back to 0.
        /// </summary>
        private int retry_send = 0;
        /// <summary>
        /// 1 while the tick has a command in flight; ResumemA_button queues only when it is 0, and
        /// idle clears it.
        /// </summary>
        private int HartRqPending = 0;
        private bool single_command_send = false;
        /// <summary>
        /// Set when a manual query or send goes out, so the next reply for the manual address is
        /// echoed into ManualParamBox once.
        /// </summary>
        private int dispReply = 0;
        /// <summary>
        /// Address whose replies go to textBox4; -1 matches no reply.
        /// </summary>
        private int currentParamAdd = -1;
        /// <summary>
        /// Address typed for manual get or set; replies for it fill the address and value boxes,
        /// and -1 matches none.
        /// </summary>
        private int currentManualParamAdd = -1;

        // MFComMode: 0 run, 50 service, 100 bootloader. MFInitStatus runs 0, 1 (scan), 2, 3, 4
        // (reading the MF parameters) and 10 (done).
        private int MFComMode = 0;
        private int MFInitStatus = 0;
        /// <summary>
        /// Counts idle ticks between init steps, so each step waits a tick after the previous one.
        /// </summary>
        private int MFInitDelayCount = 0;
        /// <summary>
        /// One flag for each of the five address ranges checked in UpdatePCParam; init is complete
        /// when all five are 1.
        /// </summary>
        private int[] InitCheck = new int[5];
        /// <summary>
        /// Values extracted from init frames so far; 40 of them fill the progress bar.
        /// </summary>
        private int InitParamCount = 0;
        /// <summary>
        /// Disconnect request, honoured by the tick only while MFInitStatus is 0.
        /// </summary>
        private int DisconnectClicked = 0;

        /// <summary>
        /// Last text reply from the MF side, handed to HandleMFPacket.
        /// </summary>
        private string FromMFString = "";
        /// <summary>
        /// 1 when SaveParamString holds init frames waiting for the tick; cleared before they are
        /// parsed.
        /// </summary>
        private int ProcessInitParamFlag = 0;
        /// <summary>
        /// 1 when ParamReplyString holds a parameter reply waiting for the tick.
        /// </summary>
        private int ProcessParamReplyFlag = 0;
        /// <summary>
        /// 1 asks the tick for a full trace from TraceString, 2 for the flow readouts only.
        /// </summary>
        private int ProcessTraceFlag = 0;
        private string SaveParamString = "";
        private string ParamReplyString = "";
        private string TraceString = "";
        /// <summary>
        /// Set by the manual buttons and the access combo; the idle tick sends the matching string
        /// only in service mode with init done.
        /// </summary>
        private bool ParamQueryClicked = false;
        private bool ParamSendClicked = false;
        private string MyParamQueryString = "";
        private string MyParamSendString = "";
        /// <summary>
        /// Kept in step with the selected tab; they choose whether idle polls the trace or the
        /// flow.
        /// </summary>
        private bool TraceTabActive = false;
        private bool FlowTabActive = false;
        /// <summary>
        /// Idle ticks since the last trace or flow request; a count of 2 queues an mA read instead.
        /// </summary>
        private int GetMFTraceCount = 0;
        private int GetMFFlowCount = 0;

        /// <summary>
        /// Indexed directly by parameter address, so addresses run from 0 to 999.
        /// </summary>
        private MFParam[] MFParamList = new MFParam[1000];
        private int MFAccessLevel = 0;
        private int MFDamping = 0;
        private int MFLowDampPersist = 0;
        private int MFHighDampPersist = 0;
        private int MFAppType = 0;
        private int MFMaxSpeedAllowed = 0;
        private int MFSerialHigh = 0;
        private int MFSerialLow = 0;
        private string MFFirmwareVersion = "";
        private string MFHardwareVersion = "";

        /// <summary>
        /// Written by MFFlowParser: index of the red marker, accepted only from 0 to 1023.
        /// </summary>
        public static int DelIndex = 0;
        public static float AvgDopBand = 0;
        /// <summary>
        /// Last flow velocity parsed, shown in m/s; any number is accepted.
        /// </summary>
        public static float myFlow = 0;
        /// <summary>
        /// Signal strength and confidence are accepted only from 0 up to just under 1.01.
        /// </summary>
        public static float SigStrength = 0;
        public static float Confidence = 0;
        private float MFFlowVel = 0;
        // The gauge image reads 0 to 6 m/s.
        private double MFFlowScaleMax = 6.0;
        /// <summary>
        /// Parsed trace points; InterpTraceNum holds the points that are drawn and recorded, 1024
        /// at most.
        /// </summary>
        private float[] TraceNum = new float[1024];
        private float[] InterpTraceNum = new float[1024];
        /// <summary>
        /// Becomes 1 with the first trace that carries data.
        /// </summary>
        private int TraceStatus = 0;

        private bool MFRecordOn = false;
        private string RecordTraceString = "";
        private string MFTraceDatString = "";
        private string RecorderFileName = "";
        /// <summary>
        /// Time the current recording file was opened; with MFFileDuration it decides when a new
        /// file starts.
        /// </summary>
        private DateTime MFRecCurFileTime;
        private TimeSpan MFFileTimeSpan;
        // Seconds before the recorder starts a new file.
        private int MFFileDuration = 3600;
        /// <summary>
        /// Reset when recording fails.
        /// </summary>
        private int LeaveTabWarnCount = 0;

        // MFReplayerStatus: 0 stopped, 1 paused, 2 playing.
        private int MFReplayerStatus = 0;
        /// <summary>
        /// Files picked for replay, sorted; MFReplayerCurFilesIndex is the one being played.
        /// </summary>
        private string[] MFReplayerChosenFiles;
        private int MFReplayerCurFilesIndex = 0;
        private string MFReplayerCurFile = "";
        /// <summary>
        /// Lines of the current replay file, read whole, with MFReplayerCurRecIndex as the next
        /// line.
        /// </summary>
        private string[] MFReplayerCurFileRec;
        private int MFReplayerCurRecIndex = 0;
        private string MFReplayerCurLine = "";
        private string MFReplayerDate = "";
        private string MFReplayerTime = "";

        private string MFFolder = "";
        /// <summary>
        /// Folder the replay dialog opens in and the recorder writes to.
        /// </summary>
        private string MFWorkFolder = "";
        private string MFRecordFolder = "";
        /// <summary>
        /// Site text captured when recording starts and written into each file name and line.
        /// </summary>
        private string MFSiteID = "";

        private GraphPane MyGraph;
        /// <summary>
        /// Blue trace line.
        /// </summary>
        private LineItem MyLine1;
        /// <summary>
        /// Red diamond marker at DelIndex.
        /// </summary>
        private LineItem MyLine2;
        /// <summary>
        /// Green triangle marker at sample 3.
        /// </summary>
        private LineItem MyLine6;
        private PointPairList MyPoints1 = new PointPairList();
        private PointPairList MyPoints2 = new PointPairList();
        private PointPairList MyPoints6 = new PointPairList();

        /// <summary>
        /// PServer1 reads the bootloader program's requests and PServer2 writes the replies back.
        /// </summary>
        private NamedPipeServer PServer1;
        private NamedPipeServer PServer2;
        /// <summary>
        /// One progress window, kept for the whole run and updated while the parameter table is
        /// read.
        /// </summary>
        private InitParamForm InitParamFormHandle;

        private int i_transducer_type = 0;
        private int i_device_units = 0;
        private string s_device_units = "";
        private string s_volume_units = "";
        private float f_transducer_data_range = 0;

        public C_Form1()
        {
            InitializeComponent();

            // The settings, parameter and language files load first, because the language object
            // and the parameter table below read them.
            load_save_settings_and_parameters settings = new load_save_settings_and_parameters();
            settings.load_data_settings();
            settings.load_parameter_file(parameter_dataset);
            settings.load_language_file();
            // The language class reads the parameter table through a static field, so it is set
            // before any language object is used.
            language.parameter_dataset = parameter_dataset;

            my_language = new language();
            // Each user message slot is named UserMsg plus its index, so slot 7 is UserMsg7,
            // before LoadUserMsgLanguage fills the texts.
            for (int i = 0; i < my_language.UserMsgListName.Length; i++)
                my_language.UserMsgListName[i] = "UserMsg" + i;
            my_language.LoadUserMsgLanguage();

            my_communications = new Communications();
            // The port name comes from the loaded settings.
            my_communications.set_com_port(Globals.port_name);

            // Control and menu texts are switched to the chosen language before the parameter list
            // is shown.
            set_language();
            my_language.update_control_string_to_language(this);
            my_language.update_menus_by_language(menuStrip1);
            populate_combo_box();

            // Each offset in the parameter file is marked in use and gets its units; offsets index
            // MFParamList, so they must lie from 0 to 999.
            foreach (DataRow row in parameter_dataset.Tables["Parameters"].Rows)
            {
                int n = (int)row["offset"];
                MFParamList[n].inuse = 1;
                MFParamList[n].units = row["Units"].ToString();
            }

            // Created here so the init steps can update it before it is ever shown.
            InitParamFormHandle = new InitParamForm();
            // PServer1 receives the bootloader program's requests, PServer2 sends it the replies.
            PServer1 = new NamedPipeServer("BootloaderToDevice");
            PServer2 = new NamedPipeServer("DeviceToBootloader");
        }

        /// <summary>
        /// Plain text of the MF side goes out with the MF command on the next tick, and
        /// timer1_send_command_wait takes the reply.
        /// </summary>
        private void MFSendCommand(string command)
        {
            HartRqPending = 1;
            // ASCII encoding of the text fills command_data from index 0 and gives the byte count,
            // so "/P280:0" sends 7 bytes; text longer than 255 bytes makes GetBytes throw.
            send_hart_command_len = Encoding.ASCII.GetBytes(command, 0, command.Length, command_data, 0);
            send_hart_command_number = MFCommandNumber;
            // Setting the state directly replaces whatever step the tick was about to run with
            // this send.
            timer1_state = timer1_mode.timer1_send_command;
        }

        /// <summary>
        /// The mode command goes out at once with data {1, 0, mode}; no reply is awaited.
        /// </summary>
        private void SetMFMode(byte mode)
        {
            byte[] mode_data = { 1, 0, mode };
            // This sends at once through my_communications and leaves command_data and
            // timer1_state as they are, so a command the tick has queued is kept.
            my_communications.create_string_from_command(MFModeCommandNumber, mode_data, mode_data.Length, send_hart_command_long);
        }

        /// <summary>
        /// Service mode goes out as 2 and is recorded as MFComMode 50, the only mode in which the
        /// tick polls and sends manual parameter requests.
        /// </summary>
        private void SetMFService()
        {
            SetMFMode(2);
            MFComMode = 50;
        }

        /// <summary>
        /// Run mode goes out as 0 and sets MFComMode back to 0, which stops the idle polling.
        /// </summary>
        private void SetMFRun()
        {
            SetMFMode(0);
            MFComMode = 0;
        }

        /// <summary>
        /// Asks for a full trace; the reply comes back through send_command_wait.
        /// </summary>
        private void GetMFTrace()
        {
            MFSendCommand("/O");
        }

        /// <summary>
        /// Asks for the flow values only.
        /// </summary>
        private void GetMFFlow()
        {
            MFSendCommand("/o");
        }

        /// <summary>
        /// Appends without a line break; callers add their own CRLF.
        /// </summary>
        private void MsgParamBox(string text)
        {
            ManualParamBox.AppendText(text);
        }

        /// <summary>
        /// Users logged on at level 2 or higher get the second parameter list, everyone else the
        /// first.
        /// </summary>
        private void populate_combo_box()
        {
            comboBox1.Items.Clear();
            if (Globals.logon_level >= 2)
                comboBox1.Items.AddRange(Globals.parameter_list_logon_2);
            else
                comboBox1.Items.AddRange(Globals.parameter_list_logon_1);
        }

        private void SetupGraph(ZedGraphControl zgc)
        {
            MyGraph = zgc.GraphPane;
            MyGraph.Title.Text = "";
            MyGraph.XAxis.Title.Text = "Sample";
            MyGraph.YAxis.Title.Text = "dB";
            // ProcessTrace plots up to 256 points at 120 plus the trace level.
            MyGraph.XAxis.Scale.Min = 0;
            MyGraph.XAxis.Scale.Max = 256;
            MyGraph.YAxis.Scale.Min = -10;
            MyGraph.YAxis.Scale.Max = 60;
            // Three curves share the pane: the trace line and two symbol-only markers.
            MyLine1 = MyGraph.AddCurve("", MyPoints1, Color.Blue, SymbolType.None);
            MyLine2 = MyGraph.AddCurve("", MyPoints2, Color.Red, SymbolType.Diamond);
            MyLine2.Line.IsVisible = false;
            MyLine2.Symbol.Fill = new Fill(Color.Red);
            MyLine6 = MyGraph.AddCurve("", MyPoints6, Color.Green, SymbolType.Triangle);
            MyLine6.Line.IsVisible = false;
            MyLine6.Symbol.Fill = new Fill(Color.Green);
            // Axis scaling is recomputed after the fixed limits and curves are set.
            zgc.AxisChange();
        }

        /// <summary>
        /// Runs on SpeedoWorker's thread: steps the needle from its angle to the final one,
        /// drawing the gauge and the turned needle into FlowSpeedo.buff at each step.
        /// </summary>
        private void Animate(double StartAngle, double FinalAngle, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Ten steps of 20 ms move the needle in about 200 ms; going from 0 to 90 degrees, step
            // 3 sets 27.
            const int steps = 10;
            for (int step = 1; step <= steps; step++)
            {
                FlowSpeedo.CurrentAngle = StartAngle + (FinalAngle - StartAngle) * step / steps;
                // Each frame clears the whole area and redraws the gauge, so earlier needle
                // positions do not remain.
                FlowSpeedo.surface.FillRectangle(Brushes.Snow, FlowSpeedo.DrawingRectangle);
                FlowSpeedo.surface.DrawImageUnscaled(FlowSpeedo.img1, new Point(10, 10));
                // The needle image points up and turns about its lower end at the gauge centre.
                GraphicsState state = FlowSpeedo.surface.Save();
                FlowSpeedo.surface.TranslateTransform(10 + FlowSpeedo.img1.Width / 2, 10 + FlowSpeedo.img1.Height / 2);
                FlowSpeedo.surface.RotateTransform((float)FlowSpeedo.CurrentAngle);
                FlowSpeedo.surface.DrawImage(FlowSpeedo.hand, -FlowSpeedo.hand.Width / 2, -FlowSpeedo.hand.Height);
                // The saved transform is restored, so the next frame starts from the untransformed
                // surface.
                FlowSpeedo.surface.Restore(state);
                // The frame is shown only after both the gauge and the needle are drawn.
                FlowSpeedo.buff.Render();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs on PServer1's thread: the bootloader program's bytes go to the device with the MF
        /// command, and timer1_send_command_wait hands the reply back through PServer2. A request
        /// that comes before the next tick has sent the queued bootloader mode command waits for
        /// it, so it does not replace that command.
        /// </summary>
        private void OnReceivedPipe(byte[] data, int length)
        {
            while (timer1_state == timer1_mode.timer1_send_command_noreply)
                Thread.Sleep(10);
            // The pipe bytes replace command_data from index 0; a length over 255 makes Array.Copy
            // throw.
            Array.Copy(data, command_data, length);
            send_hart_command_len = length;
            send_hart_command_number = MFCommandNumber;
            // The state is set after the data and length, so the tick sends the complete payload
            // and its reply goes back through PServer2 in bootloader mode.
            timer1_state = timer1_mode.timer1_send_command;
        }

        /// <summary>
        /// At most one of the two flags is true; with neither, idle polling only shows the
        /// out-of-tabs message.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TraceTabActive = tabControl1.SelectedTab == C_tabPage_trace;
            FlowTabActive = tabControl1.SelectedTab == C_tabPage_connection;
        }

        private void setServiceModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetMFService();
        }

        private void setRunModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetMFRun();
        }

        /// <summary>
        /// An address of 102 queues "/P102", which the next idle tick sends only in service mode
        /// with init done; until then the request waits.
        /// </summary>
        private void ManualGetButton_Click(object sender, EventArgs e)
        {
            int address;
            if (!int.TryParse(ParamAddressBox.Text, out address))
            {
                MessageBox.Show(my_language.UserMsgListMsg[0]);
                return;
            }
            // Remembered so ProcessParamReply fills the address and value boxes when this address
            // answers.
            currentManualParamAdd = address;
            MyParamQueryString = "/P" + address;
            ParamQueryClicked = true;
        }

        private void ManualSetButton_Click(object sender, EventArgs e)
        {
            int address;
            int value;
            // Both boxes must parse; address 115 with value 3 queues "/P115:3".
            if (!int.TryParse(ParamAddressBox.Text, out address) || !int.TryParse(ParamValueBox.Text, out value))
            {
                MessageBox.Show(my_language.UserMsgListMsg[0]);
                return;
            }
            currentManualParamAdd = address;
            MyParamSendString = "/P" + address + ":" + value;
            ParamSendClicked = true;
        }

        /// <summary>
        /// Copies the parameter file's default for the typed address into the value box without
        /// sending anything; with no matching row the box is left as it was, and with several the
        /// last one wins.
        /// </summary>
        private void DefaultButton_Click(object sender, EventArgs e)
        {
            int address;
            if (!int.TryParse(ParamAddressBox.Text, out address))
            {
                MessageBox.Show(my_language.UserMsgListMsg[0]);
                return;
            }
            foreach (DataRow row in parameter_dataset.Tables["Parameters"].Rows)
            {
                if ((int)row["offset"] == address)
                    ParamValueBox.Text = row["Default"].ToString();
            }
        }

        /// <summary>
        /// Runs only when no command is in flight, and the timer is stopped while command 40 and
        /// its four zero bytes are set, so no tick can send a half-set command.
        /// </summary>
        private void ResumemA_button_Click(object sender, EventArgs e)
        {
            if (HartRqPending == 0)
            {
                timer1.Enabled = false;
                // Command 40 with 0 mA leaves fixed-current mode.
                send_hart_command_number = 40;
                send_hart_command_len = 4;
                Array.Clear(command_data, 0, 4);
                timer1_state = timer1_mode.timer1_send_command;
                timer1.Enabled = true;
            }
        }

        private void AccessLevelCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The combo turns green again when the device's answer for 280 arrives.
            AccessLevelCombo.BackColor = Color.White;
            // The combo index is the level sent, so index 2 queues "/P280:2" for the next idle
            // tick in service mode.
            MyParamSendString = "/P280:" + AccessLevelCombo.SelectedIndex;
            ParamSendClicked = true;
        }

        /// <summary>
        /// Starting takes the site text and folder and clears the file name, so ProcessTrace opens
        /// a new file with the next live trace it records.
        /// </summary>
        private void RecordButton_Click(object sender, EventArgs e)
        {
            if (!MFRecordOn)
            {
                MFSiteID = SiteText.Text;
                MFRecordFolder = MFWorkFolder;
                RecorderFileName = "";
                MFRecordOn = true;
                RecordButton.FlatAppearance.BorderColor = Color.Red;
                RecordButton.BackColor = Color.LightCoral;
            }
            else
            {
                // Stopping only clears the flag; the next trace simply writes nothing.
                MFRecordOn = false;
                RecordButton.FlatAppearance.BorderColor = Color.Black;
                RecordButton.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Status 0 opens files and starts playing, 2 pauses to 1, and 1 resumes to 2.
        /// </summary>
        private void ReplayButton_Click(object sender, EventArgs e)
        {
            if (MFReplayerStatus == 0)
            {
                OpenFD.Title = ReplayButton.Text;
                OpenFD.InitialDirectory = MFWorkFolder;
                OpenFD.Filter = "Data (*.mlg)|*.mlg";
                OpenFD.Multiselect = true;
                OpenFD.FileName = "";
                if (OpenFD.ShowDialog() != DialogResult.OK || OpenFD.FileNames.Length == 0)
                    return;
                MFReplayerChosenFiles = OpenFD.FileNames;
                // Files play in sorted name order, starting with the first file's first line.
                Array.Sort(MFReplayerChosenFiles);
                MFReplayerCurFilesIndex = 0;
                MFReplayerCurFile = MFReplayerChosenFiles[0];
                MFReplayerCurFileRec = File.ReadAllLines(MFReplayerCurFile);
                MFReplayerCurRecIndex = 0;
                MyGraph.Title.Text = MFReplayerCurFile + " ...";
                // Switching to the trace tab also sets TraceTabActive through
                // SelectedIndexChanged.
                tabControl1.SelectedTab = C_tabPage_trace;
                MFReplayerStatus = 2;
                ReplayButton.BackColor = Color.LightGreen;
                ReplayTimer.Enabled = true;
            }
            else if (MFReplayerStatus == 2)
            {
                MFReplayerStatus = 1;
                ReplayButton.BackColor = Color.Yellow;
            }
            else
            {
                MFReplayerStatus = 2;
                ReplayButton.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// Each tick colours the mode menus, handles at most one stored reply and one trace string,
        /// then runs one step of the command state machine.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // In bootloader mode (100) both menu colours stay as they were.
            if (MFComMode == 50)
            {
                setServiceModeToolStripMenuItem.BackColor = Color.LightGreen;
                setRunModeToolStripMenuItem.BackColor = Color.White;
            }
            else if (MFComMode == 0)
            {
                setServiceModeToolStripMenuItem.BackColor = Color.White;
                setRunModeToolStripMenuItem.BackColor = Color.LightGreen;
            }

            // Reply strings are stored elsewhere, and only their flags are set there. They are
            // handled here on the UI thread. Only one of init or reply is handled per tick, and
            // its flag is cleared first, so a reply that fails is not handled again.
            if (ProcessInitParamFlag == 1)
            {
                ProcessInitParamFlag = 0;
                ProcessInitParam(SaveParamString);
            }
            else if (ProcessParamReplyFlag == 1)
            {
                ProcessParamReplyFlag = 0;
                ProcessParamReply(ParamReplyString);
            }

            // Trace strings are handled apart from init and reply strings; 1 draws the full trace,
            // 2 updates the flow readouts only, and the flag is cleared after handling.
            if (ProcessTraceFlag == 1)
            {                
                ProcessTrace(TraceString);
                ProcessTraceFlag = 0;
            }
            else if (ProcessTraceFlag == 2)
            {                
                ProcessFlowOnly(TraceString);
                ProcessTraceFlag = 0;
            }

            // A disconnect stops the timer only while MFInitStatus is 0, so it waits for done to
            // reset the init.
            if (DisconnectClicked == 1 && MFInitStatus == 0)
            {
                DisconnectClicked = 0;
                timer1.Enabled = false;
            }
            
            switch (timer1_state)
            {
                case timer1_mode.timer1_idle:
                    // Reaching idle means no command is in flight.
                    HartRqPending = 0;

                    // get_temp_ok sets status 2; here service mode goes out, and status 3 starts
                    // its delay.
                    if (MFInitStatus == 2)
                    {
                        InitParamFormHandle.InfoLabel2.Text = my_language.UserMsgListMsg[8];
                        InitParamFormHandle.Update();

                        SetMFService();                     
                        MFInitStatus = 3;
                        MFInitDelayCount = 0;
                    }

                    // From the second idle tick at status 4, each idle tick sends "/S" again,
                    // until UpdatePCParam has seen all five InitCheck ranges and sets status 10.
                    if (MFInitStatus == 4)
                    {
                        InitParamFormHandle.InfoLabel2.Text = my_language.UserMsgListMsg[9];
                        InitParamFormHandle.Update();

                        MFInitDelayCount++;
                        if (MFInitDelayCount > 1)
                        {
                            MFSendCommand("/S");
                            MFInitDelayCount = 1;
                        }
                    }

                    // This block is checked after the status-4 block, so setting 4 here takes
                    // effect on the next tick. The low access level goes out on the second tick
                    // at status 3, and only then does status move to 4.
                    if (MFInitStatus == 3)
                    {
                        MFInitDelayCount++;
                        if (MFInitDelayCount > 1)
                        {
                            MFSendCommand("/P280:0");    //low access level
                            MFInitDelayCount = 1;
                            MFInitStatus = 4;
                            // The count ends at 0, so status 4 waits one idle tick before its
                            // first "/S".
                            MFInitDelayCount = 0;
                        }
                    }

                    // A manual query takes precedence over a manual send, and both over trace or
                    // flow polling; only one of them runs per idle tick.
                    if (MFComMode == 50 && MFInitStatus == 10 && ParamQueryClicked)
                    {
                        ParamQueryClicked = false;
                        MFSendCommand(MyParamQueryString);

                        // A new line is started only when the box already has text.
                        if(ManualParamBox.Text.Length>0)
                            MsgParamBox("\r\n<< " + MyParamQueryString + "\r\n");
                        else
                            MsgParamBox("<< " + MyParamQueryString + "\r\n");

                        StatusLabel.Text = my_language.UserMsgListMsg[6];

                        dispReply = 1;
                    }
                    else if (MFComMode == 50 && MFInitStatus == 10 && ParamSendClicked)
                    {
                        ParamSendClicked = false;
                        MFSendCommand(MyParamSendString);

                        if (ManualParamBox.Text.Length > 0)
                            MsgParamBox("\r\n<< " + MyParamSendString + "\r\n");
                        else
                            MsgParamBox("<< " + MyParamSendString + "\r\n");

                        StatusLabel.Text = my_language.UserMsgListMsg[7];

                        dispReply = 1;
                    }

                    else if (MFComMode == 50 && MFInitStatus == 10 && !TraceTabActive && !FlowTabActive)
                    {//out of tabs
                        StatusLabel.Text = my_language.UserMsgListMsg[5];
                    }
                    else if (MFComMode == 50 && MFInitStatus == 10 && TraceTabActive)
                    {      
                        GetMFTraceCount++;
                        StatusLabel.Text = my_language.UserMsgListMsg[1];
                        if(GetMFTraceCount==2)
                        {//g
                            timer1_state = timer1_mode.timer1_get_ma;

                            StatusLabel.Text = my_language.UserMsgListMsg[2];
                        }
                        else if (GetMFTraceCount > 1)
                        {//freq    
                            GetMFTraceCount = 0;
                            GetMFFlowCount = 0; 
                            GetMFTrace();
                            
                            StatusLabel.Text = my_language.UserMsgListMsg[4];
                        }                        
                    }
                    else if (MFComMode == 50 && MFInitStatus == 10 && FlowTabActive)
                    {    
                        GetMFFlowCount++;
                        StatusLabel.Text = my_language.UserMsgListMsg[1];
                        if (GetMFFlowCount == 2)
                        {//g
                            timer1_state = timer1_mode.timer1_get_ma;

                            StatusLabel.Text = my_language.UserMsgListMsg[2];
                        }
                        else if (GetMFFlowCount > 1)
                        {//@,#,flow     
                            GetMFFlowCount = 0;
                            GetMFTraceCount = 0;
                            GetMFFlow();

                            StatusLabel.Text = my_language.UserMsgListMsg[3];
                        }  
                    }
                    break;

                case timer1_mode.timer1_send_address:
                    C_button1_search.Text = my_language.get_string_from_control_name("M_scanning");
                    // textBox1 must hold a number from 0 to 255 or Convert.ToByte throws; writing
                    // it back shows "007" as "7".
                    my_communications.Device_polling_address = Convert.ToByte(textBox1.Text);
                    button_connected.BackColor = Color.Transparent;
                    textBox1.Text = my_communications.Device_polling_address.ToString();
                    listBox1.Items.Clear();
                    toolStripStatusLabel1.BackColor = Color.Transparent;
                    // Recording command 0 makes the reply decode as command 0.
                    send_hart_command_number = 0;

                    // A true result is taken as a port that could not open, and the scan ends in
                    // done.
                    if (my_communications.create_string_from_command(0,command_data, 0 ,"Short"))
                    {
                        toolStripStatusLabel1.Text = my_language.get_string_from_control_name("M_could_not_open_port") 
                                                + (my_communications.comPort.PortName);
                        toolStripStatusLabel1.BackColor = Color.Red;
                        timer1_state = timer1_mode.timer1_done;
                    }
                    else
                    {
                        timer1_state = timer1_mode.timer1_wait_reply;
                    }
                    break;

                case timer1_mode.timer1_wait_reply:

                    // A timeout means no device at this address, so the scan moves on.
                    if (my_communications.rx_timeout)
                    {
                        timer1_state = timer1_mode.timer1_get_next_address;
                    }
                    else if (my_communications.got_hart_data)
                    {
                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                                my_communications.Hart_rx_data,
                                                                                my_communications.no_of_bytes,
                                                                                out no_of_parameters);
                        // Shows the address, the id as four digits (42 shows as 0042) and the two
                        // type bytes in hex.
                        StatusLabel.Text = string.Format("{0}  :{1:0000}    :{2:X00}:{3:X00}",
                                                         my_communications.Device_polling_address,
                                                         response.Device_id_lng,
                                                         response.Device_type[0],
                                                         response.Device_type[1]);
                        C_button1_search.Text = my_language.get_string_from_control_name("M_disconnect");
                        button_connected.Text = my_language.get_string_from_control_name("M_connected");

                        // Command buttons become usable only once a device has answered.
                        C_button_send.Enabled = true;
                        C_button_set_4_ma.Enabled = true;
                        C_button_set_20_ma.Enabled = true;
                        C_button_set_poll_address.Enabled = true;
                        C_button_get.Enabled = true;
                        C_button_set.Enabled = true;

                        ManualGetButton.Enabled = true;
                        ManualSetButton.Enabled = true;
                        DefaultButton.Enabled = true;
                        ResumemA_button.Enabled = true;

                        AccessLevelCombo.SelectedIndex = 0;

                        // From here on every send passes the M_long text as its address form
                        // instead of "Short".
                        send_hart_command_long = my_language.get_string_from_control_name("M_long");
                        // The answering device's type and id are kept in my_communications for
                        // later frames.
                        my_communications.Device_type[0] = response.Device_type[0];
                        my_communications.Device_type[1] = response.Device_type[1];
                        my_communications.Device_id[0] = response.Device_id[0];
                        my_communications.Device_id[1] = response.Device_id[1];
                        my_communications.Device_id[2] = response.Device_id[2];
                        // Command 123 with five fixed bytes goes out at once, and
                        // get_basic_parameters reads its reply.
                        send_hart_command_number = 123;
                        send_hart_command_len = 5;
                        command_data[0] = 0;
                        command_data[1] = 0;
                        command_data[2] = 1;
                        command_data[3] = 13;
                        command_data[4] = 4;
                        my_communications.create_string_from_command(send_hart_command_number,
                                                                     command_data,
                                                                     send_hart_command_len,
                                                                     send_hart_command_long);
                         timer1_state = timer1_mode.timer1_get_basic_parameters;
                    }
                    break;

                case timer1_mode.timer1_get_next_address:
                    // The post-increment compares the old address: from 62 the address becomes 63
                    // and is polled, and from 63 the scan ends, so 63 is the last address tried.
                    if (my_communications.Device_polling_address++ > 62)
                        timer1_state = timer1_mode.timer1_done;
                    else
                    {
                        textBox1.Text = my_communications.Device_polling_address.ToString();
                        textBox2.Text = textBox1.Text;
                        my_communications.create_string_from_command(0, command_data, 0, "Short");
                        timer1_state = timer1_mode.timer1_wait_reply;
                    }
                    break;

                case timer1_mode.timer1_get_basic_parameters:
                    // Timeouts resend the same frame; the count is tested before it grows, so from
                    // 0 the frame is resent four times and the fifth timeout ends in done.
                    if (my_communications.rx_timeout )
                    {
                        if (retry_send++ > 3)
                            timer1_state = timer1_mode.timer1_done;
                        else
                            my_communications.create_string_from_command(send_hart_command_number,
                                                                         command_data,
                                                                         send_hart_command_len,
                                                                         send_hart_command_long);
                    }
                    else if (my_communications.got_hart_data )
                    {
                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                               my_communications.Hart_rx_data,
                                                                               my_communications.no_of_bytes,
                                                                               out no_of_parameters);
                        // Each decoded value goes to populate_text_boxes at the next offset, so
                        // offset 10 with three values fills 10, 11 and 12.
                        for (int n = 0; n < no_of_parameters; n++)
                            populate_text_boxes(send_hart_command_number, 
                                                ref response.value, 
                                                response.parameter_offset +n);
                        timer1_state = timer1_mode.timer1_get_password_status;
                        textBox4.Text = "";
                    }
                    break;

                // Sends whatever number, data and length were queued, then waits for the answer.
                case timer1_mode.timer1_send_command:
                    my_communications.create_string_from_command(send_hart_command_number, 
                                                                 command_data,
                                                                 send_hart_command_len,
                                                                 send_hart_command_long);
                    timer1_state = timer1_mode.timer1_send_command_wait;

                    my_communications.CheckElapse = true;
                    break;

                // The frame goes out and the tick returns to idle without waiting; OnReceivedPipe
                // waits while this state is pending.
                case timer1_mode.timer1_send_command_noreply:
                    my_communications.create_string_from_command(send_hart_command_number, 
                                                                 command_data,
                                                                 send_hart_command_len,
                                                                 send_hart_command_long);
                    timer1_state = timer1_mode.timer1_idle;

                    my_communications.CheckElapse = false;
                    break;

                case timer1_mode.timer1_send_command_wait:
                    // The first timeout resends once; the second gives up, back to idle in service
                    // mode so polling goes on, otherwise to done, which disconnects.
                    if (my_communications.rx_timeout )
                    {
                        my_communications.myBufLen = 0;
                        retry_send++;

                        if (retry_send > 1)
                        {   // only send it once (so can allow rv send to be aborted if no reply)
                            if (MFComMode == 50)
                            {
                                timer1_state = timer1_mode.timer1_idle;
                            }
                            else
                                timer1_state = timer1_mode.timer1_done;

                            retry_send = 0;
                            HartRqPending = 0;
                        }
                        else
                        {
                            my_communications.create_string_from_command(send_hart_command_number,
                                                                         command_data,
                                                                         send_hart_command_len,
                                                                         send_hart_command_long);

                            my_communications.CheckElapse = true;
                        }
                    }
                        
                    else if (my_communications.got_hart_data )
                    {
                        // An answer clears the pending flag, the receive length and the timeout
                        // timer before decoding.
                        HartRqPending = 0;
                        my_communications.myBufLen = 0;
                        my_communications.rx_timeout_timer.Enabled = false;

                        button_connected.BackColor = Color.LightGreen;
                        button_connected.Text = my_language.get_string_from_control_name("M_connected");

                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                               my_communications.Hart_rx_data,
                                                                               my_communications.no_of_bytes,
                                                                               out no_of_parameters);
                        for (int n = 0; n < no_of_parameters; n++)
                            populate_text_boxes(send_hart_command_number, ref response.value, response.parameter_offset +n);

                        single_command_send = false;

                        // Replies to the MF command split by mode: in bootloader mode (100) raw
                        // bytes go back to the bootloader program over PServer2, otherwise the
                        // text goes to HandleMFPacket; both cases return to idle.
                        if (send_hart_command_number == MFCommandNumber)
                        {//if from MicroFlow
                            if (response.MFByteLen > 0 && MFComMode == 100)
                            {
                                PServer2.SendMessage(response.MFByte, response.MFByteLen, PServer2.client_stream);
                            }
                            else
                            {
                                FromMFString = response.MFData;
                                HandleMFPacket();
                            }

                            timer1_state = timer1_mode.timer1_idle;
                        }
                        else
                        {
                            timer1_state = timer1_mode.timer1_idle;
                        }
                    }
                    break;

                case timer1_mode.timer1_get_password_status:
                    // The retry count starts again here; command 123 goes out with another fixed
                    // set of bytes.
                    retry_send = 0;
                    send_hart_command_number = 123;
                    send_hart_command_len = 5;
                    command_data[0] = 0;
                    command_data[1] = 0;
                    command_data[2] = 21;
                    command_data[3] = 2;
                    command_data[4] = 4;
                    my_communications.create_string_from_command(send_hart_command_number,command_data,
                                                                 send_hart_command_len,send_hart_command_long);
                    timer1_state = timer1_mode.timer1_get_password_status_wait;
                    break;

                case timer1_mode.timer1_get_password_status_wait:
                    // The same retry rule as basic parameters: four resends from 0, then done.
                    if (my_communications.rx_timeout )
                    {
                        if (retry_send++ > 3)
                            timer1_state = timer1_mode.timer1_done;
                        else
                            my_communications.create_string_from_command(send_hart_command_number,
                                                                         command_data,
                                                                         send_hart_command_len,
                                                                         send_hart_command_long);
                    }
                    else if (my_communications.got_hart_data)
                    {
                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                               my_communications.Hart_rx_data,
                                                                               my_communications.no_of_bytes,
                                                                               out no_of_parameters);
                        for (int n = 0; n < no_of_parameters; n++)
                            populate_text_boxes(send_hart_command_number,
                                                ref response.value,
                                                response.parameter_offset + n);
                        timer1_state = timer1_mode.timer1_get_ma;
                    }
                    break;

                case timer1_mode.timer1_get_ma:
                    // Command 2 with no data; HartRqPending stays set until idle, so
                    // ResumemA_button waits.
                    HartRqPending = 1; 
                    send_hart_command_number = 2;
                    send_hart_command_len = 0;
                    my_communications.create_string_from_command(send_hart_command_number,command_data,
                                                                 send_hart_command_len,send_hart_command_long);
                    timer1_state = timer1_mode.timer1_get_ma_ok;
                    break;

                case timer1_mode.timer1_get_ma_ok:
                    // retry_send is not cleared on entry, so the count from
                    // get_password_status_wait carries on here; from 0, three resends happen
                    // before done.
                    if (my_communications.rx_timeout)
                    {
                        if (retry_send++ > 2)
                            timer1_state = timer1_mode.timer1_done;
                        else
                            my_communications.create_string_from_command(send_hart_command_number,
                                                                         command_data,
                                                                         send_hart_command_len,
                                                                         send_hart_command_long);
                    }
                    else if (my_communications.got_hart_data)
                    {
                        button_connected.BackColor = Color.LightGreen;
                        button_connected.Text = my_language.get_string_from_control_name("M_connected");

                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                               my_communications.Hart_rx_data,
                                                                               my_communications.no_of_bytes,
                                                                               out no_of_parameters);
                        populate_text_boxes(send_hart_command_number, ref response.value, response.parameter_offset);

                        // After init the mA read just returns to idle for polling; while
                        // connecting it goes on to the temperature read.
                        if (MFInitStatus == 10)
                            timer1_state = timer1_mode.timer1_idle;
                        else
                            timer1_state = timer1_mode.timer1_get_temp;
                    }
                    break;

                case timer1_mode.timer1_get_temp:
                    command_data[0] = 0;
                    command_data[1] = 0;
                    command_data[2] = 74;
                    command_data[3] = 1;
                    command_data[4] = 4;
                    send_hart_command_number = 123;
                    send_hart_command_len = 5;
                    my_communications.create_string_from_command(send_hart_command_number, command_data,
                                                            send_hart_command_len,send_hart_command_long);
                    timer1_state = timer1_mode.timer1_get_temp_ok;
                    break;

                case timer1_mode.timer1_get_temp_ok:
                    // Data is checked before timeout here; success sets MFInitStatus 2, which the
                    // next idle tick takes to start service mode.
                    if (my_communications.got_hart_data)
                    {
                        int no_of_parameters = 0;
                        Decode_hart_command response = new Decode_hart_command(send_hart_command_number,
                                                                               my_communications.Hart_rx_data,
                                                                               my_communications.no_of_bytes,
                                                                               out no_of_parameters);
                        for (int n = 0; n < no_of_parameters; n++)
                            populate_text_boxes(send_hart_command_number,
                                                ref response.value,
                                                response.parameter_offset + n);
                        timer1_state = timer1_mode.timer1_idle;
                        MFInitStatus = 2;
                    }
                    else if (my_communications.rx_timeout)
                    {
                        if (retry_send++ > 2)
                            timer1_state = timer1_mode.timer1_done;
                        else
                            my_communications.create_string_from_command(send_hart_command_number,
                                                                         command_data, 
                                                                         send_hart_command_len,
                                                                         send_hart_command_long);
                    }
                    break;

                case timer1_mode.timer1_done:
                    button_connected.BackColor = Color.Red;			
                    // The timer stops, and the init progress is reset so the next connect starts
                    // again from status 0 with an empty bar.
                    timer1.Enabled = false;

                    button_connected.BackColor = Color.LightSalmon;
                    button_connected.Text = my_language.get_string_from_control_name("M_not_connected");
                    C_button1_search.Text = my_language.get_string_from_control_name("M_search");
                    
                    InitCheck[0] = 0;
                    InitCheck[1] = 0;
                    InitCheck[2] = 0;
                    InitCheck[3] = 0;
                    InitCheck[4] = 0;
                    MFInitStatus = 0;
                    InitParamCount = 0;
                    InitParamFormHandle.UpdateBar(0);

                    StatusLabel.Text = "";
                    break;

                case timer1_mode.timer1_logon:
                    byte[] passcode_bytes;//1 byte logon level, 1 write protect byte, 4 passcode bytes
                    // BitConverter gives the bytes in machine order, and indices 3 down to 0 are
                    // sent, so on a little-endian machine a passcode of 0x12345678 goes out as 12
                    // 34 56 78.
                    passcode_bytes = BitConverter.GetBytes(Globals.passcode);

                    command_data[0] = Globals.logon;
                    if(Globals.write_protect) command_data[1]=1;
                    else command_data[1]=0;
                    command_data[2] = passcode_bytes[3];
                    command_data[3] = passcode_bytes[2];
                    command_data[4] = passcode_bytes[1];
                    command_data[5] = passcode_bytes[0];

                    send_hart_command_number = 122;
                    send_hart_command_len = 6;
                    
                    my_communications.create_string_from_command(send_hart_command_number, command_data,
                                                            send_hart_command_len,send_hart_command_long);
                    // The reply is handled by send_command_wait like any other command.
                    timer1_state = timer1_mode.timer1_send_command_wait;
                    break;
            }
        }

        /// <summary>
        /// The reply is expected to look like a two-character prefix, then address:value. Anything
        /// else, or an address outside MFParamList, is ignored.
        /// </summary>
        private void ProcessParamReply(string ParamReplyString){
            
            string[] tempArr;
            int tempAdd;
            int tempDat;
            
            char[] delimiterChars = { ':' };
            // "/P102:5" splits into "/P102" and "5", and Substring(2) leaves "102"; a missing part
            // or non-numeric text throws and is caught, so the reply is dropped.
            tempArr = ParamReplyString.Split(delimiterChars);
            try
            {
                tempArr[0] = tempArr[0].Substring(2);
                tempAdd = Convert.ToInt32(tempArr[0]);
                tempDat = Convert.ToInt32(tempArr[1]);
            }
            catch (Exception)
            {
                return;
            }
            if (tempAdd < 0 || tempAdd >= MFParamList.Length) return;

            // The value is stored and range-checked during init whether or not the parameter file
            // lists the address.
            UpdatePCParam(tempAdd,tempDat);
            if (MFParamList[tempAdd].inuse == 1)
            {
                MFParamList[tempAdd].dat=(UInt16)tempDat;
            }

            // A reply for the manual address fills both boxes and is echoed into ManualParamBox
            // only if a manual request asked for it.
            if (currentManualParamAdd == tempAdd){
                ParamAddressBox.Text = tempAdd.ToString();
                ParamValueBox.Text = tempDat.ToString();

                if (dispReply == 1){
                    dispReply = 0;
                    MsgParamBox("== " + ParamReplyString + "\r\n");
                }
            }
            // A reply for the watched address turns textBox4 green with the value.
            if (currentParamAdd == tempAdd){
                textBox4.Text = tempDat.ToString();
                textBox4.BackColor = Color.LightGreen;
            }
        }
        /// <summary>
        /// A frame is payload text, then a newline, then a decimal checksum, then '^'. The sum
        /// covers each character code, including the newline, and the digits of the checksum are
        /// subtracted out. The frame is accepted only if what remains equals that number. Each
        /// frame in the string is summed and extracted on its own.
        /// </summary>
        private void ProcessInitParam(string SaveParamString){
            int i,j,k;
            int tempSum=0;
            int frameStart=0;
            string tempStr = "";

            // "1:5\n170^" is accepted: '1', ':' and '5' sum to 160 and the newline makes 170,
            // while the digits 1, 7 and 0 are added and then subtracted out. Since the sum runs
            // over newlines, one frame can carry several address:value lines.
            for (i = 0; i < SaveParamString.Length; ++i){
                switch (SaveParamString[i]){
                    case '\n':
                        tempSum = tempSum + SaveParamString[i];
                        // Remove(0) empties the text, so after each newline only the checksum
                        // digits collect.
                        if (tempStr.Length > 0) tempStr = tempStr.Remove(0);
                        break;
                    case '^':
                        k = Convert.ToInt32(tempStr);
                        for (j = 0; j < tempStr.Length; ++j){
                            tempSum = tempSum - (tempStr[j]);
                        }
                        if (tempSum == k){
                            ExtractParamString(SaveParamString.Substring(frameStart, i + 1 - frameStart));
                        }
                        // After each '^' the sum and text restart, so a frame that fails the check
                        // is skipped without affecting the next.
                        if (tempStr.Length > 0) tempStr = tempStr.Remove(0);
                        tempSum = 0;
                        frameStart = i + 1;
                        break;
                    default:
                        tempSum = tempSum + SaveParamString[i];
                        tempStr = tempStr + SaveParamString[i].ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Walks one accepted frame: ':' ends an address, a newline ends its value and stores the
        /// pair, and the checksum digits before '^' are collected but never converted.
        /// </summary>
        private void ExtractParamString(string InputString){
            int i;
            
            int tempAdd=0;
            int tempDat=0;
            string tempStr = "";

            for (i = 0; i < InputString.Length; ++i){
                switch (InputString[i]){
                    case '\n':
                        tempDat = Convert.ToInt32(tempStr);
                        if (tempStr.Length > 0) tempStr = tempStr.Remove(0);

                        UpdatePCParam(tempAdd,tempDat);

                        // Forty values fill the bar, so 10 values show 25 percent.
                        InitParamCount++;
                        try{
                            this.Show(); 
                            // The bar is updated through Invoke when this runs on another thread
                            // than the form's.
                            if (InitParamFormHandle.InvokeRequired)
                                InitParamFormHandle.Invoke(new MethodInvoker(delegate {
                                    InitParamFormHandle.UpdateBar((int)Math.Round(100.0F * InitParamCount / 40.0F)); }));
                            else
                                InitParamFormHandle.UpdateBar((int)Math.Round(100.0F * InitParamCount / 40.0F));
                            InitParamFormHandle.Update();
                            // Errors from the progress form are ignored, including those after
                            // UpdatePCParam has closed it.
                            System.Threading.Thread.Sleep(5);
                        }
                        catch (Exception){
                        }

                        break;
                    case '^':
                        InitParamFormHandle.Update();
                        break;
                    case ':':
                        tempAdd=Convert.ToInt32(tempStr);
                        if (tempStr.Length > 0) tempStr = tempStr.Remove(0);
                        break;
                    default:
                        tempStr=tempStr + InputString[i].ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Add indexes MFParamList directly and must lie from 0 to 999; every value also sets stat
        /// to 1.
        /// </summary>
        private void UpdatePCParam(int Add, int Dat){
            MFParamList[Add].dat=(UInt16)Dat;
            MFParamList[Add].stat=1;

            if (MFInitStatus == 4){
                // During init each address marks its range; the bounds are exclusive, so 109 marks
                // range 0 and 250 marks range 4, while 0, 110 to 121, 140, 141, 150, 151, 160 to
                // 240 and 270 upward mark nothing.
                if (Add > 0 && Add < 110) InitCheck[0] = 1;
                else if (Add > 121 && Add < 140) InitCheck[1] = 1;
                else if (Add > 141 && Add < 150) InitCheck[2] = 1;
                else if (Add > 151 && Add < 160) InitCheck[3] = 1;
                else if (Add > 240 && Add < 270) InitCheck[4] = 1;

                // A sum above 4 means all five ranges have been seen; status 10 then starts idle
                // polling and closes the progress window.
                if (InitCheck.Sum() > 4)
                {
                    MFInitStatus = 10;
                    MFInitDelayCount = 0;
                    
                    try{
                        InitParamFormHandle.Update();
                        if (InitParamFormHandle.InvokeRequired)
                            InitParamFormHandle.Invoke(new MethodInvoker(delegate { InitParamFormHandle.Close(); }));
                        else 
                            InitParamFormHandle.Close();
                    }
                    catch (Exception){
                    }
                }
            }

            // Selected addresses are copied into their own fields for the rest of the form.
            switch(Add){
                case 102:
                    MFParamList[102].dat=(UInt16)Dat;
                    MFParamList[102].stat=1;
                    break;
                case 109:
                    MFDamping=Dat;
                    break;
                case 108:
                    break;
                case 115:
                    MFLowDampPersist=Dat;
                    break;
                case 116://high cutoff persist limit
                    MFHighDampPersist=Dat;
                    break;
                case 125://application type

                    MFAppType=Dat;
                    break;      
                case 141:
                    MFMaxSpeedAllowed=Dat;
                    break;
                case 240://Serial # most significant byte
                    MFSerialHigh=Dat;
                    break;
                case 241://Serial# least significant byte
                    MFSerialLow=Dat;
                    break;
                case 261:
                    // Plain decimal text, so 312 gives "312".
                    MFFirmwareVersion = Dat.ToString("d");
                    break;
                case 262:
                    MFHardwareVersion = Dat.ToString("d");
                    break;

                case 280:
                    MFAccessLevel=Dat;

                    // A level beyond the combo's items selects the last one, so level 5 with three
                    // items selects index 2.
                    if (MFAccessLevel != AccessLevelCombo.SelectedIndex){
                        if (MFAccessLevel <= AccessLevelCombo.Items.Count - 1){
                            AccessLevelCombo.SelectedIndex = MFAccessLevel;
                        }
                        else{
                            AccessLevelCombo.SelectedIndex = AccessLevelCombo.Items.Count - 1;
                        }
                    }
                    // The combo turns green when the device and the combo agree on zero or
                    // nonzero, so level 5 shown as index 2 is still green.
                    if ((MFAccessLevel > 0 && AccessLevelCombo.SelectedIndex > 0) || (MFAccessLevel == 0 && AccessLevelCombo.SelectedIndex == 0))
                        AccessLevelCombo.BackColor = Color.LightGreen;

                    // Levels 1 and up enable the bootloader menu items, and level 0 disables them.
                    if(MFAccessLevel>=2){
                        runBootloaderControlToolStripMenuItem.Enabled = true;
                        toolStripMenuItem1.Enabled = true;
                    }
                    else if (MFAccessLevel >= 1){
                        runBootloaderControlToolStripMenuItem.Enabled = true;
                        toolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        runBootloaderControlToolStripMenuItem.Enabled = false;
                        toolStripMenuItem1.Enabled = false;
                    }
                    break;
                default:
                    break;
            }//switch(Add)
        }

        private void ProcessFlowOnly(string TraceString)
        {
            try
            {
                // A parse error is ignored, and fields that were not read keep their last values.
                MFFlowParser(ref TraceString);
            }
            catch (Exception)
            {
            }

            // display flow
            MFFlowVel = myFlow;
            // Above 2 m/s one decimal is shown, otherwise two: 2.5 shows "2.5 m/s" and 1.234 shows
            // "1.23 m/s".
            if (MFFlowVel > 2.0)
                FlowTextMain.Text = MFFlowVel.ToString("F1");
            else
                FlowTextMain.Text = MFFlowVel.ToString("F2");

            FlowTextMain.Text = FlowTextMain.Text + " m/s";

            FlowTextAux.Text = FlowTextMain.Text;

            // display signal streength
            if (SigStrength < 0.0)
                SigStrength = 0.0F;
            else if (SigStrength > 1.0)
                SigStrength = 0.99F;

            // Strength is shown as 99 times the value, so 0.8 gives 79; values over 1.0 clamp to
            // 0.99 (98), and zero keeps the bar at 1 while the text reads "0 %".
            if (SigStrength > 0.0)
                SigStrengthBar.Value = (int)Math.Round(99 * SigStrength);
            else
                SigStrengthBar.Value = 1;

            SignalStrengthValue.Text = Math.Round(99 * SigStrength).ToString("F0") + " %";

            // display confidence
            if (Confidence < 0.0)
                Confidence = 0.0F;
            else if (Confidence > 1.0)
                Confidence = 1.0F;

            // Confidence is shown as 100 times the value, so 0.8 gives 80; zero keeps the bar at 1
            // while the text reads "0 %".
            if (Confidence > 0.0)
                ConfidenceBar.Value = (int)Math.Round((100 * Confidence));
            else
                ConfidenceBar.Value = 1;

            ConfidenceValue.Text = Math.Round((100 * Confidence)).ToString("F0") + " %";

            // update speedometer
            if (!SpeedoWorker.IsBusy)
                SpeedoWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The trace is parsed live or from replay by MFReplayerStatus; while paused (1) nothing is
        /// parsed and DataLen stays 0, so no points are filled.
        /// </summary>
        private void ProcessTrace(string TraceString)
        {
            int i;
            int DataLen = 0;

            try
            {
                if (MFReplayerStatus == 0) MFDataParser(ref TraceString, ref TraceNum, ref DataLen);
                else if (MFReplayerStatus == 2) MFReplayParser(ref TraceString, ref TraceNum, ref DataLen);

            }
            catch (Exception)
            {
                // A parse failure draws a flat trace at 10 and moves the marker back to 0.
                for (i = 0; i < TraceNum.Length; ++i)
                {
                    TraceNum[i] = 10.0F;
                }
                DelIndex = 0;
                AvgDopBand = 0.0F;
            }

            if (MFReplayerStatus == 0)
            {
                // Live points are doubled by inserting midpoints: samples 5 and 7 give 5 and 6 at
                // 2i and 2i+1, and 300 points become 600.
                for (i = 0; i < DataLen; ++i)
                {//get approximate 2048 point values
                    InterpTraceNum[2 * i] = TraceNum[i];
                    InterpTraceNum[2 * i + 1] = (TraceNum[i] + TraceNum[i + 1]) / 2.0F;
                }
                DataLen *= 2;
            }
            else if (MFReplayerStatus == 2)
            {//get approximate 2048 point values
                // Replay copies points as they are; the recorder wrote the doubled live points.
                for (i = 0; i < DataLen; ++i) InterpTraceNum[i] = TraceNum[i];
            }

            // A reply of 100 characters or fewer leaves the graph as it was and only updates the
            // readouts.
            if (TraceString.Length > 100)
            {//if data available in response
                if (TraceStatus == 0)
                {
                    TraceStatus = 1;
                }

                MyLine1.Clear();

                // DataLen is the number of points filled above, live and in replay. The +120
                // offset lifts the trace onto the plot scale.
                for (i = 0; i < DataLen; ++i) MyPoints1.Add(i, 100 + InterpTraceNum[i] + 20);

                MyLine2.Clear();
                MyLine6.Clear();
                // The red marker sits at DelIndex on the drawn curve, and the green one is fixed
                // at x 3 with the height of point 2.
                MyPoints2.Add(DelIndex, 100 + InterpTraceNum[DelIndex] + 20);
                MyPoints6.Add(3, 100 + InterpTraceNum[2] + 20);

                // Invalidate makes the graph repaint with the new points.
                TraceGraph.Invalidate();

            }

            // display flow
            MFFlowVel = myFlow;
            if (MFFlowVel > 2.0)
                FlowTextMain.Text = MFFlowVel.ToString("F1");
            else
                FlowTextMain.Text = MFFlowVel.ToString("F2");

            FlowTextMain.Text = FlowTextMain.Text + " m/s";

            FlowTextAux.Text = FlowTextMain.Text;
            
            // display signal streength
            if (SigStrength < 0.0)
                SigStrength = 0.0F;
            else if (SigStrength > 1.0)
                SigStrength = 0.99F;

            if (SigStrength > 0.0)
                SigStrengthBar.Value = (int)Math.Round(99 * SigStrength);
            else
                SigStrengthBar.Value = 1;

            SignalStrengthValue.Text = Math.Round(99 * SigStrength).ToString("F0") + " %";

            // display confidence
            if (Confidence < 0.0)
                Confidence = 0.0F;
            else if (Confidence > 1.0)
                Confidence = 1.0F;

            if (Confidence > 0.0)
                ConfidenceBar.Value = (int)Math.Round((100 * Confidence));
            else
                ConfidenceBar.Value = 1;

            ConfidenceValue.Text = Math.Round((100 * Confidence)).ToString("F0") + " %";

            // update speedometer
            if (!SpeedoWorker.IsBusy)
                SpeedoWorker.RunWorkerAsync();
            //============================================
            //START DATA RECORDER CODE
            //============================================
            if(MFRecordOn && MFReplayerStatus==0)
            {
                RecordTraceString = "";

                for (i = 0; i < DataLen; ++i)
                {
                    // Each point is stored as the rounded value of minus itself minus 30, with at
                    // least two digits: -52.4 gives "22" and -35 gives "05".
                    RecordTraceString = RecordTraceString.Insert(RecordTraceString.Length, Math.Round((-InterpTraceNum[i] - 30.0), 0).ToString("00"));
                }
                RecordTraceString += ",";

                // The parsed data text follows the comma after the trace digits.
                RecordTraceString = RecordTraceString.Insert(RecordTraceString.Length,MFTraceDatString);

                MFFileTimeSpan = DateTime.Now.Subtract(MFRecCurFileTime);                

                // A new file starts once the current one is older than MFFileDuration seconds, or
                // when no name is set yet; the name holds the site and the start day, month, year,
                // hour and minute.
                if(MFFileTimeSpan.TotalSeconds > MFFileDuration || RecorderFileName.Length<1) { 
                    MFRecCurFileTime = DateTime.Now;//new time
                    RecorderFileName = MFRecordFolder + "\\" + my_language.UserMsgListMsg[15]
                        + "-" + MFSiteID + "-" + MFRecCurFileTime.Day.ToString("D2") + "-" + MFRecCurFileTime.Month.ToString("D2") + "-" + MFRecCurFileTime.Year.ToString("D2")
                        + "-" + MFRecCurFileTime.Hour.ToString("D2") + "-" + MFRecCurFileTime.Minute.ToString("D2") + ".mlg";
                }

                try{
                    //Get time string

                    string SiteTimeString="";

                    // Each line ends with the site, '<', the time as year, month, day, hour,
                    // minute and second, and '='.
                    SiteTimeString = SiteTimeString.Insert(SiteTimeString.Length,MFSiteID + "<");

                    //current time
                    SiteTimeString = SiteTimeString.Insert(SiteTimeString.Length,DateTime.Now.Year.ToString("0000") 
                        + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00")
                        + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00")
                        + DateTime.Now.Second.ToString("00") + "=");

                    // Opening with append adds one line per trace to the current file.
                    using (StreamWriter outputFile = new StreamWriter(RecorderFileName, true)){
                        outputFile.WriteLine(RecordTraceString + SiteTimeString);
                        outputFile.Close();
                        outputFile.Dispose();
                    }
                }//end try
                catch (Exception){
                    // On a write failure recording stops, the button is reset, and the file time
                    // is set far back, so the next recording starts a new file.
                    MFRecordOn = false;
                    LeaveTabWarnCount = 0;
                    MessageBox.Show(my_language.UserMsgListMsg[22]);
                    RecordButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
                    RecordButton.BackColor = System.Drawing.Color.LightGray;
                    MFRecCurFileTime = new System.DateTime(1900, 8, 1, 0, 0, 0);
                }
            }//end recorder on
            //============================================
            //END DATA RECORDER CODE
            //============================================
        }
        private void MFFlowParser(ref string InputString) { 
            //different message type, relay on the ASCI symbols as indicators
            int i;
            int tempInt;
            float tempFloat;
            string myString="";

            for (i = 0; i < InputString.Length; ++i)
            {
                switch (InputString[i])
                {
                    case '^':
                        try
                        {
                            // Parsing uses the invariant culture, so '.' is the decimal point on
                            // any system; "12.7" becomes DelIndex 13, and values outside 0 to 1023
                            // are ignored.
                            tempInt = Convert.ToInt32(Convert.ToSingle(myString, CultureInfo.InvariantCulture));
                            if (tempInt >= 0 && tempInt < 1024) DelIndex = tempInt;
                        }
                        catch (Exception)
                        {
                        }
                        
                        // The collected text is cleared after each marker, whether or not it
                        // parsed, so one bad field leaves only its own value unchanged.
                        if (myString.Length>0) myString = myString.Remove(0);
                        break;
                    case '*':
                        try
                        {
                            tempFloat = Convert.ToSingle(myString, CultureInfo.InvariantCulture);
                                if (tempFloat >= 0 && tempFloat < 10000) AvgDopBand = tempFloat;
                        }
                        catch (Exception)
                        {
                        }
                        if (myString.Length > 0) myString = myString.Remove(0);
                        break;
                    case '~':
                        try
                        {
                            tempFloat = Convert.ToSingle(myString, CultureInfo.InvariantCulture);
                            // The flow value is taken as it is, negative or large.
                            myFlow = tempFloat;
                        }
                        catch (Exception)
                        {
                        }
                        if (myString.Length > 0) myString = myString.Remove(0);
                        break;
                    case '@':
                        try
                        {
                            tempFloat = Convert.ToSingle(myString, CultureInfo.InvariantCulture);
                            // Strength and confidence accept values from 0 up to just under 1.01,
                            // and anything else keeps the previous value.
                            if (tempFloat >= 0 && tempFloat<1.01) SigStrength = tempFloat;
                        }
                        catch (Exception)
                        {
                        }
                        if (myString.Length > 0) myString = myString.Remove(0);
                        break;
                    case '#':
                        try
                        {
                            tempFloat = Convert.ToSingle(myString, CultureInfo.InvariantCulture);
                            if (tempFloat >= 0 && tempFloat < 1.01) Confidence = tempFloat;
                        }
                        catch (Exception)
                        {
                        }
                        if (myString.Length > 0) myString = myString.Remove(0);
                        break;

                    default:
                        myString = myString + InputString[i].ToString();
                        break;
                }//end switch
            }//end for
        }//end function MFFlowParser
    }//end Form
}//end namespace
