namespace WindowsFormsApplication1
{
    partial class C_Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDataToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.C_englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.C_germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setServiceModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRunModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runBootloaderControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.C_tabPage_connection = new System.Windows.Forms.TabPage();
            this.C_tabPage_trace = new System.Windows.Forms.TabPage();
            this.C_tabPage_parameters = new System.Windows.Forms.TabPage();
            this.C_tabPage_loop_current = new System.Windows.Forms.TabPage();
            this.C_tabPage_manual = new System.Windows.Forms.TabPage();
            this.label_start_address = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.C_button1_search = new System.Windows.Forms.Button();
            this.button_connected = new System.Windows.Forms.Button();
            this.label_poll_address = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.C_button_set_poll_address = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label_access_level = new System.Windows.Forms.Label();
            this.AccessLevelCombo = new System.Windows.Forms.ComboBox();
            this.label_flow = new System.Windows.Forms.Label();
            this.FlowTextMain = new System.Windows.Forms.Label();
            this.label_signal_strength = new System.Windows.Forms.Label();
            this.SigStrengthBar = new System.Windows.Forms.ProgressBar();
            this.SignalStrengthValue = new System.Windows.Forms.Label();
            this.label_confidence = new System.Windows.Forms.Label();
            this.ConfidenceBar = new System.Windows.Forms.ProgressBar();
            this.ConfidenceValue = new System.Windows.Forms.Label();
            this.TraceGraph = new ZedGraph.ZedGraphControl();
            this.FlowTextAux = new System.Windows.Forms.Label();
            this.label_site = new System.Windows.Forms.Label();
            this.SiteText = new System.Windows.Forms.TextBox();
            this.RecordButton = new System.Windows.Forms.Button();
            this.ReplayButton = new System.Windows.Forms.Button();
            this.label_parameter = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.C_button_get = new System.Windows.Forms.Button();
            this.C_button_set = new System.Windows.Forms.Button();
            this.C_button_get_values = new System.Windows.Forms.Button();
            this.label_value = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label_units = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label_description = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.checkBoxwrite_protect = new System.Windows.Forms.CheckBox();
            this.checkBoxLogged_on = new System.Windows.Forms.CheckBox();
            this.label_logon_level = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_loop_current = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label_fixed_current = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.C_button_send = new System.Windows.Forms.Button();
            this.ResumemA_button = new System.Windows.Forms.Button();
            this.label_trim_4 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.C_button_set_4_ma = new System.Windows.Forms.Button();
            this.label_trim_20 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.C_button_set_20_ma = new System.Windows.Forms.Button();
            this.label_address = new System.Windows.Forms.Label();
            this.ParamAddressBox = new System.Windows.Forms.TextBox();
            this.label_manual_value = new System.Windows.Forms.Label();
            this.ParamValueBox = new System.Windows.Forms.TextBox();
            this.ManualGetButton = new System.Windows.Forms.Button();
            this.ManualSetButton = new System.Windows.Forms.Button();
            this.DefaultButton = new System.Windows.Forms.Button();
            this.ManualParamBox = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ReplayTimer = new System.Windows.Forms.Timer(this.components);
            this.SpeedoWorker = new System.ComponentModel.BackgroundWorker();
            this.OpenFD = new System.Windows.Forms.OpenFileDialog();
            this.HartReprogrammer = new System.Diagnostics.Process();
            this.PCBootloader = new System.Diagnostics.Process();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.C_tabPage_connection.SuspendLayout();
            this.C_tabPage_trace.SuspendLayout();
            this.C_tabPage_parameters.SuspendLayout();
            this.C_tabPage_loop_current.SuspendLayout();
            this.C_tabPage_manual.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comportToolStripMenuItem,
            this.exportDataToCSVToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // comportToolStripMenuItem
            // 
            this.comportToolStripMenuItem.Name = "comportToolStripMenuItem";
            this.comportToolStripMenuItem.Text = "Comport";
            this.comportToolStripMenuItem.Click += new System.EventHandler(this.comportToolStripMenuItem_Click);
            // 
            // exportDataToCSVToolStripMenuItem
            // 
            this.exportDataToCSVToolStripMenuItem.Name = "exportDataToCSVToolStripMenuItem";
            this.exportDataToCSVToolStripMenuItem.Text = "Export data to CSV";
            this.exportDataToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportDataToCSVToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.C_englishToolStripMenuItem,
            this.C_germanToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // C_englishToolStripMenuItem
            // 
            this.C_englishToolStripMenuItem.Name = "C_englishToolStripMenuItem";
            this.C_englishToolStripMenuItem.Text = "English";
            this.C_englishToolStripMenuItem.Click += new System.EventHandler(this.C_englishToolStripMenuItem_Click);
            // 
            // C_germanToolStripMenuItem
            // 
            this.C_germanToolStripMenuItem.Name = "C_germanToolStripMenuItem";
            this.C_germanToolStripMenuItem.Text = "German";
            this.C_germanToolStripMenuItem.Click += new System.EventHandler(this.C_germanToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logonToolStripMenuItem,
            this.setServiceModeToolStripMenuItem,
            this.setRunModeToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Text = "Device";
            // 
            // logonToolStripMenuItem
            // 
            this.logonToolStripMenuItem.Name = "logonToolStripMenuItem";
            this.logonToolStripMenuItem.Text = "Logon";
            this.logonToolStripMenuItem.Click += new System.EventHandler(this.logonToolStripMenuItem_Click);
            // 
            // setServiceModeToolStripMenuItem
            // 
            this.setServiceModeToolStripMenuItem.Name = "setServiceModeToolStripMenuItem";
            this.setServiceModeToolStripMenuItem.Text = "Set service mode";
            this.setServiceModeToolStripMenuItem.Click += new System.EventHandler(this.setServiceModeToolStripMenuItem_Click);
            // 
            // setRunModeToolStripMenuItem
            // 
            this.setRunModeToolStripMenuItem.Name = "setRunModeToolStripMenuItem";
            this.setRunModeToolStripMenuItem.Text = "Set run mode";
            this.setRunModeToolStripMenuItem.Click += new System.EventHandler(this.setRunModeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runBootloaderControlToolStripMenuItem,
            this.toolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // runBootloaderControlToolStripMenuItem
            // 
            this.runBootloaderControlToolStripMenuItem.Enabled = false;
            this.runBootloaderControlToolStripMenuItem.Name = "runBootloaderControlToolStripMenuItem";
            this.runBootloaderControlToolStripMenuItem.Text = "Run bootloader control";
            this.runBootloaderControlToolStripMenuItem.Click += new System.EventHandler(this.runBootloaderControlToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Run re-programmer";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.C_tabPage_connection);
            this.tabControl1.Controls.Add(this.C_tabPage_trace);
            this.tabControl1.Controls.Add(this.C_tabPage_parameters);
            this.tabControl1.Controls.Add(this.C_tabPage_loop_current);
            this.tabControl1.Controls.Add(this.C_tabPage_manual);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 450);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // C_tabPage_connection
            // 
            this.C_tabPage_connection.Controls.Add(this.label_start_address);
            this.C_tabPage_connection.Controls.Add(this.textBox1);
            this.C_tabPage_connection.Controls.Add(this.C_button1_search);
            this.C_tabPage_connection.Controls.Add(this.button_connected);
            this.C_tabPage_connection.Controls.Add(this.label_poll_address);
            this.C_tabPage_connection.Controls.Add(this.textBox2);
            this.C_tabPage_connection.Controls.Add(this.C_button_set_poll_address);
            this.C_tabPage_connection.Controls.Add(this.listBox1);
            this.C_tabPage_connection.Controls.Add(this.label_access_level);
            this.C_tabPage_connection.Controls.Add(this.AccessLevelCombo);
            this.C_tabPage_connection.Controls.Add(this.label_flow);
            this.C_tabPage_connection.Controls.Add(this.FlowTextMain);
            this.C_tabPage_connection.Controls.Add(this.label_signal_strength);
            this.C_tabPage_connection.Controls.Add(this.SigStrengthBar);
            this.C_tabPage_connection.Controls.Add(this.SignalStrengthValue);
            this.C_tabPage_connection.Controls.Add(this.label_confidence);
            this.C_tabPage_connection.Controls.Add(this.ConfidenceBar);
            this.C_tabPage_connection.Controls.Add(this.ConfidenceValue);
            this.C_tabPage_connection.Location = new System.Drawing.Point(4, 22);
            this.C_tabPage_connection.Name = "C_tabPage_connection";
            this.C_tabPage_connection.Size = new System.Drawing.Size(792, 424);
            this.C_tabPage_connection.TabIndex = 0;
            this.C_tabPage_connection.Text = "Connection";
            this.C_tabPage_connection.UseVisualStyleBackColor = true;
            // 
            // C_tabPage_trace
            // 
            this.C_tabPage_trace.Controls.Add(this.TraceGraph);
            this.C_tabPage_trace.Controls.Add(this.FlowTextAux);
            this.C_tabPage_trace.Controls.Add(this.label_site);
            this.C_tabPage_trace.Controls.Add(this.SiteText);
            this.C_tabPage_trace.Controls.Add(this.RecordButton);
            this.C_tabPage_trace.Controls.Add(this.ReplayButton);
            this.C_tabPage_trace.Location = new System.Drawing.Point(4, 22);
            this.C_tabPage_trace.Name = "C_tabPage_trace";
            this.C_tabPage_trace.Size = new System.Drawing.Size(792, 424);
            this.C_tabPage_trace.TabIndex = 1;
            this.C_tabPage_trace.Text = "Trace";
            this.C_tabPage_trace.UseVisualStyleBackColor = true;
            // 
            // C_tabPage_parameters
            // 
            this.C_tabPage_parameters.Controls.Add(this.label_parameter);
            this.C_tabPage_parameters.Controls.Add(this.comboBox1);
            this.C_tabPage_parameters.Controls.Add(this.C_button_get);
            this.C_tabPage_parameters.Controls.Add(this.C_button_set);
            this.C_tabPage_parameters.Controls.Add(this.C_button_get_values);
            this.C_tabPage_parameters.Controls.Add(this.label_value);
            this.C_tabPage_parameters.Controls.Add(this.textBox4);
            this.C_tabPage_parameters.Controls.Add(this.label_units);
            this.C_tabPage_parameters.Controls.Add(this.textBox5);
            this.C_tabPage_parameters.Controls.Add(this.label_description);
            this.C_tabPage_parameters.Controls.Add(this.textBox6);
            this.C_tabPage_parameters.Controls.Add(this.checkBoxwrite_protect);
            this.C_tabPage_parameters.Controls.Add(this.checkBoxLogged_on);
            this.C_tabPage_parameters.Controls.Add(this.label_logon_level);
            this.C_tabPage_parameters.Controls.Add(this.label1);
            this.C_tabPage_parameters.Location = new System.Drawing.Point(4, 22);
            this.C_tabPage_parameters.Name = "C_tabPage_parameters";
            this.C_tabPage_parameters.Size = new System.Drawing.Size(792, 424);
            this.C_tabPage_parameters.TabIndex = 2;
            this.C_tabPage_parameters.Text = "Parameters";
            this.C_tabPage_parameters.UseVisualStyleBackColor = true;
            // 
            // C_tabPage_loop_current
            // 
            this.C_tabPage_loop_current.Controls.Add(this.label_loop_current);
            this.C_tabPage_loop_current.Controls.Add(this.textBox3);
            this.C_tabPage_loop_current.Controls.Add(this.label_fixed_current);
            this.C_tabPage_loop_current.Controls.Add(this.textBox7);
            this.C_tabPage_loop_current.Controls.Add(this.C_button_send);
            this.C_tabPage_loop_current.Controls.Add(this.ResumemA_button);
            this.C_tabPage_loop_current.Controls.Add(this.label_trim_4);
            this.C_tabPage_loop_current.Controls.Add(this.textBox8);
            this.C_tabPage_loop_current.Controls.Add(this.C_button_set_4_ma);
            this.C_tabPage_loop_current.Controls.Add(this.label_trim_20);
            this.C_tabPage_loop_current.Controls.Add(this.textBox9);
            this.C_tabPage_loop_current.Controls.Add(this.C_button_set_20_ma);
            this.C_tabPage_loop_current.Location = new System.Drawing.Point(4, 22);
            this.C_tabPage_loop_current.Name = "C_tabPage_loop_current";
            this.C_tabPage_loop_current.Size = new System.Drawing.Size(792, 424);
            this.C_tabPage_loop_current.TabIndex = 3;
            this.C_tabPage_loop_current.Text = "Loop current";
            this.C_tabPage_loop_current.UseVisualStyleBackColor = true;
            // 
            // C_tabPage_manual
            // 
            this.C_tabPage_manual.Controls.Add(this.label_address);
            this.C_tabPage_manual.Controls.Add(this.ParamAddressBox);
            this.C_tabPage_manual.Controls.Add(this.label_manual_value);
            this.C_tabPage_manual.Controls.Add(this.ParamValueBox);
            this.C_tabPage_manual.Controls.Add(this.ManualGetButton);
            this.C_tabPage_manual.Controls.Add(this.ManualSetButton);
            this.C_tabPage_manual.Controls.Add(this.DefaultButton);
            this.C_tabPage_manual.Controls.Add(this.ManualParamBox);
            this.C_tabPage_manual.Location = new System.Drawing.Point(4, 22);
            this.C_tabPage_manual.Name = "C_tabPage_manual";
            this.C_tabPage_manual.Size = new System.Drawing.Size(792, 424);
            this.C_tabPage_manual.TabIndex = 4;
            this.C_tabPage_manual.Text = "Manual MF";
            this.C_tabPage_manual.UseVisualStyleBackColor = true;
            // 
            // label_start_address
            // 
            this.label_start_address.AutoSize = true;
            this.label_start_address.Location = new System.Drawing.Point(390, 15);
            this.label_start_address.Text = "Start address";
            this.label_start_address.Name = "label_start_address";
            this.label_start_address.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(500, 12);
            this.textBox1.Size = new System.Drawing.Size(50, 20);
            this.textBox1.Text = "0";
            this.textBox1.Name = "textBox1";
            this.textBox1.TabIndex = 1;
            // 
            // C_button1_search
            // 
            this.C_button1_search.Location = new System.Drawing.Point(560, 10);
            this.C_button1_search.Size = new System.Drawing.Size(110, 25);
            this.C_button1_search.Text = "Search";
            this.C_button1_search.UseVisualStyleBackColor = true;
            this.C_button1_search.Name = "C_button1_search";
            this.C_button1_search.TabIndex = 2;
            this.C_button1_search.Click += new System.EventHandler(this.C_button1_search_Click);
            // 
            // button_connected
            // 
            this.button_connected.BackColor = System.Drawing.Color.LightGray;
            this.button_connected.Location = new System.Drawing.Point(680, 10);
            this.button_connected.Size = new System.Drawing.Size(100, 25);
            this.button_connected.Text = "Not connected";
            this.button_connected.Name = "button_connected";
            this.button_connected.TabIndex = 3;
            // 
            // label_poll_address
            // 
            this.label_poll_address.AutoSize = true;
            this.label_poll_address.Location = new System.Drawing.Point(390, 47);
            this.label_poll_address.Text = "Poll address";
            this.label_poll_address.Name = "label_poll_address";
            this.label_poll_address.TabIndex = 4;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(500, 44);
            this.textBox2.Size = new System.Drawing.Size(50, 20);
            this.textBox2.Text = "0";
            this.textBox2.Name = "textBox2";
            this.textBox2.TabIndex = 5;
            // 
            // C_button_set_poll_address
            // 
            this.C_button_set_poll_address.Enabled = false;
            this.C_button_set_poll_address.Location = new System.Drawing.Point(560, 42);
            this.C_button_set_poll_address.Size = new System.Drawing.Size(110, 25);
            this.C_button_set_poll_address.Text = "Set poll address";
            this.C_button_set_poll_address.UseVisualStyleBackColor = true;
            this.C_button_set_poll_address.Name = "C_button_set_poll_address";
            this.C_button_set_poll_address.TabIndex = 6;
            this.C_button_set_poll_address.Click += new System.EventHandler(this.C_button_set_poll_address_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(390, 75);
            this.listBox1.Size = new System.Drawing.Size(390, 56);
            this.listBox1.Name = "listBox1";
            this.listBox1.TabIndex = 7;
            // 
            // label_access_level
            // 
            this.label_access_level.AutoSize = true;
            this.label_access_level.Location = new System.Drawing.Point(390, 147);
            this.label_access_level.Text = "Access level";
            this.label_access_level.Name = "label_access_level";
            this.label_access_level.TabIndex = 8;
            // 
            // AccessLevelCombo
            // 
            this.AccessLevelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AccessLevelCombo.FormattingEnabled = true;
            this.AccessLevelCombo.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            this.AccessLevelCombo.Location = new System.Drawing.Point(500, 144);
            this.AccessLevelCombo.Size = new System.Drawing.Size(50, 21);
            this.AccessLevelCombo.Name = "AccessLevelCombo";
            this.AccessLevelCombo.TabIndex = 9;
            this.AccessLevelCombo.SelectionChangeCommitted += new System.EventHandler(this.AccessLevelCombo_SelectionChangeCommitted);
            // 
            // label_flow
            // 
            this.label_flow.AutoSize = true;
            this.label_flow.Location = new System.Drawing.Point(390, 187);
            this.label_flow.Text = "Flow";
            this.label_flow.Name = "label_flow";
            this.label_flow.TabIndex = 10;
            // 
            // FlowTextMain
            // 
            this.FlowTextMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.FlowTextMain.Location = new System.Drawing.Point(500, 180);
            this.FlowTextMain.Size = new System.Drawing.Size(200, 30);
            this.FlowTextMain.Name = "FlowTextMain";
            this.FlowTextMain.TabIndex = 11;
            // 
            // label_signal_strength
            // 
            this.label_signal_strength.AutoSize = true;
            this.label_signal_strength.Location = new System.Drawing.Point(390, 225);
            this.label_signal_strength.Text = "Signal strength";
            this.label_signal_strength.Name = "label_signal_strength";
            this.label_signal_strength.TabIndex = 12;
            // 
            // SigStrengthBar
            // 
            this.SigStrengthBar.Location = new System.Drawing.Point(500, 222);
            this.SigStrengthBar.Size = new System.Drawing.Size(200, 20);
            this.SigStrengthBar.Name = "SigStrengthBar";
            this.SigStrengthBar.TabIndex = 13;
            // 
            // SignalStrengthValue
            // 
            this.SignalStrengthValue.AutoSize = true;
            this.SignalStrengthValue.Location = new System.Drawing.Point(710, 225);
            this.SignalStrengthValue.Name = "SignalStrengthValue";
            this.SignalStrengthValue.TabIndex = 14;
            // 
            // label_confidence
            // 
            this.label_confidence.AutoSize = true;
            this.label_confidence.Location = new System.Drawing.Point(390, 255);
            this.label_confidence.Text = "Confidence";
            this.label_confidence.Name = "label_confidence";
            this.label_confidence.TabIndex = 15;
            // 
            // ConfidenceBar
            // 
            this.ConfidenceBar.Location = new System.Drawing.Point(500, 252);
            this.ConfidenceBar.Size = new System.Drawing.Size(200, 20);
            this.ConfidenceBar.Name = "ConfidenceBar";
            this.ConfidenceBar.TabIndex = 16;
            // 
            // ConfidenceValue
            // 
            this.ConfidenceValue.AutoSize = true;
            this.ConfidenceValue.Location = new System.Drawing.Point(710, 255);
            this.ConfidenceValue.Name = "ConfidenceValue";
            this.ConfidenceValue.TabIndex = 17;
            // 
            // TraceGraph
            // 
            this.TraceGraph.Location = new System.Drawing.Point(0, 0);
            this.TraceGraph.Size = new System.Drawing.Size(790, 360);
            this.TraceGraph.Name = "TraceGraph";
            this.TraceGraph.TabIndex = 0;
            // 
            // FlowTextAux
            // 
            this.FlowTextAux.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.FlowTextAux.Location = new System.Drawing.Point(10, 372);
            this.FlowTextAux.Size = new System.Drawing.Size(200, 25);
            this.FlowTextAux.Name = "FlowTextAux";
            this.FlowTextAux.TabIndex = 1;
            // 
            // label_site
            // 
            this.label_site.AutoSize = true;
            this.label_site.Location = new System.Drawing.Point(250, 378);
            this.label_site.Text = "Site ID";
            this.label_site.Name = "label_site";
            this.label_site.TabIndex = 2;
            // 
            // SiteText
            // 
            this.SiteText.Location = new System.Drawing.Point(320, 375);
            this.SiteText.Size = new System.Drawing.Size(120, 20);
            this.SiteText.Name = "SiteText";
            this.SiteText.TabIndex = 3;
            // 
            // RecordButton
            // 
            this.RecordButton.BackColor = System.Drawing.Color.LightGray;
            this.RecordButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RecordButton.Location = new System.Drawing.Point(460, 372);
            this.RecordButton.Size = new System.Drawing.Size(90, 28);
            this.RecordButton.Text = "Record";
            this.RecordButton.Name = "RecordButton";
            this.RecordButton.TabIndex = 4;
            this.RecordButton.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // ReplayButton
            // 
            this.ReplayButton.BackColor = System.Drawing.Color.LightGray;
            this.ReplayButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReplayButton.Location = new System.Drawing.Point(560, 372);
            this.ReplayButton.Size = new System.Drawing.Size(90, 28);
            this.ReplayButton.Text = "Replay";
            this.ReplayButton.Name = "ReplayButton";
            this.ReplayButton.TabIndex = 5;
            this.ReplayButton.Click += new System.EventHandler(this.ReplayButton_Click);
            // 
            // label_parameter
            // 
            this.label_parameter.AutoSize = true;
            this.label_parameter.Location = new System.Drawing.Point(10, 15);
            this.label_parameter.Text = "Parameter";
            this.label_parameter.Name = "label_parameter";
            this.label_parameter.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(120, 12);
            this.comboBox1.Size = new System.Drawing.Size(120, 21);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            // 
            // C_button_get
            // 
            this.C_button_get.Enabled = false;
            this.C_button_get.Location = new System.Drawing.Point(260, 10);
            this.C_button_get.Size = new System.Drawing.Size(80, 25);
            this.C_button_get.Text = "Get";
            this.C_button_get.UseVisualStyleBackColor = true;
            this.C_button_get.Name = "C_button_get";
            this.C_button_get.TabIndex = 2;
            this.C_button_get.Click += new System.EventHandler(this.C_button_get_Click);
            // 
            // C_button_set
            // 
            this.C_button_set.Enabled = false;
            this.C_button_set.Location = new System.Drawing.Point(350, 10);
            this.C_button_set.Size = new System.Drawing.Size(80, 25);
            this.C_button_set.Text = "Set";
            this.C_button_set.UseVisualStyleBackColor = true;
            this.C_button_set.Name = "C_button_set";
            this.C_button_set.TabIndex = 3;
            this.C_button_set.Click += new System.EventHandler(this.C_button_set_Click);
            // 
            // C_button_get_values
            // 
            this.C_button_get_values.Location = new System.Drawing.Point(440, 10);
            this.C_button_get_values.Size = new System.Drawing.Size(100, 25);
            this.C_button_get_values.Text = "Get values";
            this.C_button_get_values.UseVisualStyleBackColor = true;
            this.C_button_get_values.Name = "C_button_get_values";
            this.C_button_get_values.TabIndex = 4;
            this.C_button_get_values.Click += new System.EventHandler(this.C_button_get_values_Click);
            // 
            // label_value
            // 
            this.label_value.AutoSize = true;
            this.label_value.Location = new System.Drawing.Point(10, 45);
            this.label_value.Text = "Value";
            this.label_value.Name = "label_value";
            this.label_value.TabIndex = 5;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(120, 42);
            this.textBox4.Size = new System.Drawing.Size(120, 20);
            this.textBox4.Name = "textBox4";
            this.textBox4.TabIndex = 6;
            // 
            // label_units
            // 
            this.label_units.AutoSize = true;
            this.label_units.Location = new System.Drawing.Point(10, 75);
            this.label_units.Text = "Units";
            this.label_units.Name = "label_units";
            this.label_units.TabIndex = 7;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(120, 72);
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(120, 20);
            this.textBox5.Name = "textBox5";
            this.textBox5.TabIndex = 8;
            // 
            // label_description
            // 
            this.label_description.AutoSize = true;
            this.label_description.Location = new System.Drawing.Point(10, 105);
            this.label_description.Text = "Description";
            this.label_description.Name = "label_description";
            this.label_description.TabIndex = 9;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(120, 102);
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(420, 20);
            this.textBox6.Name = "textBox6";
            this.textBox6.TabIndex = 10;
            // 
            // checkBoxwrite_protect
            // 
            this.checkBoxwrite_protect.AutoCheck = false;
            this.checkBoxwrite_protect.AutoSize = true;
            this.checkBoxwrite_protect.Location = new System.Drawing.Point(10, 140);
            this.checkBoxwrite_protect.Text = "Write protect";
            this.checkBoxwrite_protect.Name = "checkBoxwrite_protect";
            this.checkBoxwrite_protect.TabIndex = 11;
            // 
            // checkBoxLogged_on
            // 
            this.checkBoxLogged_on.AutoCheck = false;
            this.checkBoxLogged_on.AutoSize = true;
            this.checkBoxLogged_on.Location = new System.Drawing.Point(160, 140);
            this.checkBoxLogged_on.Text = "Logged on";
            this.checkBoxLogged_on.Name = "checkBoxLogged_on";
            this.checkBoxLogged_on.TabIndex = 12;
            // 
            // label_logon_level
            // 
            this.label_logon_level.AutoSize = true;
            this.label_logon_level.Location = new System.Drawing.Point(300, 142);
            this.label_logon_level.Text = "Logon level";
            this.label_logon_level.Name = "label_logon_level";
            this.label_logon_level.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(400, 142);
            this.label1.Text = "0";
            this.label1.Name = "label1";
            this.label1.TabIndex = 14;
            // 
            // label_loop_current
            // 
            this.label_loop_current.AutoSize = true;
            this.label_loop_current.Location = new System.Drawing.Point(10, 15);
            this.label_loop_current.Text = "Loop current";
            this.label_loop_current.Name = "label_loop_current";
            this.label_loop_current.TabIndex = 0;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(150, 12);
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(100, 20);
            this.textBox3.Name = "textBox3";
            this.textBox3.TabIndex = 1;
            // 
            // label_fixed_current
            // 
            this.label_fixed_current.AutoSize = true;
            this.label_fixed_current.Location = new System.Drawing.Point(10, 45);
            this.label_fixed_current.Text = "Fixed current (mA)";
            this.label_fixed_current.Name = "label_fixed_current";
            this.label_fixed_current.TabIndex = 2;
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(150, 42);
            this.textBox7.Size = new System.Drawing.Size(100, 20);
            this.textBox7.Text = "12.00";
            this.textBox7.Name = "textBox7";
            this.textBox7.TabIndex = 3;
            // 
            // C_button_send
            // 
            this.C_button_send.Enabled = false;
            this.C_button_send.Location = new System.Drawing.Point(260, 40);
            this.C_button_send.Size = new System.Drawing.Size(130, 25);
            this.C_button_send.Text = "Set fixed current";
            this.C_button_send.UseVisualStyleBackColor = true;
            this.C_button_send.Name = "C_button_send";
            this.C_button_send.TabIndex = 4;
            this.C_button_send.Click += new System.EventHandler(this.C_button_send_Click);
            // 
            // ResumemA_button
            // 
            this.ResumemA_button.Enabled = false;
            this.ResumemA_button.Location = new System.Drawing.Point(400, 40);
            this.ResumemA_button.Size = new System.Drawing.Size(100, 25);
            this.ResumemA_button.Text = "Resume";
            this.ResumemA_button.UseVisualStyleBackColor = true;
            this.ResumemA_button.Name = "ResumemA_button";
            this.ResumemA_button.TabIndex = 5;
            this.ResumemA_button.Click += new System.EventHandler(this.ResumemA_button_Click);
            // 
            // label_trim_4
            // 
            this.label_trim_4.AutoSize = true;
            this.label_trim_4.Location = new System.Drawing.Point(10, 75);
            this.label_trim_4.Text = "4 mA trim value";
            this.label_trim_4.Name = "label_trim_4";
            this.label_trim_4.TabIndex = 6;
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(150, 72);
            this.textBox8.Size = new System.Drawing.Size(100, 20);
            this.textBox8.Text = "4.00";
            this.textBox8.Name = "textBox8";
            this.textBox8.TabIndex = 7;
            // 
            // C_button_set_4_ma
            // 
            this.C_button_set_4_ma.Enabled = false;
            this.C_button_set_4_ma.Location = new System.Drawing.Point(260, 70);
            this.C_button_set_4_ma.Size = new System.Drawing.Size(130, 25);
            this.C_button_set_4_ma.Text = "Trim 4 mA";
            this.C_button_set_4_ma.UseVisualStyleBackColor = true;
            this.C_button_set_4_ma.Name = "C_button_set_4_ma";
            this.C_button_set_4_ma.TabIndex = 8;
            this.C_button_set_4_ma.Click += new System.EventHandler(this.C_button_set_4_ma_Click);
            // 
            // label_trim_20
            // 
            this.label_trim_20.AutoSize = true;
            this.label_trim_20.Location = new System.Drawing.Point(10, 105);
            this.label_trim_20.Text = "20 mA trim value";
            this.label_trim_20.Name = "label_trim_20";
            this.label_trim_20.TabIndex = 9;
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(150, 102);
            this.textBox9.Size = new System.Drawing.Size(100, 20);
            this.textBox9.Text = "20.00";
            this.textBox9.Name = "textBox9";
            this.textBox9.TabIndex = 10;
            // 
            // C_button_set_20_ma
            // 
            this.C_button_set_20_ma.Enabled = false;
            this.C_button_set_20_ma.Location = new System.Drawing.Point(260, 100);
            this.C_button_set_20_ma.Size = new System.Drawing.Size(130, 25);
            this.C_button_set_20_ma.Text = "Trim 20 mA";
            this.C_button_set_20_ma.UseVisualStyleBackColor = true;
            this.C_button_set_20_ma.Name = "C_button_set_20_ma";
            this.C_button_set_20_ma.TabIndex = 11;
            this.C_button_set_20_ma.Click += new System.EventHandler(this.C_button_set_20_ma_Click);
            // 
            // label_address
            // 
            this.label_address.AutoSize = true;
            this.label_address.Location = new System.Drawing.Point(10, 15);
            this.label_address.Text = "Address";
            this.label_address.Name = "label_address";
            this.label_address.TabIndex = 0;
            // 
            // ParamAddressBox
            // 
            this.ParamAddressBox.Location = new System.Drawing.Point(120, 12);
            this.ParamAddressBox.Size = new System.Drawing.Size(100, 20);
            this.ParamAddressBox.Name = "ParamAddressBox";
            this.ParamAddressBox.TabIndex = 1;
            // 
            // label_manual_value
            // 
            this.label_manual_value.AutoSize = true;
            this.label_manual_value.Location = new System.Drawing.Point(10, 45);
            this.label_manual_value.Text = "Value";
            this.label_manual_value.Name = "label_manual_value";
            this.label_manual_value.TabIndex = 2;
            // 
            // ParamValueBox
            // 
            this.ParamValueBox.Location = new System.Drawing.Point(120, 42);
            this.ParamValueBox.Size = new System.Drawing.Size(100, 20);
            this.ParamValueBox.Name = "ParamValueBox";
            this.ParamValueBox.TabIndex = 3;
            // 
            // ManualGetButton
            // 
            this.ManualGetButton.Enabled = false;
            this.ManualGetButton.Location = new System.Drawing.Point(240, 10);
            this.ManualGetButton.Size = new System.Drawing.Size(80, 25);
            this.ManualGetButton.Text = "Get";
            this.ManualGetButton.UseVisualStyleBackColor = true;
            this.ManualGetButton.Name = "ManualGetButton";
            this.ManualGetButton.TabIndex = 4;
            this.ManualGetButton.Click += new System.EventHandler(this.ManualGetButton_Click);
            // 
            // ManualSetButton
            // 
            this.ManualSetButton.Enabled = false;
            this.ManualSetButton.Location = new System.Drawing.Point(330, 10);
            this.ManualSetButton.Size = new System.Drawing.Size(80, 25);
            this.ManualSetButton.Text = "Set";
            this.ManualSetButton.UseVisualStyleBackColor = true;
            this.ManualSetButton.Name = "ManualSetButton";
            this.ManualSetButton.TabIndex = 5;
            this.ManualSetButton.Click += new System.EventHandler(this.ManualSetButton_Click);
            // 
            // DefaultButton
            // 
            this.DefaultButton.Enabled = false;
            this.DefaultButton.Location = new System.Drawing.Point(420, 10);
            this.DefaultButton.Size = new System.Drawing.Size(80, 25);
            this.DefaultButton.Text = "Default";
            this.DefaultButton.UseVisualStyleBackColor = true;
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.TabIndex = 6;
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // ManualParamBox
            // 
            this.ManualParamBox.Location = new System.Drawing.Point(10, 80);
            this.ManualParamBox.Multiline = true;
            this.ManualParamBox.ReadOnly = true;
            this.ManualParamBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ManualParamBox.Size = new System.Drawing.Size(770, 320);
            this.ManualParamBox.Name = "ManualParamBox";
            this.ManualParamBox.TabIndex = 7;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 478);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(800, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ReplayTimer
            // 
            this.ReplayTimer.Interval = 200;
            this.ReplayTimer.Tick += new System.EventHandler(this.ReplayTimer_Tick);
            // 
            // C_Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "C_Form1";
            this.Load += new System.EventHandler(this.C_Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.C_tabPage_connection.ResumeLayout(false);
            this.C_tabPage_connection.PerformLayout();
            this.C_tabPage_trace.ResumeLayout(false);
            this.C_tabPage_trace.PerformLayout();
            this.C_tabPage_parameters.ResumeLayout(false);
            this.C_tabPage_parameters.PerformLayout();
            this.C_tabPage_loop_current.ResumeLayout(false);
            this.C_tabPage_loop_current.PerformLayout();
            this.C_tabPage_manual.ResumeLayout(false);
            this.C_tabPage_manual.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem C_englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem C_germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setServiceModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRunModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runBootloaderControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage C_tabPage_connection;
        private System.Windows.Forms.TabPage C_tabPage_trace;
        private System.Windows.Forms.TabPage C_tabPage_parameters;
        private System.Windows.Forms.TabPage C_tabPage_loop_current;
        private System.Windows.Forms.TabPage C_tabPage_manual;
        private System.Windows.Forms.Label label_start_address;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button C_button1_search;
        private System.Windows.Forms.Button button_connected;
        private System.Windows.Forms.Label label_poll_address;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button C_button_set_poll_address;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label_access_level;
        private System.Windows.Forms.ComboBox AccessLevelCombo;
        private System.Windows.Forms.Label label_flow;
        private System.Windows.Forms.Label FlowTextMain;
        private System.Windows.Forms.Label label_signal_strength;
        private System.Windows.Forms.ProgressBar SigStrengthBar;
        private System.Windows.Forms.Label SignalStrengthValue;
        private System.Windows.Forms.Label label_confidence;
        private System.Windows.Forms.ProgressBar ConfidenceBar;
        private System.Windows.Forms.Label ConfidenceValue;
        private ZedGraph.ZedGraphControl TraceGraph;
        private System.Windows.Forms.Label FlowTextAux;
        private System.Windows.Forms.Label label_site;
        private System.Windows.Forms.TextBox SiteText;
        private System.Windows.Forms.Button RecordButton;
        private System.Windows.Forms.Button ReplayButton;
        private System.Windows.Forms.Label label_parameter;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button C_button_get;
        private System.Windows.Forms.Button C_button_set;
        private System.Windows.Forms.Button C_button_get_values;
        private System.Windows.Forms.Label label_value;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label_units;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label_description;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.CheckBox checkBoxwrite_protect;
        private System.Windows.Forms.CheckBox checkBoxLogged_on;
        private System.Windows.Forms.Label label_logon_level;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_loop_current;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label_fixed_current;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Button C_button_send;
        private System.Windows.Forms.Button ResumemA_button;
        private System.Windows.Forms.Label label_trim_4;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Button C_button_set_4_ma;
        private System.Windows.Forms.Label label_trim_20;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Button C_button_set_20_ma;
        private System.Windows.Forms.Label label_address;
        private System.Windows.Forms.TextBox ParamAddressBox;
        private System.Windows.Forms.Label label_manual_value;
        private System.Windows.Forms.TextBox ParamValueBox;
        private System.Windows.Forms.Button ManualGetButton;
        private System.Windows.Forms.Button ManualSetButton;
        private System.Windows.Forms.Button DefaultButton;
        private System.Windows.Forms.TextBox ManualParamBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer ReplayTimer;
        private System.ComponentModel.BackgroundWorker SpeedoWorker;
        private System.Windows.Forms.OpenFileDialog OpenFD;
        private System.Diagnostics.Process HartReprogrammer;
        private System.Diagnostics.Process PCBootloader;
    }
}
