/*
 * Turns device data-log lines into flow, signal strength, confidence, date and time values, and
 * exports selected log files to semicolon-separated CSV; it also starts two external programs for
 * reprogramming and bootloading. DataLogParser reads one line a character at a time, gathering
 * characters into a token until a marker character says what the token meant. Along the way it
 * updates the shared static fields DelIndex and AvgDopBand. The CSV export runs every line of each
 * chosen file through that parser and writes one row per line. The two bootloader handlers close
 * or reuse the serial link and adjust form-wide connection and command state before the external
 * program takes over.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using ZedGraph;
using System.Globalization;

namespace WindowsFormsApplication1
{
    public partial class C_Form1 : Form
    {
        #region COM Message Related Code

        /// <summary>
        /// Data Log string parser
        /// </summary>
        /// <param name="InputString">Datalog</param>
        /// <param name="myFlow">Parser Output: flowrate</param>
        /// <param name="SigStrength">Parser Output: Signal Strength of Doppler Signal</param>
        /// <param name="Confidence">Parser Output: Confidence of estimate</param>
        private void DataLogParser(ref string InputString, ref float myFlow, ref float SigStrength, ref float Confidence, ref string Date, ref string Time)
        {
            int digit_count;
            int i, j = 0;
            int myindex;
            int V3_CSV_Detect = 0;
            int bPipeFlag = 0;
            float number;
            // Holds the spectrum values decoded from comma-ended tokens; it is local, sized for
            // 1024 entries, and filled from index j upward.
            float[] DisplayData1 = new float[1024];
            // Token being built: ordinary characters are appended to it, and each marker character
            // consumes it and then empties it.
            string mystring = "";
            string PipeString;

            // Any '.' among the first five characters marks the newer CSV layout, where each value
            // is a decimal number. Otherwise the layout is the older integer one. A shorter line
            // is checked whole.
            if (InputString.Substring(0, Math.Min(5, InputString.Length)).Contains("."))
            { V3_CSV_Detect = 1;  /* V.3.0 CSV detection: yyy.yy,***.** */ }
            // Pipe mode needs both an '=' and a '<' anywhere in the line; the only difference it
            // makes is that '<' then ends a token instead of being kept as text.
            if (InputString.Contains("=") && InputString.Contains("<")) { bPipeFlag = 1; }
            else { bPipeFlag = 0; }

            if (bPipeFlag == 0)
            {
                // A token with no marker after it at the end of the line is dropped, because only
                // marker characters act on mystring.
                for (i = 0; i < InputString.Length; i++)
                {
                    switch (InputString[i])
                    {
                        // A comma ends one spectrum token; how it is decoded depends on the layout
                        // chosen from the first five characters.
                        case ',':
                            try
                            {
                                if (V3_CSV_Detect == 1)
                                {
                                    // A decimal token is shifted and negated, for example "12.5"
                                    // gives -(12.5 + 30) = -42.5.
                                    DisplayData1[j] = -(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture) + 30);
                                    j++;
                                }
                                else
                                {
                                    // A three-character integer token carries one implied decimal
                                    // place, so "125" gives -(125 / 10 + 30) = -42.5.
                                    if (mystring.Length == 3)   /* Legacy CSV detection: xxx,*** */
                                    {
                                        DisplayData1[j] = -(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture) / 10 + 30);
                                        j++;
                                    }
                                    else
                                    {
                                        // A longer integer token is read as packed two-digit
                                        // values, with its last three characters skipped;
                                        // "1234567" has length 7, so the loop runs for offsets 0
                                        // and 2 and yields -(12 + 30) = -42 and -(34 + 30) = -64.
                                        for (digit_count = 0; digit_count < (mystring.Length - 3); digit_count += 2) //(mystring.Length - 3) file end with V0.7<CR><LF> + x + *^~@#=
                                        {
                                             DisplayData1[j] = -(System.Convert.ToSingle(mystring.Substring(digit_count, 2), CultureInfo.InvariantCulture) + 30);
                                             j++;
                                        }
                                    };
                                };
                            }
                            catch (Exception)
                            {
                                // On a bad number the slot at j takes the previous value, or -110
                                // when nothing was decoded yet. j is not advanced here, so the
                                // next good value overwrites this slot; in the packed loop, values
                                // already written before the failure are kept.
                                if (j > 0)
                                {
                                    DisplayData1[j] = DisplayData1[j - 1];
                                }
                                else DisplayData1[j] = -110;
                            };
                            // Remove(0) leaves an empty string, ready for the next token; the
                            // length check skips this when the token is already empty.
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '^':
                            try
                            {
                                // A '^' token is parsed as a float and converted to an integer; it
                                // is stored in the static DelIndex only when it falls in 0..1023,
                                // otherwise the old value stays.
                                myindex = System.Convert.ToInt32(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture));
                                if ((myindex >= 0) && (myindex < 1024)) C_Form1.DelIndex = myindex;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '*':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                // A '*' token sets the static AvgDopBand only for values from 0 up
                                // to, but not including, 16000.
                                if ((number >= 0) && (number < 16000)) C_Form1.AvgDopBand = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '~':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                // The '~' flow value has no range check, so any parsable number,
                                // negative ones included, reaches the caller.
                                myFlow = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '@':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                // Signal strength is accepted only from 0 up to just under 1.01;
                                // an out-of-range or bad token leaves the caller's previous value
                                // in place.
                                if ((number >= 0) && (number < 1.01)) SigStrength = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '#':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                if ((number >= 0) && (number < 1.01)) Confidence = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '=':
                            try
                            {
                                // The first eight characters go to Date and the next six to Time.
                                // A token of 8 to 13 characters sets Date, then Substring throws,
                                // so Time keeps its old value; a token shorter than 8 changes
                                // neither.
                                Date = mystring.Substring(0,8);
                                Time = mystring.Substring(8, 6);
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        default:
                            // Any character that is not a marker, spaces and decimal points
                            // included, becomes part of the current token.
                            mystring = mystring + InputString[i];
                            break;
                    }
                }
            }
            else if(bPipeFlag == 1)
            {
                // Same decoding as the branch above, with the one added marker '<'.
                for (i = 0; i < InputString.Length; i++)
                {
                    switch (InputString[i])
                    {
                        case ',':
                            try
                            {
                                if (V3_CSV_Detect == 1)
                                {
                                    DisplayData1[j] = -(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture) + 30);
                                    j++;
                                }
                                else
                                {
                                    if (mystring.Length == 3)   /* Legacy CSV detection: xxx,*** */
                                    {
                                        DisplayData1[j] = -(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture) / 10 + 30);
                                        j++;
                                    }
                                    else
                                    {
                                        for (digit_count = 0; digit_count < (mystring.Length - 3); digit_count += 2) //(mystring.Length - 3) file end with V0.7<CR><LF> + x + *^~@#=
                                        {
                                            DisplayData1[j] = -(System.Convert.ToSingle(mystring.Substring(digit_count, 2), CultureInfo.InvariantCulture) + 30);
                                            j++;
                                        }
                                    };
                                };
                            }
                            catch (Exception)
                            {
                                if (j > 0)
                                {
                                    DisplayData1[j] = DisplayData1[j - 1];
                                }
                                else DisplayData1[j] = -110;
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '^':
                            try
                            {
                                myindex = System.Convert.ToInt32(System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture));
                                if ((myindex >= 0) && (myindex < 1024)) C_Form1.DelIndex = myindex;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '*':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                if ((number >= 0) && (number < 16000)) C_Form1.AvgDopBand = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '~':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                myFlow = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '@':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                if ((number >= 0) && (number < 1.01)) SigStrength = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '#':
                            try
                            {
                                number = System.Convert.ToSingle(mystring, CultureInfo.InvariantCulture);
                                if ((number >= 0) && (number < 1.01)) Confidence = number;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '<':
                            try
                            {
                                // The text before '<' is stored only in the local PipeString, so
                                // it does not reach the caller; the step still empties the token.
                                PipeString = mystring;
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        case '=':
                            try
                            {
                                Date = mystring.Substring(0, 8);
                                Time = mystring.Substring(8, 6);
                            }
                            catch (Exception)
                            {
                            };
                            if (mystring.Length > 0) mystring = mystring.Remove(0);
                            break;
                        default:
                            mystring = mystring + InputString[i];
                            break;
                    }
                }
            }
             
        }

        #endregion

        #region flow export 
        //Export Data to CSV
        private void exportDataToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i,j;
            string fileread, filecreate, line;
            string sep = "sep=;";
            string delimiter = ";";
            string tempDate = "";
            string tempTime = "";
            string lineDate = "";
            string lineTime = "";
            string newDataString;

            float tempNum = 0;
            float tempSigStrength = 0;
            float tempConfidence = 0;

            // The dialog allows several files, and its Title and the CSV column names come from
            // the language table, so the output follows the selected UI language.
            OpenFD.Title = my_language.UserMsgListMsg[25] + ":";
            OpenFD.InitialDirectory = MFWorkFolder;
            OpenFD.Filter = "Data (MicroFlow-*.txt, **.mlg)|*.txt;*.mlg";
            OpenFD.Multiselect = true;
            OpenFD.RestoreDirectory = false;
            // Cancelling the dialog exports nothing and shows no message.
            if (OpenFD.ShowDialog() != DialogResult.OK) return;
            string[] FileNames = OpenFD.FileNames;
            
            if (FileNames.Length != 0)
            {
                try
                {
                    // Files are exported in sorted file-name order, whatever order they were
                    // picked in.
                    if (FileNames.Length != 0) Array.Sort(FileNames);

                    for (i = 0; i < FileNames.Length; i++)
                    {
                        fileread = FileNames[i];

                        // The CSV is written next to the source file, with the same name and a
                        // .csv extension.
                        filecreate = fileread;
                        //Change file type
                        if (filecreate.ToLower().EndsWith(".txt")) filecreate = Path.ChangeExtension(filecreate, ".csv");
                        else if (filecreate.ToLower().EndsWith(".mlg")) filecreate = Path.ChangeExtension(filecreate, ".csv");

                        string[] lines = System.IO.File.ReadAllLines(fileread);
                        j = 0;
                      
                        //Delete previous version of same-name file and create a new one
                        System.IO.File.WriteAllText(filecreate, string.Empty);
                        // This writer is opened and closed just to write the "sep=;" line, which
                        // names ';' as the delimiter to programs that read that hint. The main
                        // writer then appends after it.
                        using (System.IO.StreamWriter separator_writer = new System.IO.StreamWriter(filecreate, true, Encoding.Default))
                        {
                            separator_writer.WriteLine(sep);
                        }
                        System.IO.StreamWriter file = new System.IO.StreamWriter(filecreate, true, Encoding.Default);
                        
                        try
                        {
                            //Write Column Header to file
                            file.WriteLine(my_language.UserMsgListMsg[27] + delimiter
                                           + my_language.UserMsgListMsg[28] + delimiter
                                           + my_language.UserMsgListMsg[29] + "(m/s)" + delimiter
                                           + my_language.UserMsgListMsg[30] + delimiter
                                           + my_language.UserMsgListMsg[31]);

                            //Write data string to file
                            while (j < lines.Length)
                            {
                                line = lines[j];
                                // lineDate and the other values carry over between lines through
                                // ref. A line without a date field leaves the previous contents in
                                // place, and a date or time not yet read is written empty.
                                DataLogParser(ref line, ref tempNum, ref tempSigStrength, ref tempConfidence, ref lineDate, ref lineTime);

                                //Change flowrate to 2 decimal places
                                tempNum = (float)Math.Round(tempNum,2);

                                //Format tempDate
                                tempDate = lineDate;
                                // An eight-character date has dashes added after its fourth and
                                // sixth characters, for example "YYYYMMDD" becomes "YYYY-MM-DD".
                                // Any other length is written as it stands.
                                if (tempDate.Length == 8)
                                {
                                    tempDate = tempDate.Insert(4, "-");
                                    tempDate = tempDate.Insert(7, "-");
                                }
                                //Format tempTime
                                tempTime = lineTime;
                                // A six-character time becomes "hh:mm:ss" from "hhmmss"; the
                                // second Insert is at 5 because the first colon already moved the
                                // later characters one place.
                                if (tempTime.Length == 6)
                                {
                                    tempTime = tempTime.Insert(2, ":");
                                    tempTime = tempTime.Insert(5, ":");
                                }

                                // ToString uses the current culture, so the decimal separator may
                                // be a comma; the ';' delimiter keeps such values in a single
                                // field.
                                newDataString = tempDate + delimiter
                                    + tempTime + delimiter
                                    + tempNum.ToString() + delimiter
                                    + tempSigStrength.ToString() + delimiter
                                    + tempConfidence.ToString();
                                file.WriteLine(newDataString);
                                j++;
                            }
                            file.Close();
                            file.Dispose();
                        }
                        finally
                        {
                            if (file != null) file.Dispose();
                        }
                    }
                    // The success message appears once, after every selected file is written.
                    MessageBox.Show(my_language.UserMsgListMsg[32]);
                }
                catch (Exception )
                {
                    // Any failure ends the whole export at that file; CSVs already finished for
                    // earlier files stay on disk.
                    MessageBox.Show(my_language.UserMsgListMsg[26]);//Error occured while exporting data. Contact Manufacturer
                }
            }
        }
        #endregion

        #region Bootloader

        /// <summary>
        /// Launches the reprogramming tool and then resets the connection state; the reset runs
        /// even when the launch fails, since the catch only shows a message.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            HartReprogrammer.StartInfo.FileName = "Hart Reprogrammer.exe";
            try
            {
                HartReprogrammer.Start();
            }
            catch
            {
                MessageBox.Show("Hart Reprogrammer not found.");
            };
            //C_button1_search
            C_button1_search.Text = my_language.get_string_from_control_name("M_search");
            //Initialize the machine paraminit check array;
            for (int i = 0; i < MFParamList.Length; i++)
            {
                // Clearing every parameter's stat and the init counters means the next connection
                // has to read the device parameters again from the start.
                MFParamList[i].stat = 0;
            }
            InitCheck[0] = 0;
            InitCheck[1] = 0;
            InitCheck[2] = 0;
            InitCheck[3] = 0;
            InitCheck[4] = 0;
            MFInitStatus = 0;
            InitParamCount = 0;
            InitParamFormHandle.UpdateBar(0);

            StatusLabel.Text = "";

            // Marks the link as closed by the user and greys the connect button before the COM
            // port is closed, so the port is free for the launched tool.
            DisconnectClicked = 1;
            button_connected.BackColor = Color.LightGray;
            my_communications.comPort.Close();
        }

        private void runBootloaderControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switches the device into bootloader mode. The receive timeout is stopped first
            // because this command is sent with no reply expected.
            my_communications.rx_timeout_timer.Enabled = false;
            // A three-byte payload is sent with MFModeCommandNumber; timer1 sends it once in the
            // no-reply state.
            command_data[0] = 1;
            command_data[1] = 0;
            command_data[2] = 1;
            send_hart_command_number = MFModeCommandNumber;
            send_hart_command_len = 3;
            single_command_send = true;
            timer1_state = C_Form1.timer1_mode.timer1_send_command_noreply;
            // The OnReceivedPipe handler is attached on each click before both named-pipe servers
            // start, so messages from the bootloader program reach this form.
            PServer1.ReceivedPipe += new NamedPipeServer.MyEventHandler(OnReceivedPipe);
            PServer1.Start();
            PServer2.Start();
            // Mode 100 is the communication mode set while the bootloader program runs.
            MFComMode = 100;
            PCBootloader.StartInfo.FileName = "MFiPCBootloader.exe";
            try
            {
                PCBootloader.Start();
            }
            catch
            {
                MessageBox.Show("MFiPCBootloader program not found.");
            };
        }
        #endregion

        /// <summary>
        /// Disposes the form's component container when called with disposing true, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
