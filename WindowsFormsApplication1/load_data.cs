/*
 * Loads saved settings into Globals when the class is constructed. It prefers the settings file in
 * the user's application-data folder, then the copy beside the executable. Each text value is
 * assigned by the name of the element that encloses it. If neither file exists, the port name,
 * carrier delay and hex path are reset to defaults instead.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    class load_data
    {
        /// <summary>
        /// All work happens in the constructor, so creating an instance is the load.
        /// </summary>
        public load_data()
        {
            // Holds the name of the most recent start element; each text node is matched against
            // it. Whitespace between elements is a separate node type and is ignored.
            string reading_tag = "";

            ///////////////////////////////////////////////////////////////////////////
            //Proceed first in the Appdata area
            //////////////////////////////////////////////////////////////////////////
            string DataPath = "";

            DataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DataPath = DataPath + @"\Zentrix\HartPC\Zentrix Re-programmer.xml";
           
            
           

            // settings_path is set even when neither file exists, and then points at the
            // executable's folder.
            if (!File.Exists(DataPath))
            {
                Globals.settings_path =
                Path.GetDirectoryName(Application.ExecutablePath) + @"\Zentrix Re-programmer.xml";
            }
            else
            {
                Globals.settings_path = DataPath;
            }

            if (File.Exists(Globals.settings_path))
            {
                using (XmlReader Input = XmlReader.Create(Globals.settings_path))
                {
                    while (Input.Read())
                    {
                        switch (Input.NodeType)
                        {
                            case XmlNodeType.Element:
                                reading_tag = Input.Name;
                                break;
                            case XmlNodeType.Text:
                                switch (reading_tag)
                                {
                                    // An empty Port element produces no text node, so the previous
                                    // port name is kept. PortName can only change while the port
                                    // is closed.
                                    case "Port": Globals.comPort.PortName = Input.Value; break;
                                    case "Hex_File_name": Globals.hex_file_name = Input.Value; break;
                                    case "Hex_File_path": Globals.hex_file_name_path = Input.Value; break;
                                    case "Hex_File_name_full_path": Globals.hex_file_name_full_path = (Input.Value); break;
                                    // int.Parse and bool.Parse throw on malformed text, and nothing
                                    // here catches it, so the exception reaches the caller after
                                    // the file is closed. Values read before it stay set.
                                    case "Carrier_on_delay": Globals.carrier_on_delay = int.Parse(Input.Value); break;
                                    case "View_log": Globals.view_log = bool.Parse(Input.Value); break;
                                    case "Start_delay": Globals.start_delay  = int.Parse(Input.Value); break;
                                    // Empty tag name: nothing to assign.
                                    case "":
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                break;
                        }
                    }
                    Input.Close();
                }
            }
            else
            {
                // Defaults used only when no settings file was found.
                Globals.comPort.PortName = "COM1";
                Globals.carrier_on_delay = 50;
                // This default joins common_path and the file name directly, without the "dBi Hex"
                // subfolder used by the field initialiser.
                Globals.hex_file_name_full_path = Globals.common_path + Globals.hex_file_name;
            }
        }
    }
}
