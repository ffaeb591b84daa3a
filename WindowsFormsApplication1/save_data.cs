/*
 * Writes the port name, hex file names and paths, carrier delay and log flag from Globals to the
 * per-user settings file that load_data reads. Before writing, it creates the vendor and product
 * folders under application data if they are missing. All work runs in the constructor, and any
 * error is shown in a message box.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    class save_data
    {
        /// <summary>
        /// Creating an instance performs the save.
        /// </summary>
        public save_data()
        {
            try
            {
                string DataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string FileName = @"\Zentrix Re-programmer.xml";



                // Folders are created one level at a time: vendor first, then the application
                // folder inside it.
                string CommonPath = DataPath + @"\Zentrix";

                //Check there is a Common path and create it if not
                DirectoryInfo di_common = new DirectoryInfo(CommonPath);
                if (!di_common.Exists)
                {
                    di_common.Create();
                }

                //Now the applcation path
                string AppPath = CommonPath + @"\HartPC";
                DirectoryInfo di = new DirectoryInfo(AppPath);
                if (!di.Exists)
                {
                    di.Create();
                }
                // Set before writing, so settings_path points at this file even if the write then
                // fails.
                Globals.settings_path = AppPath + FileName;

                // A null encoding makes XmlTextWriter write UTF-8. Any existing file is
                // overwritten.
                XmlTextWriter Output = new XmlTextWriter(Globals.settings_path, null);
                Output.Formatting = Formatting.Indented;

                Output.WriteStartElement("Settings");

                Output.WriteElementString("Port", Globals.comPort.PortName);
                Output.WriteElementString("Hex_File_name", Globals.hex_file_name);
                Output.WriteElementString("Hex_File_path", Globals.hex_file_name_path);
                Output.WriteElementString("Hex_File_name_full_path", Globals.hex_file_name_full_path);
                // ToString produces text the loader parses back: an int for int.Parse, and "True"
                // or "False" for bool.Parse.
                Output.WriteElementString("Carrier_on_delay", Globals.carrier_on_delay.ToString());
                Output.WriteElementString("View_log", Globals.view_log.ToString());

                Output.WriteEndElement();
                // Close flushes the root end element to disk.
                Output.Close();

            }
            catch (Exception err)
            {
                // Errors are shown but not rethrown, so the caller cannot tell whether the save
                // succeeded.
                MessageBox.Show("Save data Error:" + err.Message);
            }
        }
    }
}
