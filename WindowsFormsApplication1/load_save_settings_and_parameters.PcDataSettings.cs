/*
 * Loads the PC settings XML into Globals fields. It reads the file in the per-user application
 * data folder, and falls back to the file beside the executable when that copy is missing or the
 * caller asks for it. The reader keeps the name of the latest element and assigns each following
 * text node by that name, so values are matched by tag alone, whatever their nesting. It returns
 * "File not found" only when neither file exists; otherwise it returns an empty string, even after
 * an error has been shown.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Windows.Forms;
namespace WindowsFormsApplication1
{
    partial class load_save_settings_and_parameters
    {
        public string load_pc_data_settings(bool get_install_ini_file = false)
        {
            /*
             * get_install_ini_file  = true   use the dbi pc ini file in the intallation directory. if false file is loaded from app data
             */

            string reading_tag = "";
            string[] parts = new string[4];
            string settings_path = "";
            // Declared outside the try so that finally can close the reader when parsing throws
            // partway through.
            XmlReader Input = null;
            try
            {
                //Proceed first in the Appdata area

                app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // app_data_path is not a local, so the path finally chosen stays visible to the
                // rest of the class after this returns.
                app_data_path = app_data_path + @"\Zentrix\HartPC\dBi PC.xml";



                // For example, with no file under application data, or with a forced install read,
                // the path becomes "dBi PC.xml" in the executable's folder, and that path is
                // checked again below.
                if (!File.Exists(app_data_path) || get_install_ini_file == true)
                {
                    string path = Path.GetDirectoryName(Application.ExecutablePath);
                    app_data_path = path + "\\dBi PC.xml";
                }

                if (File.Exists(app_data_path))
                {
                    Input = XmlReader.Create(app_data_path);
                    while (Input.Read())
                    {
                        switch (Input.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Nothing resets the name at an end tag, so a later text node is
                                // matched against the last element opened.
                                reading_tag = Input.Name;
                                break;
                            case XmlNodeType.Text:
                                // Tags not listed here match no case and are ignored.
                                switch (reading_tag)
                                {
                                    case "Ini_file_version": Globals.ini_file_version = Input.Value; break;
                                    case "Port": Globals.port_name = Input.Value; break;
                                    case "Device_Type":
                                        // Splits on spaces and drops empty entries, so "0A  1F"
                                        // gives the hex bytes 0x0A and 0x1F. Fewer than two parts
                                        // throws, and the catch below reports it.
                                        parts = Input.Value.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                        Globals.Device_type[0] = Convert.ToByte(parts[0], 16);
                                        Globals.Device_type[1] = Convert.ToByte(parts[1], 16); break;
                                    case "Device_ID":
                                        // Works the same way as Device_Type, but three hex bytes
                                        // are needed.
                                        parts = Input.Value.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                        Globals.Device_id[0] = Convert.ToByte(parts[0], 16);
                                        Globals.Device_id[1] = Convert.ToByte(parts[1], 16);
                                        Globals.Device_id[2] = Convert.ToByte(parts[2], 16); break;
                                    // These bytes and the poll address are read as decimal, unlike
                                    // the hex device fields. A value above 255 throws an
                                    // OverflowException.
                                    case "Manufacterers_ID0": Globals.Manufacturers_ID[0] = Convert.ToByte(Input.Value); break;
                                    case "Manufacterers_ID1": Globals.Manufacturers_ID[1] = Convert.ToByte(Input.Value); break;
                                    case "Poll_address": Globals.Device_polling_address = Convert.ToByte(Input.Value); break;
                                    case "Distributor": Globals.distributor = Input.Value; break;
                                    // Text that is not numeric throws here and in the parses
                                    // below, which ends the read, so every tag after it keeps its
                                    // earlier Globals value.
                                    case "Date_format": Globals.date_format = Convert.ToInt16(Input.Value); break;
                                    case "Load_Save_parameter_file_path": Globals.load_parameter_file_path = Input.Value; break;
                                    case "Load_Save_parameter_file_name": Globals.load_parameter_file_name = Input.Value; break;
                                    case "Language": Globals.language = Input.Value; break;
                                    case "Load_Save_trace_file_path": Globals.load_trace_file_path = Input.Value; break;
                                    case "Load_Save_trace_file_name": Globals.load_trace_file_name = Input.Value; break;
                                    case "Record_trace_path": Globals.Record_playback_path = Input.Value; break;
                                    case "Record_trace_file_name": Globals.Record_playback_file_name = Input.Value; break;
                                    case "Ref_trace_file_name": Globals.Ref_file_name = Input.Value; break;
                                    case "Form_icon":Globals.Form_icon_name = Input.Value;break;
                                    case "Taskbar_icon":Globals.Taskbar_icon_name = Input.Value;break;
                                    case "Logon_icon":Globals.Logon_icon_name = Input.Value; break;
                                    case "Logon_company_name": Globals.Logon_company_name = Input.Value; break;
                                    case "Product_name":Globals.Product_name = Input.Value;break;
                                    case "Logon_version_text": Globals.Logon_version_text = Input.Value; break;
                                    case "Logon_passcode_text": Globals.Logon_passcode_text = Input.Value; break;
                                    case "Logon_warning_text": Globals.Logon_warning_text = Input.Value; break;
                                    case "Logon_picture_file_name": Globals.Logon_picture_file_name = Input.Value;break;
                                    case "Start_delay": Globals.start_delay = int.Parse(Input.Value); break;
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
                else
                {
                    settings_path = "File not found";
                }
            }
            catch (Exception err)
            {
                // Fields assigned before the error keep their new values, and the method still
                // returns an empty string.
                MessageBox.Show("load_data_settings Error:: " + err.Message);
            }
            finally
            {
                // Also runs after a normal read, and it closes the reader when an exception
                // skipped the Close call above.
                if (Input != null) Input.Close();
            }
            return settings_path;
        }


       
    }
}
