/*
 * Decodes text from the device into a trace array and a set of readings, and connects the form's
 * buttons, menus and timers to the device link. Incoming packets in FromMFString are sorted by
 * HandleMFPacket into a flag plus a payload string. MFDataParser decodes live trace text and
 * MFReplayParser decodes log lines; both fill a Trace array pre-set to -110 and update the shared
 * fields DelIndex, AvgDopBand, myFlow, SigStrength and Confidence. For parameter numbers above 800
 * the button handlers stage a request in command_data, send_hart_command_number,
 * send_hart_command_len and timer1_state, then enable timer1, which does the sending; lower
 * numbers go out as "/P" text through MFSendCommand. populate_text_boxes shows replies, using the
 * currentParamAdd and single_command_send values that the get and set handlers leave behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.IO;

namespace WindowsFormsApplication1
{
    public partial class C_Form1 : Form
    {

        /// <summary>
        /// Decodes one live trace string: the first 128 characters are the trace samples, and the
        /// rest is a run of numeric fields, each closed by a marker character. Preconditions:
        /// InputString must hold at least 128 characters, Trace must have room for 128 entries, and
        /// the text after the samples must contain a '\r'. If any of these fails, the method
        /// throws.
        /// </summary>
        private void MFDataParser(ref string InputString, ref float[] Trace, ref int myCount)
        {
            int n, v;
            float fv;
            string S;
            string M = "";

            // Sets every slot to the -110 floor first, so entries past index 127 never keep values
            // from an earlier trace.
            for (n = 0; n < Trace.Length; n++)
            {
                Trace[n] = -110.0f;
            }

            for (n = 0; n < 128; n++)
            {
                // Each sample is the character's code, offset by 30 and negated. Example: 'P'
                // (code 80) gives -(80 + 30) = -110, and a space (code 32) gives -62.
                Trace[n] = -(InputString[n] + 30.0f);
                // myCount is passed by reference, so the caller sees how many samples were read.
                // With myCount passed in as 0, it ends at 128.
                myCount++;

            }
            // The tail starts at myCount. This is right after the samples only when the caller
            // passed myCount as 0.
            S = InputString.Substring(myCount, InputString.Length - myCount);
            // Keeps the tail up to the first carriage return. Substring throws here if no '\r' is
            // present.
            MFTraceDatString = S.Substring(0, S.IndexOf('\r'));
            for (n = 0; n < S.Length; n++)
            {
                switch (S[n])
                {
                    case '^':
                        try
                        {
                            // The value is parsed as a float and rounded to an int, so "37.0"
                            // becomes 37. An empty or non-numeric M throws FormatException, which
                            // the empty catch swallows, leaving DelIndex as it was.
                            v = Convert.ToInt32(Convert.ToSingle(M, CultureInfo.InvariantCulture));
                            // Only values 0 to 1023 are stored. Any other value is dropped, but M
                            // is still cleared below.
                            if (v >= 0 && v < 1024) DelIndex = v;
                        }
                        catch (Exception)
                        {
                        }
                        // Remove(0) drops everything from index 0 on, so M is empty before the
                        // next field begins.
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '*':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            // AvgDopBand accepts 0 up to, but not including, 10000.
                            if (fv >= 0.0f && fv < 10000.0f) AvgDopBand = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '~':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            // Unlike the other fields, myFlow has no range check, so any value
                            // that parses, negative included, is stored.
                            myFlow = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '@':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            // SigStrength and Confidence (below) both accept 0 up to just under
                            // 1.01, so 1.0 passes and 1.05 is dropped.
                            if (fv >= 0.0f && fv < 1.01) SigStrength = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '#':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            if (fv >= 0.0f && fv < 1.01) Confidence = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;



                   

                    // Every other character, including digits, the decimal point, the '\r' and
                    // anything after the last marker, is added to the pending field.
                    default:
                        M += S[n];
                        break;
                }
            }

           

           
        }

        /// <summary>
        /// Decodes one replay log line. The text before the first comma carries the trace as
        /// two-digit decimal pairs; the text after it carries the same marker fields as live data,
        /// plus a site ID and a date/time. The line must contain a comma at position 1 or later, or
        /// the first Substring throws, and nothing here catches that.
        /// </summary>
        private void MFReplayParser(ref string InputString, ref float[] Trace, ref int myCount)
        {
            int n, v;
            float fv;
            string S, T;
            string M = "";

            for (n = 0; n < Trace.Length; n++)
            {
                Trace[n] = -110.0f;
            }

            // S ends one character before the comma, so the character just ahead of the comma is
            // left out. Example: "8070X,..." gives S = "8070".
            S = InputString.Substring(0, InputString.IndexOf(',') - 1);
            // T is everything after the first comma, up to the end of the line.
            T = InputString.Substring(InputString.IndexOf(',') + 1, InputString.Length - InputString.IndexOf(',') - 1);

            // Reads S two characters at a time; an odd character left at the end is ignored. With
            // S = "8070" and myCount at 0, the pairs "80" and "70" give Trace[0] = -110 and
            // Trace[1] = -100.
            for (n = 0; n < S.Length - 1; n += 2)
            {
                // Writing starts at the caller's myCount, so myCount plus the number of pairs must
                // stay within Trace.Length, or an IndexOutOfRangeException is thrown.
                Trace[myCount] = -(Convert.ToSingle(S.Substring(n, 2), CultureInfo.InvariantCulture) + 30.0f);
                myCount++;
            }


            // Works the same way as the field loop in MFDataParser, but no '\r' cut is made and
            // MFTraceDatString is not set.
            for (n = 0; n < T.Length; n++)
            {
                switch (T[n])
                {
                    case '^':
                        try
                        {
                            v = Convert.ToInt32(Convert.ToSingle(M, CultureInfo.InvariantCulture));
                            if (v >= 0 && v < 1024) DelIndex = v;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '*':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            if (fv >= 0.0f && fv < 10000.0f) AvgDopBand = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '~':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            myFlow = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '@':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            if (fv >= 0.0f && fv < 1.01) SigStrength = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '#':
                        try
                        {
                            fv = Convert.ToSingle(M, CultureInfo.InvariantCulture);
                            if (fv >= 0.0f && fv < 1.01) Confidence = fv;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '<':
                        try
                        {
                            // The site ID is taken as the raw text, with no parsing, so an empty
                            // field sets MFSiteID to "".
                            MFSiteID = M;
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    case '=':
                        try
                        {
                            // Needs at least 14 characters: 8 for the date, then 6 for the time.
                            // With 8 to 13 characters the date is stored and the time Substring
                            // throws, so MFReplayerTime keeps its old value.
                            MFReplayerDate = M.Substring(0, 8);
                            MFReplayerTime = M.Substring(8, 6);
                        }
                        catch (Exception)
                        {
                        }
                        if (M.Length > 0) M = M.Remove(0);
                        break;

                    default:
                        M += T[n];
                        break;

                }
            }


        }

        /// <summary>
        /// Sorts one received packet by its first two characters. It only sets a processing flag
        /// and stores the payload; no parsing happens here. It reads FromMFString[0] without a
        /// length check, so an empty string throws, and a "/" packet needs at least two characters.
        /// </summary>
        private void HandleMFPacket()
        {
            switch (FromMFString[0])
            {
                case '/':
                    switch (FromMFString[1])
                    {

                        case 'O':

                            // 'O' and 'o' both hold trace data. Only the flag value differs (1 or
                            // 2), so whatever reads ProcessTraceFlag can tell the two apart. The
                            // two-character prefix is stripped.
                            ProcessTraceFlag = 1;
                            TraceString = FromMFString.Substring(2, FromMFString.Length - 2);
                            break;

                        case 'o':

                            ProcessTraceFlag = 2;
                            TraceString = FromMFString.Substring(2, FromMFString.Length - 2);
                            break;

                        case 'p':
                            ProcessParamReplyFlag = 1;
                            // Parameter replies, upper or lower case 'P', are stored with their
                            // "/P" or "/p" prefix kept, unlike the trace and 'S' payloads.
                            ParamReplyString = FromMFString;
                            break;

                        case 'P':
                            ProcessParamReplyFlag = 1;
                            ParamReplyString = FromMFString;
                            break;

                        case 'S':
                            ProcessInitParamFlag = 1;
                            // 'S' payloads lose their two-character prefix and raise
                            // ProcessInitParamFlag.
                            SaveParamString = FromMFString.Substring(2, FromMFString.Length - 2);
                            break;

                        // 'Q', 'R', any other second character, and packets not starting with '/'
                        // change no state.
                        case 'Q':
                            break;

                        case 'R':
                            break;

                        default:
                            break;


                    }
                    break;

                default:
                    break;
            }
        }

        private void update_tool_strip()
        {
            toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
            // The baud shown is the literal text "1200"; only the port name, data bits and parity
            // are read from the port object.
            toolStripStatusLabel2.Text = my_communications.comPort.PortName + " 1200 " + my_communications.comPort.DataBits.ToString() + " " + my_communications.comPort.Parity.ToString();
        }

        /// <summary>
        /// Maps a length-unit code to a short label: 1 m, 2 cm, 3 mm, 4 ft, 5 Ins. Any other code,
        /// 0 included, gives "".
        /// </summary>
        string units_string_from_int(int units)
        {
            string T = "";
            switch (units)
            {
                case 1:   //meters.
                    T = "m";
                    break;
                case 2: //cm.
                    T = "cm";
                    break;
                case 3: //mm.
                    T = "mm";
                    break;
                case 4: //feet.
                    T = "ft";
                    break;
                case 5: //inch.
                    T = "Ins";
                    break;



            }
            return T;
        }

        /// <summary>
        /// Maps a volume-unit code 1 to 8 to its label, and any other code to "". The "U_VU" branch
        /// of unit_type_string_to_engineering_val_string keeps the same table, keyed by the digit
        /// as a string.
        /// </summary>
        string volume_units_from_int(int units)
        {
            string T = "";

            switch (units)
            {

                default:
                    T = "";
                    break;
                case 1:
                    T = "Tons";
                    break;
                case 2:
                    T = "Tonnes";
                    break;
                case 3:
                    T = "Cu mtrs";
                    break;
                case 4:
                    T = "Litres";
                    break;
                case 5:
                    T = "UK Gallons";
                    break;
                case 6:
                    T = "US Gallons";
                    break;
                case 7:
                    T = "Cubic Ft";
                    break;
                case 8:
                    T = "Barrels";
                    break;
            }
            return T;
        }

        /// <summary>
        /// Shows a decoded reply. command picks the reply type, and for command 123 offset picks
        /// which parameter in value is shown. Commands 0 and 1, and any command not listed, change
        /// nothing.
        /// </summary>
        void populate_text_boxes(int command, ref float[] value, int offset = 0)
        {
            switch (command)
            {
                case 0:

                    break;
                case 1:


                    break;

                case 2:
                    // value[0] is shown with two decimals in the current culture, for example
                    // 12.345 as "12.35 mA".
                    textBox3.Text = string.Format("{0:0.00} mA", value[0]);
                    break;

                case 122:
                    // Command 122 only copies the Globals state into the controls; the value array
                    // is not read.
                    checkBoxwrite_protect.Checked = Globals.s_cmd_122_write_protect_status;

                    // Any logon level of 1 or more ticks the logged-on box; the raw level is also
                    // shown in label1.
                    if (Globals.s_cmd_122_log_on_as >= 1) checkBoxLogged_on.Checked = true; else checkBoxLogged_on.Checked = false;
                    label1.Text = Globals.s_cmd_122_log_on_as.ToString();
                    break;

                case 123:

                    // Status code 7 turns textBox4 red. The generic branch below sets it light
                    // green again when it shows a value.
                    if (Globals.device_status_code == 7) textBox4.BackColor = Color.Red; else textBox4.BackColor = Color.White;

                    // This check stands apart from the chain below, so offset 21 also falls
                    // through to the final else branch.
                    if (offset == 21) //write protect flag.
                    {
                        if (value[offset] == 0) checkBoxwrite_protect.Checked = false; else checkBoxwrite_protect.Checked = true;
                        Globals.s_cmd_122_write_protect_status = checkBoxwrite_protect.Checked;
                    }
                    if (offset == 1)
                    {  //transducer type.
                        // The value arrives as a float and is truncated to an int, so 2.0 gives 2
                        // and shows "dBi6". Types outside 1 to 4 leave textBox5 unchanged.
                        i_transducer_type = (int)value[offset];
                        switch (i_transducer_type)
                        {
                            case 1:
                                textBox5.Text = "dBi3";
                                break;

                            case 2:


                                textBox5.Text = "dBi6";
                                break;
                            case 3:
                                textBox5.Text = "dBi10";
                                break;
                            case 4:
                                textBox5.Text = "dBi15";
                                break;
                            default:
                                break;
                        }

                        textBox4.Text = i_transducer_type.ToString();
                        // The range is recomputed only here, using whatever i_device_units holds
                        // at that moment. A later offset-8 reply updates the units but does not
                        // recompute f_transducer_data_range.
                        f_transducer_data_range = calculate_range(i_transducer_type, i_device_units);
                    }
                    else if (offset == 8)
                    {  //measurement units.
                        i_device_units = (int)value[offset];
                        // The raw unit code is shown only for a single user-requested read or
                        // write, not during a bulk read.
                        if (single_command_send) textBox4.Text = value[offset].ToString();
                        s_device_units = units_string_from_int(i_device_units);

                        textBox5.Text = s_device_units;
                    }
                    else if (offset == 75)
                    {
                        s_volume_units = volume_units_from_int((int)value[offset]);
                        textBox5.Text = s_volume_units;
                    }

                    else
                    {
                        if (single_command_send)
                        {
                            // Only parameters above 800 are shown here. MFParamList is indexed by
                            // the parameter number itself, so it must be longer than
                            // currentParamAdd.
                            if (currentParamAdd > 800)
                            {
                                if (MFParamList[currentParamAdd].inuse == 1) textBox5.Text = MFParamList[currentParamAdd].units;
                                else textBox5.Text = "";

                                // Length-type parameters are formatted with the decimals that suit
                                // the device units; all others get two decimals.
                                if (Globals.A_parameter_info[offset, 2] == "U_MU")  //if measurement units... then adjust the value returned for significance and decimal point...   
                                    textBox4.Text = decimal_point_adjusted_value_from_measurement_units(value[offset], i_device_units);
                                else

                                    textBox4.Text = value[offset].ToString("0.00");
                                textBox4.BackColor = Color.LightGreen;

                            }

                        }

                    }





                    break;
            }

        }

        /// <summary>
        /// Turns a transducer type into its span in metres (1 = 3, 2 = 6, 3 = 10, 4 = 15, any other
        /// type = 6), then converts it to the device units. Example: type 3 in feet (units 4) gives
        /// 10 × 3.28083 = 32.8083.
        /// </summary>
        float calculate_range(int transducer_type, int measurement_units) //this is the transducer range...not the hart range.
        {
            float f_transducer_range = 6.0f;

            switch (transducer_type)
            {
                case 1:
                    f_transducer_range = 3.0f;
                    break;
                case 2:
                    f_transducer_range = 6.0f;
                    break;
                case 3:
                    f_transducer_range = 10.0f;
                    break;
                case 4:
                    f_transducer_range = 15.0f;
                    break;
                default:
                    break;
            }

            f_transducer_range = measurement_from_units(f_transducer_range, measurement_units);


            return f_transducer_range;
        }

        /// <summary>
        /// Chooses the decimals by unit: cm and inches get one, mm gets none, and metres, feet and
        /// any other code get two. A trailing space is always added. string.Format uses the current
        /// culture here, so the decimal separator can be a comma. Example: 123.456 in cm gives
        /// "123.5 ".
        /// </summary>
        string decimal_point_adjusted_value_from_measurement_units(float value, int measurement_units)
        {
            string temp = "";
            switch (measurement_units)
            {
                default:
                    temp = string.Format("{0:0.00} ", value);
                    break;
                case 2:
                    temp = string.Format("{0:0.0} ", value);
                    break;

                case 3:
                    // "0." has no digit placeholder after the point, so the value is rounded to a
                    // whole number.
                    temp = string.Format("{0:0.} ", value);
                    break;
                case 4:
                    temp = string.Format("{0:0.00} ", value);
                    break;
                case 5:
                    temp = string.Format("{0:0.0} ", value);
                    break;
            }
            return temp;

        }

        /// <summary>
        /// Converts a metre value into the unit given by the code. Codes 0 and 1 leave it
        /// unchanged, 2 is cm, 3 is mm, 4 is feet and 5 is inches. Any other code returns 0.
        /// Example: 6 m in inches is 6 × 39.37 = 236.22.
        /// </summary>
        float measurement_from_units(float value, int measurement_units)
        {
            float temp = 0.0f;

            switch (measurement_units)
            {
                case 0:
                    temp = value;
                    break;
                case 1:
                    temp = value;
                    break;
                case 2:
                    temp = value * 100.0f;
                    break;
                case 3:
                    temp = value * 1000.0f;
                    break;
                case 4:
                    temp = value * 3.28083f;
                    break;
                case 5:
                    temp = value * 39.37f;
                    break;

            }
            return temp;
        }

        /// <summary>
        /// Turns a parameter's unit-type tag from A_parameter_info into a display label, mostly by
        /// fixed slots in Globals.unit_type_string. Two tags depend on live state: "U_MU" follows
        /// i_device_units and "U_VU" follows parameter 75. An unknown tag gives "".
        /// </summary>
        public string unit_type_string_to_engineering_val_string(string data_type)
        {
            string temp = "";
            switch (data_type)
            {
                default:
                    temp = "";
                    break;

                case "U_NO":
                    temp = Globals.unit_type_string[0];
                    break;


                case "U_MU":

                    // Codes 0, 1 and any unlisted code all show "m". This table uses "ins" in
                    // lower case, while units_string_from_int uses "Ins".
                    switch (i_device_units)
                    {
                        default:
                            temp = "m";
                            break;
                        case 2:
                            temp = "cm";
                            break;
                        case 3:
                            temp = "mm";
                            break;
                        case 4:
                            temp = "ft";
                            break;
                        case 5:
                            temp = "ins";
                            break;

                    }


                    break;

                case "U_PC":
                    temp = Globals.unit_type_string[2];
                    break;
                case "U_ME":
                    temp = Globals.unit_type_string[3];
                    break;
                case "U_MM":
                    temp = Globals.unit_type_string[4];
                    break;
                case "U_CM":
                    temp = Globals.unit_type_string[5];
                    break;
                case "U_FT":
                    temp = Globals.unit_type_string[6];
                    break;
                case "U_IN":
                    temp = Globals.unit_type_string[7];
                    break;
                case "U_SE":
                    temp = Globals.unit_type_string[8];
                    break;
                case "U_MN":
                    temp = Globals.unit_type_string[9];
                    break;
                case "U_HR":
                    temp = Globals.unit_type_string[10];
                    break;
                case "U_MES":
                    temp = Globals.unit_type_string[11];
                    break;
                case "U_M3":
                    temp = Globals.unit_type_string[12];
                    break;
                case "U_MA":
                    temp = Globals.unit_type_string[13];
                    break;
                case "U_GA":
                    temp = Globals.unit_type_string[14];
                    break;
                case "U_LI":
                    temp = Globals.unit_type_string[15];
                    break;
                case "U_DB":
                    temp = Globals.unit_type_string[16];
                    break;
                case "U_TP":
                    temp = Globals.unit_type_string[17];
                    break;
                case "U_CY":
                    temp = Globals.unit_type_string[18];
                    break;
                case "U_TIME":
                    temp = Globals.unit_type_string[19];
                    break;
                case "U_DDMMYY":
                    temp = Globals.unit_type_string[20];
                    break;
                case "U_MMDDYY":
                    temp = Globals.unit_type_string[21];
                    break;
                case "U_YYMMDD":
                    temp = Globals.unit_type_string[22];
                    break;
                case "U_VU":

                    // The volume unit is taken from column 6 of row 75 of the parameter table,
                    // stored as a digit string, rather than from s_volume_units.
                    string my_str = Globals.A_parameter_info[75, 6];
                    switch (my_str)
                    {

                        default:
                            my_str = "";
                            break;
                        case "1":
                            my_str = "Tons";
                            break;
                        case "2":
                            my_str = "Tonnes";
                            break;
                        case "3":
                            my_str = "Cu mtrs";
                            break;
                        case "4":
                            my_str = "Litres";
                            break;
                        case "5":
                            my_str = "UK Gallons";
                            break;
                        case "6":
                            my_str = "US Gallons";
                            break;
                        case "7":
                            my_str = "Cubic Ft";
                            break;
                        case "8":
                            my_str = "Barrels";
                            break;
                    }


                    temp = my_str;
                    break;
                case "U_FLO":
                    temp = Globals.unit_type_string[24];
                    break;
                case "U_VEL":
                    temp = Globals.unit_type_string[25];
                    break;


                case "U_FLO_OR_AREA":
                    temp = Globals.unit_type_string[26];
                    break;


                case "U_MU_M":
                    temp = Globals.unit_type_string[27];
                    break;

                case "U_M_DEG_C":
                    temp = Globals.unit_type_string[28];
                    break;
                case "U_MV":
                    {
                        temp = Globals.unit_type_string[29];
                    }

                    break;
            }



            return temp;
        }
        /// <summary>
        /// Lenient float parse for user input. Commas are turned into dots first, so "3,5" gives
        /// 3.5. Anything that still fails to parse gives 0, which looks the same as a typed 0.
        /// Example: "1,234.5" becomes "1.234.5", which fails, so 0 is returned.
        /// </summary>
        float get_single_from_string(string s_input)
        {

            float temp = 0.0f;

            if (s_input.Contains(",")) s_input = s_input.Replace(',', '.');

            bool result = Single.TryParse(s_input, NumberStyles.Number, CultureInfo.InvariantCulture, out temp);

            if (result == false) temp = 0.0f;

            return temp;
        }

        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled. If the typed text contains no 'P' (checked in upper case), a
            // 'P' is put in front, so "104" becomes "P104".
            if (e.KeyCode == Keys.Enter)
            {
                string my_temp = comboBox1.Text;
                my_temp = my_temp.ToUpper();
                int n = my_temp.IndexOf('P');
                if (n >= 0)
                {
                    my_temp = my_temp.Substring(n);
                }
                else comboBox1.Text = "P" + comboBox1.Text;
                // Under Mono the Enter key press would clear the selection just made.
                e.SuppressKeyPress = true;
                

            }


        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Texts of three characters or fewer, such as "P12", are ignored. Convert.ToInt32
            // below throws, with no catch, if anything after the first character is not a number.
            if (comboBox1.Text.Length > 3)
            {
                int n = Convert.ToInt32(comboBox1.Text.Substring(1, comboBox1.Text.Length - 1));
                if (n > 800)
                {
                    // Numbers above 800 are looked up through the parameter table by their row
                    // index; lower numbers are looked up in MFParamList by number.
                    textBox6.Text = my_language.get_description_from_pnum(comboBox1.Text);
                

                    int index = get_index_pnumber_string(comboBox1.Text); //get index from pnum.
                    textBox4.Text = "";

                    if (index >= 0)
                    {
                        if (comboBox1.Text == "P104")
                        {
                            textBox5.Text = unit_type_string_to_engineering_val_string("U_MU");
                        }

                        else
                        {
                            if (MFParamList[n].inuse == 1) textBox5.Text = MFParamList[n].units;
                            else textBox5.Text = "";
                        }

                        // The value box is editable only when the table marks the parameter as
                        // "RD_WR".
                        string s_can_write = Globals.A_parameter_info[index, 1];
                        if (s_can_write == "RD_WR") textBox4.Enabled = true;
                        else textBox4.Enabled = false;

                    }

                }
                else
                {
                    textBox4.Text = "";
                    if (n >= 0)
                    {
                        // MFParamList must hold an entry at index n, so it needs more than n
                        // elements.
                        textBox5.Text = MFParamList[n].units;
                        textBox6.Text = my_language.get_description_from_MF_pnum(comboBox1.Text);
                    }

       
                    if (n == 297)
                    {
                        // Parameter 297 is pre-filled with 7 after the box is cleared.
                        textBox4.Text = "7";
                    }
                        

                }

            }
        }

         // Does a sequential search through A_parameter_info array to find pnum.
          
        int get_index_pnumber_string(string pnum)
        {
            // Returns -1 for null, empty or unmatched input. The loop has no break, so if two rows
            // share a number, the last one wins. int.Parse throws on non-numeric input and on
            // non-numeric table entries.
            int index = -1;
            if (pnum != null && pnum != "")
            {
                string s = pnum.ToUpper(); //convert pnum to upper case.
                if (s.StartsWith("P"))  //should always start with p...but in case it don't.
                {
                    // Splitting "P104" on 'P' gives "" and "104", so fields[1] holds the digits.
                    // Input without a leading P is parsed whole.
                    string[] fields = s.Split('P');
                    s = fields[1];
                }


                int n_pnum_to_find = int.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture); //convert our actual request to an int.

                int n_max_pnums = Globals.A_parameter_info.GetLength(0); //dont need to search for more than we have in array.

                for (int n = 0; n < n_max_pnums; n++)
                {
                    int n_temp = int.Parse(Globals.A_parameter_info[n, 0], NumberStyles.Number, CultureInfo.InvariantCulture); //convert to int.;
                    if (n_temp == n_pnum_to_find) index = n;

                }


            }
            return index;
        }

        private void comportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the lines below run only after it closes.
            Form_Comport comdlg = new Form_Comport(my_communications.comPort, parameter_dataset, this.Icon);
            comdlg.ShowDialog();

            load_save_settings_and_parameters settings = new load_save_settings_and_parameters();
            // The port name from the dialog is copied and saved however the dialog was closed.
            Globals.port_name = comdlg.new_port_Name;


            settings.save_data_settings();

            // The status bar is refreshed from my_communications.comPort after the dialog.
            update_tool_strip();



        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void C_englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // set_language records the choice in Globals.language and the menu check marks before
            // the controls are relabeled and the settings saved.
            set_language("English");
            my_language.update_control_string_to_language(this);
            my_language.update_menus_by_language(menuStrip1);
            // The handler does not use its sender or args, so passing nulls is enough to redo the
            // description box in the new language.
            comboBox1_SelectedIndexChanged(null, null); //need to do this to update text box under comboboxfirst....
            load_save_settings_and_parameters settings = new load_save_settings_and_parameters();
            settings.save_data_settings();
        }

        private void C_germanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_language("German");
            my_language.update_control_string_to_language(this);

            my_language.update_menus_by_language(menuStrip1);


            comboBox1_SelectedIndexChanged(null, null); //need to do this to update text box under comboboxfirst....
            load_save_settings_and_parameters settings = new load_save_settings_and_parameters();
            settings.save_data_settings();

        }

        /// <summary>
        /// Applies a language by name. A null argument re-applies the stored Globals.language. A
        /// name other than "English" or "German" changes nothing.
        /// </summary>
        private void set_language(String language = null)
        {
            if (language == null) language = Globals.language;

            switch (language)
            {

                case "English":
                    Globals.language = "English";
                    C_englishToolStripMenuItem.Checked = true;
                    C_germanToolStripMenuItem.Checked = false;


                    break;

                case "German":
                    Globals.language = "German";
                    C_englishToolStripMenuItem.Checked = false;
                    C_germanToolStripMenuItem.Checked = true;
                    break;

            }


        }

        private void C_button_get_values_Click(object sender, EventArgs e)
        {
            // load some values into textboxes to test things out

            timer1.Enabled = false;
            // Stages a fixed read request and lets timer1 send it. The timer is stopped while
            // command_data is filled and restarted once timer1_state names the send step.
            send_hart_command_number = 123;

            // Five request bytes are used: command_data[0] to [4].
            send_hart_command_len = 5;
            command_data[0] = 0; //set unused to zero.
            command_data[1] = 0;  //read
            command_data[2] = 1; //will variable.

            command_data[3] = 13; //PNUM
            command_data[4] = 4; //PCNT
            timer1_state = timer1_mode.timer1_send_command;
            timer1.Enabled = true;

        }
        /// <summary>
        /// Replay runs one log line per tick while MFReplayerStatus is 2. Status 0 only stops the
        /// timer and resets the button; any other status does nothing on a tick.
        /// </summary>
        void ReplayTimer_Tick(object sender, System.EventArgs e)
        {
            //called at regular intervals to read data from log files and send them to process.

            if (MFReplayerStatus == 2)
            {

                // Each line of the file is passed to ProcessTrace in turn; the tick after the last
                // one moves to the next file or ends the replay.
                if (MFReplayerCurRecIndex < MFReplayerCurFileRec.Length)
                {

                    // ProcessTrace receives the raw line. SiteText is refreshed afterwards, so it
                    // shows any site ID that the line carried.
                    MFReplayerCurLine = MFReplayerCurFileRec[MFReplayerCurRecIndex];
                    ProcessTrace(MFReplayerCurLine);
                    MFReplayerCurRecIndex += 1;
                    SiteText.Text = MFSiteID;
                }
                else
                {
                    // This branch is reached on the tick just after the last line, when the index
                    // equals the line count.
                    if (MFReplayerCurRecIndex == MFReplayerCurFileRec.Length)
                    {
                        if (MFReplayerCurFilesIndex < MFReplayerChosenFiles.Length - 1)
                        {
                            MFReplayerCurFilesIndex += 1;
                            MFReplayerCurFile = MFReplayerChosenFiles[MFReplayerCurFilesIndex];
                            // The next chosen file is read into memory whole. A read error here is
                            // not caught.
                            MFReplayerCurFileRec = File.ReadAllLines(MFReplayerCurFile);
                            MFReplayerCurRecIndex = 0;

                            // The graph title names the file now playing.
                            MyGraph.Title.Text = MFReplayerCurFile + " ...";
                        }
                        else
                        {
                            // After the last file, the timer stops and the indexes and status go
                            // back to 0, so the next replay starts from the first file.
                            if (MFReplayerCurFilesIndex == MFReplayerChosenFiles.Length - 1)
                            {
                                this.ReplayTimer.Enabled = false;
                                ReplayButton.FlatAppearance.BorderColor = Color.White;
                                ReplayButton.BackColor = Color.LightGray;
                                MFReplayerCurRecIndex = 0;
                                MFReplayerCurFilesIndex = 0;
                                MFReplayerStatus = 0;

                            }
                        }
                    }
                }
            }
            else if (MFReplayerStatus == 0)
            {
                // Status 0 can be set elsewhere, for example by the search button. The next tick
                // then stops the timer and greys the button.
                this.ReplayTimer.Enabled = false;
                ReplayButton.FlatAppearance.BorderColor = Color.White;
                ReplayButton.BackColor = Color.LightGray;
            }
        }

        private void C_button1_search_Click(object sender, EventArgs e)
        {

            // With timer1 running, the button acts as disconnect; with it stopped, it starts a
            // device scan.
            if (this.timer1.Enabled == true)
            {

                SetMFRun();

                C_button1_search.Text = my_language.get_string_from_control_name("M_search");

                // Clears every parameter's stat and the InitCheck flags, so the next connection
                // reads all parameters again.
                for (int n = 0; n < MFParamList.Length; n++)
                {
                    MFParamList[n].stat = 0;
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
                // DisconnectClicked records that the user ended the link.
                DisconnectClicked = 1;

                button_connected.BackColor = Color.LightGray;



            }
            else
            {
                // Only a replay in state 1 is stopped here; state 2 is left running.
                if (MFReplayerStatus == 1)
                {
                    MFReplayerStatus = 0;
                    ReplayButton.BackColor = Color.LightGray;
                    ReplayTimer.Enabled = false;
                }
                C_button1_search.Text = my_language.get_string_from_control_name("M_scanning");
                // The command buttons stay disabled during the scan.
                C_button_send.Enabled = false;
                C_button_set_4_ma.Enabled = false;
                C_button_set_20_ma.Enabled = false;
                C_button_set_poll_address.Enabled = false;
                C_button_get.Enabled = false;
                C_button_set.Enabled = false;
                ResumemA_button.Enabled = false;

                timer1_state = timer1_mode.timer1_send_address;
                // A silent address must time out for the scan to move on.
                my_communications.CheckElapse = true;

                timer1.Enabled = true;
                // MFInitStatus 1 marks the start of initialisation. The get and set handlers act
                // only once it reaches 10.
                MFInitStatus = 1;

                // ShowDialog blocks this handler until the init form closes; the main form is then
                // shown again.
                InitParamFormHandle.ShowDialog();
                this.Show();
            }
        }

        private void C_button_set_Click(object sender, EventArgs e)
        {
            // A value is written only when a parameter is selected, no request is pending and
            // initialisation has reached 10. Empty input is ignored.
            if (comboBox1.SelectedIndex != -1)
            {
                byte[] data;
                String s = comboBox1.Text;
                int index = get_index_pnumber_string(s);
                int pnum;
                int NewParamVal = 0;
                // Throws, with no catch, if the text after the first character is not a whole
                // number.
                pnum = Convert.ToInt32(comboBox1.Text.Substring(1, comboBox1.Text.Length - 1));
                if (HartRqPending == 0 && MFInitStatus == 10)
                {
                    if (textBox4.Text != "")
                    {
                        if (pnum > 800)
                        {
                            command_data[0] = 1; //set variable.
                            command_data[1] = 0; //set unused to zero.
                            // The table row index goes into one byte. A value of -1 from a failed
                            // lookup becomes 255 when cast.
                            command_data[2] = (byte)index;  //will variable.
                            command_data[3] = 1; //PNUM
                            command_data[4] = 4; //PCNT

                            //this code should work for all types....byte manipulation etc....

                            data = BitConverter.GetBytes(get_single_from_string(textBox4.Text));

                            // BitConverter uses the machine's byte order, which is little-endian
                            // on the usual x86 hosts. The bytes are copied in reverse so the most
                            // significant byte goes first. Example: 1.0f gives 00 00 80 3F, sent
                            // as 3F 80 00 00.
                            command_data[5] = data[3];
                            command_data[6] = data[2];
                            command_data[7] = data[1];
                            command_data[8] = data[0];


                            send_hart_command_number = 123;
                            send_hart_command_len = 9; //don't forget to set this too!
                            // single_command_send lets populate_text_boxes show the reply in
                            // textBox4.
                            single_command_send = true;
                            timer1_state = timer1_mode.timer1_send_command;
                            timer1.Enabled = true;

                        }
                        else if (MFComMode == 50 && MFInitStatus == 10)
                        {
                            try
                            {
                                // Text-protocol values must be whole numbers from 0 to 59999. Bad
                                // text shows a message and sets -1, so nothing is sent. Example:
                                // P12 set to 300 sends "/P12:300".
                                NewParamVal = Convert.ToInt32(textBox4.Text);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(my_language.UserMsgListMsg[0]);
                                NewParamVal = -1;
                            }
                            if (NewParamVal > -1 && NewParamVal < 60000)
                            {
                                s = "/P" + pnum + ":" + NewParamVal;
                                MFSendCommand(s);
                            }
                        }
                        // currentParamAdd is set even when no command went out;
                        // populate_text_boxes uses it to match the reply to the parameter.
                        this.currentParamAdd = pnum;
                        StatusLabel.Text = my_language.UserMsgListMsg[7];
                    }

                }
            }
        }

        /// <summary>
        /// Reads the selected parameter. Numbers above 800 use a staged read for timer1; lower
        /// numbers send "/P" and the number, for example "/P12".
        /// </summary>
        private void C_button_get_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex != -1)
            {
                String s = comboBox1.Text;
                int index = get_index_pnumber_string(s);
                int pnum = Convert.ToInt32(comboBox1.Text.Substring(1, comboBox1.Text.Length - 1));
                if (HartRqPending == 0 && MFInitStatus == 10)
                {
                    if (pnum > 800)
                    {
                        timer1.Enabled = false;
                        send_hart_command_number = 123;
                        send_hart_command_len = 5;
                        command_data[0] = 0; //set unused to zero.
                        command_data[1] = 0;  //read
                        command_data[2] = (byte)index; //will variable.
                        command_data[3] = 1; //PNUM
                        command_data[4] = 4; //PCNT
                        single_command_send = true;
                        timer1_state = timer1_mode.timer1_send_command;
                        timer1.Enabled = true;
                        textBox4.Text = "";


                    }
                    else if (MFComMode == 50 && MFInitStatus == 10)
                    {
                        textBox4.Text = "";
                        MFSendCommand("/P" + pnum);
                    }
                }
                // These two lines run even when no request was sent because one was pending or
                // initialisation was unfinished.
                this.currentParamAdd = pnum;
                StatusLabel.Text = my_language.UserMsgListMsg[6];
            }
        }

        private void C_button_set_poll_address_Click(object sender, EventArgs e)
        {
            //change address....

            timer1.Enabled = false;
            // int.Parse throws, with no catch, on non-numeric text. The cast to byte keeps only
            // the low 8 bits, so 256 becomes 0.
            int addr = int.Parse(textBox2.Text, NumberStyles.Number, CultureInfo.InvariantCulture);
            command_data[0] = (byte)addr;


            if (addr > 0) command_data[1] = 0; else command_data[1] = 1;//must set lsbit ONLY if address is zero...or it wont allow us to change it back...
            // Two data bytes are sent: the address and the flag byte.
            send_hart_command_number = 6;
            send_hart_command_len = 2;


            timer1_state = timer1_mode.timer1_send_command;
            timer1.Enabled = true;
        }

        private void C_button_send_Click(object sender, EventArgs e)
        {
            if (HartRqPending == 0)
            {
                timer1.Enabled = false;
                // The value from textBox7 goes out as a 4-byte float with the most significant
                // byte first, the same packing as in C_button_set_Click.
                send_hart_command_number = 40;
                send_hart_command_len = 4;

                byte[] bytes = BitConverter.GetBytes(get_single_from_string(textBox7.Text));
                command_data[0] = bytes[3];
                command_data[1] = bytes[2];
                command_data[2] = bytes[1];
                command_data[3] = bytes[0];

                timer1_state = timer1_mode.timer1_send_command;
                timer1.Enabled = true;
            }
        }

        private void C_button_set_4_ma_Click(object sender, EventArgs e)
        {
            if (HartRqPending == 0)
            {
                timer1.Enabled = false;

                // The value from textBox8 is packed with the most significant byte first for
                // command 45.
                byte[] bytes = BitConverter.GetBytes(get_single_from_string(textBox8.Text));


                command_data[0] = bytes[3];
                command_data[1] = bytes[2];
                command_data[2] = bytes[1];
                command_data[3] = bytes[0];


                timer1.Enabled = true;


                send_hart_command_number = 45;
                send_hart_command_len = 4;

                timer1_state = timer1_mode.timer1_send_command;
                timer1.Enabled = true;
            }
        }

        private void C_button_set_20_ma_Click(object sender, EventArgs e)
        {
            if (HartRqPending == 0)
            {
                timer1.Enabled = false;

                // The value from textBox9 is packed with the most significant byte first for
                // command 46.
                byte[] bytes = BitConverter.GetBytes(get_single_from_string(textBox9.Text));


                command_data[0] = bytes[3];
                command_data[1] = bytes[2];
                command_data[2] = bytes[1];
                command_data[3] = bytes[0];

                timer1.Enabled = true;


                send_hart_command_number = 46;
                send_hart_command_len = 4;

                timer1_state = timer1_mode.timer1_send_command;
                timer1.Enabled = true;
            }
        }



        private void C_Form1_Load(object sender, EventArgs e)
        {
            this.FlowTabActive = true; //flow tab is the active page on startup.

            SetupGraph(TraceGraph);


            update_tool_strip();


            this.Text = my_language.get_control_language_string_from_control_name("C_Form1");


            FlowSpeedo.firsttime = true;  //until we have updated the speedo face....
            FlowSpeedo.AnimationAllowed = true;

            // The speedo is drawn off-screen in a 370 × 380 buffer tied to the connection tab's
            // graphics; img1 is then drawn at (10, 10) as the face.
            FlowSpeedo.DrawingRectangle = new Rectangle(0, 0, 370, 380);
            FlowSpeedo.buff = BufferedGraphicsManager.Current.Allocate(C_tabPage_connection.CreateGraphics(), FlowSpeedo.DrawingRectangle);
            FlowSpeedo.surface = FlowSpeedo.buff.Graphics;
            FlowSpeedo.surface.PixelOffsetMode = PixelOffsetMode.HighQuality;
            FlowSpeedo.surface.SmoothingMode = SmoothingMode.HighQuality;
            // StartAngle is the gauge zero; ProcessSpeedo measures from it too.
            FlowSpeedo.CurrentAngle = FlowSpeedo.StartAngle;
            FlowSpeedo.surface.FillRectangle(Brushes.Snow, FlowSpeedo.DrawingRectangle);
            FlowSpeedo.surface.DrawImageUnscaled(FlowSpeedo.img1, new Point(10, 10));


            // The DoWork handler is attached here, so the speedo worker does nothing if it runs
            // before Load.
            SpeedoWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(SpeedoWorker_DoWork);

            // The data folder sits at the root of the system drive. Its name is message 14 of the
            // language strings; for example, a system directory on C: gives "C:\" plus that name.
            MFFolder = Path.GetPathRoot(System.Environment.SystemDirectory + Path.DirectorySeparatorChar) + my_language.UserMsgListMsg[14];

            if (!(Directory.Exists(MFFolder))) // Create the MicroFlo-I data folder if it doesn't exist
            {
                try
                {
                    Directory.CreateDirectory(MFFolder);
                }
                catch (Exception)
                {
                    // Ignore errors in this part
                }


            }

            // If either folder could not be created, the errors were swallowed, and reading or
            // writing the ini file below can then throw.
            if (!(Directory.Exists(MFFolder + "\\Init"))) // Create the MicroFlo-I Init folder if it doesn't exist
            {
                try
                {
                    Directory.CreateDirectory(MFFolder + "\\Init");
                }
                catch (Exception)
                {
                    // Ignore errors in this part
                }

            }
            String FilePath = MFFolder + "\\Init";
            String DefaultFile = FilePath + "\\DefaultFolder.ini";


            string[] lines;

            if (File.Exists(DefaultFile))
            {
                lines = File.ReadAllLines(DefaultFile);
                // The first line of DefaultFolder.ini is the working folder. An empty file throws
                // here, since lines has no element 0.
                MFWorkFolder = lines[0];
            }
            else
            {
                MFWorkFolder = MFFolder;
                // A missing ini file is created, holding the data folder as the working folder.
                using (StreamWriter writer = new StreamWriter(DefaultFile, false))
                {

                    writer.WriteLine(MFFolder);
                    writer.Close(); //close top file.
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread. It turns MFFlowVel into a needle angle scaled
        /// against MFFlowScaleMax, then animates from the current angle when animation is allowed.
        /// </summary>
        private void ProcessSpeedo(BackgroundWorker worker, DoWorkEventArgs e)
        {

            // Find new angle to set
            FlowSpeedo.FinalAngle = FlowSpeedo.StartAngle + MFFlowVel * FlowSpeedo.AngleRange / MFFlowScaleMax;
            // Only the upper end is clamped, so a negative MFFlowVel gives an angle below StartAngle.
            // Example: with AngleRange 270 and MFFlowScaleMax 10, a flow of 5 gives 235 + 135 =
            // 370.
            if (FlowSpeedo.FinalAngle > FlowSpeedo.EndAngle) FlowSpeedo.FinalAngle = FlowSpeedo.EndAngle;


            if (FlowSpeedo.AnimationAllowed) Animate(FlowSpeedo.CurrentAngle, FlowSpeedo.FinalAngle, worker, e);



        }

        private void SpeedoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // as gives null if the event came from something other than a BackgroundWorker.
            BackgroundWorker worker = sender as BackgroundWorker;
            ProcessSpeedo(worker, e);
        }

        private void logonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Login LoginForm = new Login(this.Icon);

            // The login dialog is modal; the combo box is repopulated after it closes.
            LoginForm.ShowDialog();
            populate_combo_box();
            LoginForm.Dispose();
            // Compares by enum order. Only a timer that has reached or passed the send_finished
            // step is moved to the logon step; an exchange still in progress is left alone.
            if (timer1_state >= timer1_mode.timer1_send_finished)
            {
                this.timer1_state = timer1_mode.timer1_logon;

            }


        }
    }
}
