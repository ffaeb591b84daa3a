/*
 * Shows a passcode dialog that sets the shared logon state in Globals. Log On turns a numeric
 * entry into a passcode and access level, and Log Off clears the logon flag. The check box starts
 * from Globals.s_cmd_122_write_protect_status and writes its changes to Globals.write_protect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    // Optional logon before accessing instrument even write protected
    public class Login : Form
    {
        private TextBox textBox1;
        private Button button1;
        private CheckBox checkBox1;
        private Button button2;
        private System.ComponentModel.IContainer components = null;

        public Login(Icon myicon)
        {
            InitializeComponent();
            this.Icon = myicon;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string password = textBox1.Text;
            int temp;
            // Text that is not an integer skips this block, so passcode and logon_level keep their
            // old values, but logon is still set to 1 below.
            if (int.TryParse(password, out temp))
            {
                Globals.passcode = temp;

                // Three fixed codes give levels 3, 2 and 1, and any other integer gives level 0.
                if (temp == 1905)
                    Globals.logon_level = 3;
                else if (temp == 774232)
                    Globals.logon_level = 2;
                else if (temp == 552621)
                    Globals.logon_level = 1;
                else
                    Globals.logon_level = 0;
            }


            Globals.logon = 1;
            this.Close();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // The change handler is already wired, so write_protect is copied here only when the
            // status is true, since the box starts unchecked.
            checkBox1.Checked = Globals.s_cmd_122_write_protect_status;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Globals.write_protect = checkBox1.Checked;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Globals.logon = 0;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.checkBox1 = new CheckBox();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(27, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(98, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "1997";
            // 
            // button1
            // 
            this.button1.Location = new Point(167, 28);
            this.button1.Name = "button1";
            this.button1.Size = new Size(66, 21);
            this.button1.TabIndex = 1;
            this.button1.Text = "Log On";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(27, 67);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(87, 17);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Write protect";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new Point(167, 63);
            this.button2.Name = "button2";
            this.button2.Size = new Size(66, 21);
            this.button2.TabIndex = 3;
            this.button2.Text = "Log Off";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(247, 106);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "Login";
            this.Text = "Login";
            this.Load += new EventHandler(this.Login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
