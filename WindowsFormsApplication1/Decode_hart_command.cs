/*
 * Decodes the data field of one received reply into public fields of a new instance, chosen by
 * command number, with all the work done in the constructor. hart_data[0] is stored in
 * Globals.device_status_code before the command is examined. Commands 0, 1, 2 and 123 fill this
 * object's identity, unit and float fields, and 122 fills Globals. Commands 128 and 131 copy raw
 * bytes and decode them as UTF-8, and other commands are ignored. no_values returns the value
 * count: 1 unless command 123 supplies one.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WindowsFormsApplication1
{
    class Decode_hart_command
    {
        public int tx_no_preambles = 0;
        public int Device_id_lng = 0;
        public int parameter_offset { get; set; }
        public int measurement_units { get; set; }
        public int hardware_revision;
        public int software_revision;
        public int protocol_revision;
        public int device_revision;
        public int Device_profile;
        public string MFData;
        public byte[] Device_type = new byte[2];
        public byte[] Device_id = new byte[3];
        public byte[] Manufacturers_ID = new byte[2];
        public byte[] private_label_distributor_code = new byte[2];
        /// <summary>
        /// Scratch buffer used to reverse the four bytes of each float.
        /// </summary>
        private byte[] data = new byte[4];
        /// <summary>
        /// Floats by value number; command 123 stores each at parameter_offset plus its position,
        /// bounded by the 150 entries.
        /// </summary>
        public float[] value = new float[150];
        public float[] data_array = new float[150];
        /// <summary>
        /// Text bytes of commands 128 and 131; only the first MFByteLen come from the reply.
        /// </summary>
        public byte[] MFByte = new byte[300];
        public int MFByteLen = 0;
        public const int MFCommandNumber = 128;
        public const int MFModeCommandNumber = 131;
        
        /// <summary>
        /// hart_data must contain every index the chosen command reads, up to 23 for command 0; len
        /// is used only by commands 128 and 131.
        /// </summary>
        public Decode_hart_command(byte Hart_command, byte[] hart_data, int len, out int no_values)
        {
            no_values = 1;
            Globals.device_status_code = hart_data[0];
            switch (Hart_command)
            {
                case 0: //read unique identifier
                    Device_type[0] = hart_data[3];
                    Device_type[1] = hart_data[4];
                    tx_no_preambles = hart_data[5];
                    protocol_revision = hart_data[6];
                    device_revision = hart_data[7];
                    software_revision = hart_data[8];
                    // Keeps the top five bits of byte 9.
                    hardware_revision = hart_data[9] >> 3;
                    Device_id[0] = hart_data[11];
                    Device_id[1] = hart_data[12];
                    Device_id[2] = hart_data[13];
                    // Big-endian 24-bit number: bytes 0x12, 0x34, 0x56 give 1193046, the same form
                    // set_device_id in Communications splits back into bytes.
                    Device_id_lng = hart_data[11] * 65536 + hart_data[12] * 256 + hart_data[13];
                    int device_configuration_change_counter = hart_data[15];
                    // Byte 16 is the high byte and byte 17 the low byte.
                    int extended_field_device_status = hart_data[17] + 256 * hart_data[16];
                    Manufacturers_ID[0] = hart_data[19];
                    Manufacturers_ID[1] = hart_data[20];
                    private_label_distributor_code[0] = hart_data[21];
                    private_label_distributor_code[1] = hart_data[22];
                    Device_profile = hart_data[23];
                    break;
                case 1: //read primary variable
                    // The unit code at index 2 maps to this program's 1 to 5; any other code
                    // leaves measurement_units unchanged.
                    switch(hart_data[2])
                    {
                        case 45: //inH20
                            measurement_units = 1;
                            break;
                        case 48: //Bar
                            measurement_units = 2;
                            break;
                        case 49: //mBar
                            measurement_units = 3;
                            break;
                        case 44: //inHg
                            measurement_units = 4;
                            break;
                        case 47: //torr
                            measurement_units = 5;
                            break;
                    }//end switch
                    // Bytes 3 to 6 hold a big-endian float, and reversing them lets BitConverter
                    // read it on a little-endian machine. Example: 0x3F, 0x80, 0x00, 0x00 gives
                    // 1.0.
                    data[0] = hart_data[6];
                    data[1] = hart_data[5];
                    data[2] = hart_data[4];
                    data[3] = hart_data[3];
                    value[0] = BitConverter.ToSingle(data, 0);
                    break;

                case 2: //read_loop_current_and_percent_of_range
                    // Only unit code 45 is mapped; other codes leave measurement_units as it was.
                    if(hart_data[2] == 45)
                        measurement_units = 1;
                    // value[0] comes from bytes 2 to 5 and value[1] from bytes 6 to 9, each
                    // reversed from big-endian.
                    data[0] = hart_data[5];
                    data[1] = hart_data[4];
                    data[2] = hart_data[3];
                    data[3] = hart_data[2];
                    value[0] = BitConverter.ToSingle(data, 0);
                    data[0] = hart_data[9];
                    data[1] = hart_data[8];
                    data[2] = hart_data[7];
                    data[3] = hart_data[6];
                    value[1] = BitConverter.ToSingle(data, 0);
                    break;

                case 122:
                    Globals.s_cmd_122_status = hart_data[0];
                    Globals.s_cmd_122_log_on_as = hart_data[2];
                    // Any nonzero byte counts as write protected.
                    if (hart_data[3] == 0)
                        Globals.s_cmd_122_write_protect_status = false;
                    else
                        Globals.s_cmd_122_write_protect_status = true;
                    break;

                case MFCommandNumber: 
                    // The payload starts after the two leading bytes; a len of 2 or less copies
                    // nothing.
                    MFByteLen = len - 2;
                    for (int i = 0; i < MFByteLen; i++)
                    {
                        MFByte[i] = hart_data[2 + i];
                    }
                    // Decodes all 300 bytes of MFByte, so the zero bytes past MFByteLen appear in
                    // MFData as NUL characters.
                    MFData = Encoding.UTF8.GetString(MFByte);
                    break;

                case MFModeCommandNumber:
                    // Handled the same way as command 128.
                    MFByteLen = len - 2;
                    for (int i = 0; i < MFByteLen; i++)
                    {
                        MFByte[i] = hart_data[2 + i];
                    }
                    MFData = Encoding.UTF8.GetString(MFByte);
                    break;
                
                // Layout: write acknowledge at index 2, status at 3, first value index at 4, count
                // at 5, then floats from index 7 in big-endian groups of four.
                case 123:
                    int write_ack = hart_data[2];
                    int write_ack_status = hart_data[3];
                    parameter_offset = hart_data[4];
                    // Replaces the default count of 1 even when the status is nonzero and no value
                    // is read.
                    no_values = hart_data[5];
                    int read_buffer = hart_data[6];
                    // Both branches decode the same way; a nonzero status leaves value untouched.
                    if (write_ack == 0)
                    {//read_data
                        switch (write_ack_status)
                        {
                            case 0: //no error
                                // Stops at the count, at the end of value, or when a group's last
                                // byte would pass the end of hart_data. Example: offset 10 and
                                // count 2 fill value[10] from bytes 7-10 and value[11] from bytes
                                // 11-14.
                                for (int i = 0; i < no_values && i + parameter_offset < value.Length && (i * 4) + 10 < hart_data.Length; i++)
                                {
                                    data[0] = hart_data[(i * 4) + 10];
                                    data[1] = hart_data[(i * 4) + 9];
                                    data[2] = hart_data[(i * 4) + 8];
                                    data[3] = hart_data[(i * 4) + 7];
                                    value[i + parameter_offset] = BitConverter.ToSingle(data, 0);
                                }
                                break;
                        }//end write ack status
                    }
                    else
                    {//write data
                        switch (write_ack_status)
                        {
                            case 0: //no error
                                for (int i = 0; i < no_values && i + parameter_offset < value.Length && (i * 4) + 10 < hart_data.Length; i++)
                                {
                                    data[0] = hart_data[(i * 4) + 10];
                                    data[1] = hart_data[(i * 4) + 9];
                                    data[2] = hart_data[(i * 4) + 8];
                                    data[3] = hart_data[(i * 4) + 7];
                                    value[i + parameter_offset] = BitConverter.ToSingle(data, 0);
                                }
                                break;
                        }//end write ack status
                    }
                    break;
                
                default:
                    break;
            }//end switch
        }//end Decode_hart_command
        
    }//end of class
}//end of name space
