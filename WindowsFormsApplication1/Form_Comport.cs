/*
 * Lets the user pick which serial port the SerialPort object passed in should use. On load and on
 * Refresh the combo box is refilled from the system's port names with the current port
 * preselected, and each selection change records the chosen name in new_port_Name. Select closes
 * the port, renames it to new_port_Name, opens it as a test and closes it again, then updates the
 * status strip. If that raises ArgumentOutOfRangeException it retries once with a changed baud
 * rate, and any other failure is reported in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data;
using System.Drawing;

namespace WindowsFormsApplication1
{
    public partial class Form_Comport : Form
    {
        /// <summary>
        /// SerialPort is a reference type, so a PortName or BaudRate change made here changes the
        /// caller's object.
        /// </summary>
        SerialPort local_port;
        /// <summary>
        /// Public, so code outside the form can read the last chosen name. It stays "" until a
        /// non-empty item has been selected.
        /// </summary>
        public string new_port_Name = "";
        /// <summary>
        /// The icon is assigned after InitializeComponent, so it replaces the icon that
        /// InitializeComponent loads from resources.
        /// </summary>
        public Form_Comport(SerialPort comport, DataSet parameter_dataset, Icon icon)
        {
            this.local_port = comport;
            InitializeComponent();
            this.Icon = icon;
        }

        private void Comport_Load(object sender, EventArgs e)
        {
            
            // Shows the port's current name, data bits and parity. The baud field is the fixed
            // text 1200, not read from BaudRate.
            toolStripStatusLabel1.Text = local_port.PortName + " 1200 " + local_port.DataBits.ToString() + " " + local_port.Parity.ToString();
            list_available_ports(1);
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Closing the dialog undoes nothing: a port rename done by Select stays on the shared
            // SerialPort.
            this.Close();
        }

        /// <summary>
        /// Rebuilds the list and moves the selection to the entry equal to local_port.PortName,
        /// compared exactly and case-sensitively. Example: with ports COM1, COM3 and COM4 and
        /// current port COM3, pos becomes 1 and COM3 is selected.
        /// </summary>
        private void list_available_ports(int h)
        {
            int index = 0;
            int pos = 0;
            try
            {
                // When no ports are found the combo box stays empty, nothing is selected and
                // new_port_Name keeps its old value.
                string[] portnames = SerialPort.GetPortNames();
                // Clearing first keeps repeated Refresh clicks from adding the same names again.
                comboBox1.Items.Clear();
                for (int i = 0; i < portnames.Length; i++)
                {
                    string item = portnames[i];
                    // If a name were listed twice, the later index would win.
                    if(item == local_port.PortName)
                    {
                        pos=i;

                    }
                    comboBox1.Items.Add(item);
                }
                if (portnames.Length != 0)
                {
                    comboBox1.SelectedItem = index;
                    // Setting SelectedIndex raises comboBox1_SelectedIndexChanged, which fills
                    // new_port_Name. If the current port is not listed, pos stays 0 and the first
                    // port is chosen.
                    comboBox1.SelectedIndex = pos;
                }
            }
            catch (Exception err)
            {
                label1.Text = err.Message;
            }
        }

        /// <summary>
        /// Closing comes before the rename because SerialPort does not allow PortName to change
        /// while the port is open. An empty new_port_Name makes the PortName setter throw, and the
        /// general catch reports it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                local_port.Close();
                local_port.PortName = new_port_Name;
                // Open throws if the named port is missing or in use, and the catches below handle
                // it.
                local_port.Open();
                if (local_port.IsOpen)
                {
                    // Closing right after the test means a successful Select leaves the port
                    // renamed but not open.
                    local_port.Close();
                    toolStripStatusLabel1.Text = local_port.PortName + " 1200 " + local_port.DataBits.ToString() + " " + local_port.Parity.ToString();
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // The second attempt also changes BaudRate on the shared port. That change stays
                // even if this Open fails.
                try
                {
                    local_port.Close();
                    local_port.PortName = new_port_Name;
                    local_port.BaudRate = 64;
                    local_port.Open();
                    if (local_port.IsOpen)
                    {
                        local_port.Close();
                        toolStripStatusLabel1.Text = local_port.PortName + " 1200 " + local_port.DataBits.ToString() + " " + local_port.Parity.ToString();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not open port");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Could not open port");
            }
        }

        /// <summary>
        /// Only a non-empty item text overwrites new_port_Name, so the last good choice is kept.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string link = string.Empty;
            link = comboBox1.SelectedItem.ToString();
            if (link != "")
            {
                new_port_Name = link;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Runs the same listing as form load, so the current port is selected again after the
            // refresh.
            list_available_ports(1);
        }

 
    }
}
