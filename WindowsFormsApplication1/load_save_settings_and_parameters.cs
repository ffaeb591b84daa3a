/*
 * Owns the program's DataSet and fills it from XML files in the executable's folder: instrument
 * parameter definitions go into Parameters, Floats and Integers tables, and interface text into a
 * language table. It also saves and loads a per-user settings file under application data, falling
 * back to a copy beside the executable, and maps its flat elements onto Globals fields. Every
 * reader walks the XML with XmlReader, remembers the last element name and assigns each text node
 * by that name. A row is added when an Index or offset element is seen, and the fields after it
 * fill that newest row. Tables are added by name, so each table loader can run only once per
 * DataSet.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using System.IO;
using System.Globalization;
using ZedGraph;


// Declare the namespace for this Windows Forms application
namespace WindowsFormsApplication1
{
    partial class load_save_settings_and_parameters
    {

        /// <summary>
        /// The DataSet every loader adds tables to. load_parameter_file may replace it with the
        /// caller's DataSet, and the language table goes into whichever DataSet is held here when
        /// load_language_file runs.
        /// </summary>
        private DataSet local_ds = new DataSet();

        /// <summary>
        /// Each method sets this itself before use, so no value carries over between calls.
        /// </summary>
        private string app_data_path = "";

        // Property for accessing the main (instrument) dataset
        // getter and setter

        public DataSet _parameter_dataset
        {
            // Returns the same DataSet object the loaders fill.
            get
            {
                return (local_ds);
            }
            // Replaces the DataSet that later loader calls add their tables to.
            set
            {
                local_ds = value;
            }
        }
        
        /// <summary>
        /// Uses the same per-user path that load_data_settings reads. If the file is absent,
        /// nothing happens.
        /// </summary>
        public void delete_user_ini_inifile()
        {
            
            app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Norvale\\HartLite\\MFilite.xml";
            if (File.Exists(app_data_path))
            {
                File.Delete(app_data_path);//removes the user's ini file so the software loads its ini file from the install folder.
            }

        }

        // Saves the data settings in XML format

        public void save_data_settings()
        {

            // Any failure, from folder creation to writing, is shown in a message box and not
            // rethrown.
            try
            {
                const string file_format = @"\MFilite.xml";
                string local_app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string vendorFoldername = @"\Norvale";
                string hartFoldername = @"\HartLite";

                // Save the data settings to the file. This means that the next time the program starts the settings will be read in as default values.
                app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The vendor folder is created first, then the product folder inside it.
                local_app_data_path += vendorFoldername;

                DirectoryInfo vendorFolder = new DirectoryInfo(local_app_data_path);
                if (!vendorFolder.Exists)
                {
                    vendorFolder.Create();//create vendor DIRECTORY
                }
                local_app_data_path += hartFoldername;

                DirectoryInfo hartFolder = new DirectoryInfo(local_app_data_path);
                if (!hartFolder.Exists)
                {
                    hartFolder.Create();//create hart DIRECTORY
                }
                Encoding myencoding = Encoding.GetEncoding("UTF-8");
                // Creates the file, or overwrites it if it already exists.
                XmlTextWriter textWriter = new XmlTextWriter(local_app_data_path + file_format, myencoding);

                // Formatting and indenting allows us to read the XML file using NotePad.
                textWriter.Formatting = Formatting.Indented;

                // Write the root element
                textWriter.WriteStartElement("Settings");
                // This am sure is not needed but should ensure the file is readable.
                textWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                // Each element name is matched literally in load_data_settings, so renaming one on
                // either side loses that value on the next load.
                textWriter.WriteElementString("Ini_file_version", Globals.ini_file_version);
                textWriter.WriteElementString("Port", Globals.port_name);
                // BitConverter gives hex bytes joined by dashes, which become spaces here. For
                // example, bytes 0x1A and 0x02 give "1A-02", then "1A 02". load_data_settings
                // splits on spaces and parses each part in base 16.
                textWriter.WriteElementString("Device_Type", BitConverter.ToString(Globals.Device_type).Replace("-", " "));
                textWriter.WriteElementString("Device_ID", BitConverter.ToString(Globals.Device_id).Replace("-", " "));
                // Written in decimal; the loader reads these back with Convert.ToByte in base 10,
                // so they must stay within 0 to 255.
                textWriter.WriteElementString("Manufacterers_ID0", Globals.Manufacturers_ID[0].ToString());
                textWriter.WriteElementString("Manufacterers_ID1", Globals.Manufacturers_ID[1].ToString());
                textWriter.WriteElementString("Poll_address", Globals.Device_polling_address.ToString());
                textWriter.WriteElementString("Distributor", Globals.distributor.ToString());
                // Read back with Convert.ToInt16, so the value must fit in a 16-bit signed
                // integer.
                textWriter.WriteElementString("Date_format", Globals.date_format.ToString());
                textWriter.WriteElementString("Language", Globals.language);
                textWriter.WriteElementString("Form_icon", Globals.Form_icon_name);
                textWriter.WriteElementString("Taskbar_icon", Globals.Taskbar_icon_name);
                textWriter.WriteElementString("Logon_icon", Globals.Logon_icon_name);
                textWriter.WriteElementString("Logon_company_name", Globals.Logon_company_name);
                textWriter.WriteElementString("Product_name", Globals.Product_name);
                textWriter.WriteElementString("Logon_version_text", Globals.Logon_version_text);
                textWriter.WriteElementString("Logon_passcode_text", Globals.Logon_passcode_text);
                textWriter.WriteElementString("Logon_warning_text", Globals.Logon_warning_text);
                textWriter.WriteElementString("Logon_picture_file_name", Globals.Logon_picture_file_name);
                textWriter.WriteElementString("Logon_cancel_button_text", Globals.Logon_cancel_button_text);
                textWriter.WriteElementString("Logon_OK_button_text", Globals.Logon_OK_button_text);


                // Close root element
                textWriter.WriteEndElement();

                // Closing flushes the writer; until then the end of the file may not be on disk.
                textWriter.Close();
            }
            catch (Exception oops)
            {
                MessageBox.Show("Error saving file" + oops.Message);
            }

        }


        // Reads the XML data settings stored in the settings file.

        public string load_data_settings(bool get_install_ini_file = false)
        {
            // Starts at a name that matches no case, so text before the first element is ignored.
            string reading_tag = "";
            // Reused for the space-separated byte lists of Device_Type and Device_ID.
            string[] parts = new string[4];
            reading_tag = "ff";
            // Return value: "File not found" only when neither file exists. Both success and a
            // caught error return "".
            string temporary_status = "";
            XmlReader textReader = null;

            try
            {
                const string file_format = @"\MFilite.xml";
                // The per-user copy written by save_data_settings.
                app_data_path=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Norvale\\HartLite"+file_format;

                // get_install_ini_file set to true forces the copy beside the executable even when
                // a per-user file exists. Deleting the per-user file has the same effect.
                if (!File.Exists(app_data_path) || get_install_ini_file)
                {
                    //not exist means the app data folder has not been created until the data settings are saved.
                    string exe_folder = System.IO.Path.GetDirectoryName(Application.ExecutablePath);//location of exe, or debug folder.
                    app_data_path = exe_folder + file_format;//file in exe folder
                }


                // Checked again because the executable-folder copy may be missing too.
                if (File.Exists(app_data_path))
                {

                    // If reading throws, the finally block closes this reader.
                    textReader = XmlReader.Create(app_data_path);
                    while (textReader.Read())
                    {
                        switch (textReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                reading_tag = textReader.Name;
                                break;
                            case XmlNodeType.Text:
                                switch (reading_tag)
                                {
                                    case ("Ini_file_version"):
                                        Globals.ini_file_version = textReader.Value;
                                        break;
                                    case ("Port"):
                                        Globals.port_name = textReader.Value;
                                        break;
                                    case ("Device_Type"):
                                        // Empty entries are dropped, so "1A  02" still gives two
                                        // parts. Fewer than two parts throws
                                        // IndexOutOfRangeException, which ends the whole load.
                                        // Values assigned before that point stay set.
                                        parts = textReader.Value.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                        // Now scan through each part in order inserting these into the data structures
                                        Globals.Device_type[0] = Convert.ToByte(parts[0], 16);
                                        Globals.Device_type[1] = Convert.ToByte(parts[1], 16);
                                        break;
                                    case ("Device_ID"):
                                        // The first three parts are used; any further parts are
                                        // ignored.
                                        parts = textReader.Value.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                        // Now scan through each part in order inserting these into the data structures
                                        Globals.Device_id[0] = Convert.ToByte(parts[0], 16);
                                        Globals.Device_id[1] = Convert.ToByte(parts[1], 16);
                                        Globals.Device_id[2] = Convert.ToByte(parts[2], 16);
                                        break;
                                    case ("Manufacterers_ID0"):
                                        // Parsed as decimal; text outside 0 to 255 throws
                                        // OverflowException and stops the load.
                                        Globals.Manufacturers_ID[0] = Convert.ToByte(textReader.Value);
                                        break;
                                    case ("Manufacterers_ID1"):
                                        Globals.Manufacturers_ID[1] = Convert.ToByte(textReader.Value);
                                        break;
                                    case ("Poll_address"):
                                        Globals.Device_polling_address = Convert.ToByte(textReader.Value);
                                        break;
                                    case ("Distributor"):
                                        Globals.distributor = textReader.Value;
                                        break;
                                    case ("Date_format"):
                                        // Text outside the Int16 range throws and stops the load.
                                        Globals.date_format = Convert.ToInt16(textReader.Value);
                                        break;
                                    case ("Language"):
                                        Globals.language = textReader.Value;
                                        break;
                                    case ("Form_icon"):
                                        Globals.Form_icon_name = textReader.Value;
                                        break;
                                    case ("Taskbar_icon"):
                                        Globals.Taskbar_icon_name = textReader.Value;
                                        break;
                                    case ("Logon_icon"):
                                        Globals.Logon_icon_name = textReader.Value;
                                        break;
                                    case ("Logon_company_name"):
                                        Globals.Logon_company_name = textReader.Value;
                                        break;
                                    case ("Product_name"):
                                        Globals.Product_name = textReader.Value;
                                        break;
                                    case ("Logon_version_text"):
                                        Globals.Logon_version_text = textReader.Value;
                                        break;
                                    case ("Logon_passcode_text"):
                                        Globals.Logon_passcode_text = textReader.Value;
                                        break;
                                    case ("Logon_warning_text"):
                                        Globals.Logon_warning_text = textReader.Value;
                                        break;
                                    case ("Logon_picture_file_name"):
                                        Globals.Logon_picture_file_name = textReader.Value;
                                        break;
                                    case ("Logon_cancel_button_text"):
                                        Globals.Logon_cancel_button_text = textReader.Value;
                                        break;
                                    case ("Logon_OK_button_text"):
                                        Globals.Logon_OK_button_text = textReader.Value;
                                        break;


                                }
                                break;

                            case XmlNodeType.EndElement:
                                break;

                        }
                    }
                    textReader.Close();
                }
                else
                {
                    // Reached only when neither the per-user file nor the executable-folder copy
                    // exists.
                    temporary_status = "File not found";
                }


            }
            catch (Exception oops)
            {
                
                // After an error the method still returns "", so the message box is the only sign
                // that something failed.
                MessageBox.Show("load_data_settings Error:: " + oops.Message);
            }
            finally
            {
                // Covers the path where an exception skipped the Close inside the loop.
                if (textReader != null) textReader.Close();
            }

            // "" or "File not found", as set above.
            return (temporary_status);

        }

        // Method to load the instrument parameters from an XML file placed in the programs folder.
        public bool load_parameter_file(DataSet form1_dataset)
        {
            // Set up the local dataset
            if (form1_dataset != null)  // The parameter dataset has not yet been created (it will be on the first run where instrument id is unknown)
            {
                // With null, the existing local_ds is kept. The table creation below sits outside
                // the try, so calling this twice on one DataSet throws DuplicateNameException to
                // the caller.
                local_ds = form1_dataset;//move this to this local object
            }

            // From the MicroFlow program - Create the file and set up the data tables, rows and columns
            DataTable parameter_datatable = local_ds.Tables.Add("Parameters");

            // "offset" is Int32 and filled from each Index element. The other columns keep the
            // element text as read.
            DataColumn offset_column = parameter_datatable.Columns.Add("offset", typeof(Int32));
            DataColumn index_column = parameter_datatable.Columns.Add("Index", typeof(String));
            DataColumn parameter_column = parameter_datatable.Columns.Add("Parameter", typeof(string));
            DataColumn read_write_column = parameter_datatable.Columns.Add("Read_Write", typeof(string));
            DataColumn units_column = parameter_datatable.Columns.Add("Units", typeof(string));
            DataColumn min_column = parameter_datatable.Columns.Add("Min", typeof(string));
            DataColumn max_column = parameter_datatable.Columns.Add("Max", typeof(string));
            DataColumn default_column = parameter_datatable.Columns.Add("Default", typeof(string));
            DataColumn value_column = parameter_datatable.Columns.Add("Value", typeof(string));
            DataColumn Calibration_value_column = parameter_datatable.Columns.Add("Calibration_value", typeof(string));
            DataColumn Display_value_column = parameter_datatable.Columns.Add("Display_value", typeof(string));



            // The parsed float is stored in a String column, so it is kept as text.
            DataTable float_datatable = local_ds.Tables.Add("Floats");
            DataColumn float_item_column = float_datatable.Columns.Add("index", typeof(Int32));
            DataColumn float_value_column = float_datatable.Columns.Add("value", typeof(String));

            // Same layout as Floats: Int32 index and text value.
            DataTable int_datatable = local_ds.Tables.Add("Integers");
            DataColumn int_item_column = int_datatable.Columns.Add("index", typeof(Int32));
            DataColumn int_value_column = int_datatable.Columns.Add("value", typeof(String));







            // The section (Parameters, Floats or Integers) currently being read.
            string section_tag = "";
            // Name of the last start element; a text node is used only when this and section_tag
            // both match a case.
            string reading_tag = "";
            // Used to test for a valid specifier before parsing/writing data to the dataset.
            int parameters_row_index = -1;
            // Like parameters_row_index, this equals its table's row count minus one because it
            // goes up after each Add. For example, after two Index elements it is 1.
            int floats_row_index = -1;
            // Starts at -1, so a Value before any Index reads Rows[-1], which throws and ends the
            // load.
            int integers_row_index = -1;



            // Load the text from the individual parameter files held in the program's folder
            //
            // First the parameters
            string file_path = System.Windows.Forms.Application.StartupPath + @"\Hart Lite Default parameters\MFiParameters.xml";

            // True only when the whole file was read without an exception.
            bool file_loaded = false;
            XmlReader textReader = null;

            try
            {



                // Open with no errors then read the XML data from the file...
                // Read in the text from each parameters file.





                reading_tag = "ff";
                string[] parts = new string[4];
                // Declare an XML document type reader object
                textReader = XmlReader.Create(file_path);

                // Element nodes set reading_tag, and section names also set section_tag. End
                // elements change neither, so a section lasts until the next section element.
                while (textReader.Read())
                {
                    switch (textReader.NodeType)
                    {
                        case XmlNodeType.Element://<name>value</name>
                            reading_tag = textReader.Name;
                            switch (reading_tag)
                            {
                                // Section names also land in reading_tag, but the whitespace
                                // inside them is not a text node, so no field is written.
                                case ("Parameters"):
                                    section_tag = "Parameters";
                                    break;

                                case ("Floats"):
                                    section_tag = "Floats";
                                    break;
                                case ("Integers"):
                                    section_tag = "Integers";
                                    break;
                            }
                            break;

                        case XmlNodeType.Text://<name>here</name>
                            switch (section_tag)
                            {
                                case ("Parameters"):
                                    switch (reading_tag)
                                    {
                                        // Each Index starts a new row. NumberStyles.Number with
                                        // invariant culture accepts a sign and thousands
                                        // separators, so "1,024" gives 1024.
                                        case ("Index"):
                                            {
                                                DataRow row = parameter_datatable.NewRow();
                                                row["offset"] = int.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                                parameter_datatable.Rows.Add(row);
                                                parameters_row_index++; 
                                            }
                                            break;

                                        case ("Parameter"):
                                            // Fields always go into the newest row, so each
                                            // record's fields must come after its own Index
                                            // element.
                                            parameter_datatable.Rows[parameters_row_index]["Parameter"] = textReader.Value;
                                            break;
                                        case ("Read_Write"):
                                            parameter_datatable.Rows[parameters_row_index]["Read_Write"] = textReader.Value;
                                            break;
                                        case ("Units"):
                                            parameter_datatable.Rows[parameters_row_index]["Units"] = textReader.Value;
                                            break;
                                        case ("Min"):
                                            parameter_datatable.Rows[parameters_row_index]["Min"] = textReader.Value;
                                            break;
                                        case ("Max"):
                                            parameter_datatable.Rows[parameters_row_index]["Max"] = textReader.Value;
                                            break;
                                        case ("Default"):
                                            parameter_datatable.Rows[parameters_row_index]["Default"] = textReader.Value;
                                            break;
                                        case ("Value"):
                                            parameter_datatable.Rows[parameters_row_index]["Value"] = textReader.Value;
                                            break;
                                        case ("Calibration_value"):
                                            parameter_datatable.Rows[parameters_row_index]["Calibration_value"] = textReader.Value;
                                            break;
                                        case ("Display_value"):
                                            parameter_datatable.Rows[parameters_row_index]["Display_value"] = textReader.Value;
                                            break;
                                    }
                                    break;

                                case ("Floats"):
                                    switch (reading_tag)
                                    {
                                        case ("Index"):
                                            DataRow row_f = float_datatable.NewRow();
                                            row_f["index"] = int.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                            float_datatable.Rows.Add(row_f);
                                            floats_row_index++;
                                            break;
                                            

                                        case ("Value"):
                                            // Invariant culture means "." is the decimal point, as
                                            // in "3.25", whatever the machine's locale.
                                            float_datatable.Rows[floats_row_index]["value"] = float.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                            break;
                                    }
                                    break;

                                case ("Integers"):
                                    switch (reading_tag)
                                    {
                                        case ("Index"):
                                            DataRow row_i = int_datatable.NewRow();
                                            row_i["index"] = int.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                            int_datatable.Rows.Add(row_i);
                                            integers_row_index++;
                                            break;
                                            
                                        case ("Value"):
                                            // Same parsing as the Index values; text that is not a
                                            // whole number throws and ends the load.
                                            int_datatable.Rows[integers_row_index]["value"] = int.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                            break;
                                        

                                    }
                                    break;


                            }

                            break;

                        case XmlNodeType.EndElement:

                            break;

                    }

                }

                // Marks the Parameters rows as Unchanged. Rows in Floats and Integers keep their
                // Added state.
                parameter_datatable.AcceptChanges();

                textReader.Close();

                file_loaded = true;



            }
            catch (Exception oops)
            {
                // On error the three tables stay in the DataSet with the rows read so far, and the
                // method returns false.
                MessageBox.Show("Error: Could not read file from disk. Original error: " + oops.Message);
            }
            finally
            {
                // Closes the reader when an exception skipped the Close above.
                if (textReader != null) textReader.Close();
            }


            return file_loaded;
        }

        // Method to load language text from an XML file placed in the programs 'language' folder.

        public void load_language_file()
        {


            // Without the file the method does nothing and no language table is added.
            string startupPath = System.Windows.Forms.Application.StartupPath;
            string file_path = startupPath + @"\Hart Lite language\mfi_lite_language.xml";
            XmlReader textReader = null;

            try
            {
                if (File.Exists(file_path))
                {


                    // Create an XML document type reader.
                    textReader = XmlReader.Create(file_path);

                    // Added only after the file is found and opened. Because this is inside the
                    // try, a second call on the same DataSet is caught and shown instead of
                    // thrown.
                    DataTable Language_datatable = local_ds.Tables.Add("language");
                    DataColumn index_column = Language_datatable.Columns.Add("offset", typeof(Int32));
                    DataColumn tag_column = Language_datatable.Columns.Add("tag", typeof(string));
                    DataColumn English_column = Language_datatable.Columns.Add("English", typeof(string));
                    DataColumn German_column = Language_datatable.Columns.Add("German", typeof(string));
                    DataColumn French_column = Language_datatable.Columns.Add("French", typeof(string));
                    DataColumn Italian_column = Language_datatable.Columns.Add("Italian", typeof(string));

                    // Last element name; its text is written into the newest row.
                    string reading_tag = "";
                    // Used to test for a valid specifier before parsing/writing data to the dataset.
                    int row_index = -1;



                    while (textReader.Read())
                    {
                        switch (textReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                reading_tag = textReader.Name;
                                break;

                            case XmlNodeType.Text:
                                switch (reading_tag)
                                {


                                    // Each offset element starts a new row. The tag and language
                                    // elements that follow fill that row, so they must come after
                                    // it.
                                    case ("offset"):
                                        DataRow row = Language_datatable.NewRow();
                                        {
                                            row["offset"] = int.Parse(textReader.Value, NumberStyles.Number, CultureInfo.InvariantCulture);
                                            Language_datatable.Rows.Add(row);
                                            row_index++;
                                        }
                                        break;

                                    case ("tag"):
                                        Language_datatable.Rows[row_index]["tag"] = textReader.Value;
                                        break;

                                    case ("English"):
                                        Language_datatable.Rows[row_index]["English"] = textReader.Value;
                                        break;

                                    case ("German"):
                                        Language_datatable.Rows[row_index]["German"] = textReader.Value;
                                        break;

                                    case ("French"):
                                        Language_datatable.Rows[row_index]["French"] = textReader.Value;
                                        break;

                                    case ("Italian"):
                                        Language_datatable.Rows[row_index]["Italian"] = textReader.Value;
                                        break;


                                }

                                break;

                            case XmlNodeType.EndElement:

                                break;

                        }

                    }
                    // AcceptChanges runs only when the loop finishes; after an error the rows read
                    // so far keep their Added state.
                    textReader.Close();
                    Language_datatable.AcceptChanges();
                }
            }
            catch (Exception oops)
            {
                // ToString includes the exception type and stack trace, not just the message.
                MessageBox.Show(String.Format("Error {0}", oops.ToString()));
            }
            finally
            {
                // Closes the reader when an exception skipped the Close above.
                if (textReader != null) textReader.Close();
            }

        }

    }
}
