/*
 * Program-wide settings kept as static fields that the forms, load_data and save_data read and
 * overwrite. Static fields are initialised in declaration order, so common_path and hex_file_name
 * must stay above the fields built from them.
 */
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;
namespace WindowsFormsApplication1
{
    partial class Globals
    {
        public Globals()
        {

        }

        /// <summary>
        /// One shared port, created closed: 1200 baud, odd parity, 8 data bits, one stop bit.
        /// Form_Comport renames it and load_data sets its name from the settings file.
        /// </summary>
        static public SerialPort comPort = new SerialPort("Com1", 1200, Parity.Odd, 8, StopBits.One);
        /// <summary>
        /// Ends in a backslash, so file and folder names can be appended directly.
        /// </summary>
        static public string  common_path = Path.GetDirectoryName(Application.ExecutablePath) + @"\";
        static public string hex_file_name = "17.04.2013.dBi_Hart_Firmware_0.0.6.hex";
        static public string hex_file_name_path = common_path;
        static public string hex_file_name_full_path = common_path + @"dBi Hex\" + hex_file_name;
        /// <summary>
        /// Holds only a file name until load_data or save_data replaces it with a full path.
        /// </summary>
        static public string settings_path = "Zentrix Re-programmer.xml";
        static public int carrier_on_delay = 50;
        static public bool view_log = false;
        static public bool debug = false;


        static public int Device_id_lng = 0;
        static public string load_parameter_file_name = "";
        static public int firmware_version = 0;
        static public string load_trace_file_path = "";
        static public string load_trace_file_name = "";
        static public string Record_playback_path = "";
        static public string Record_playback_file_name = "";
        static public string Ref_file_name = "";
        static public int start_delay = 1;


    }
}
