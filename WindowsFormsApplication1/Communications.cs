/*
 * Drives a HART-style exchange over a serial port at 1200 baud with odd parity.
 * create_string_from_command builds a frame of preambles, delimiter, address, command, byte count,
 * data and an XOR check byte, raises RTS and writes it, and rts_timer drops RTS once the frame
 * should have left. Received bytes go one at a time into the decode_hart_byte state machine,
 * either from DataReceived or, under Mono, from poll_timer. A verified frame sets got_hart_data
 * and stops rx_timeout_timer; if CheckElapse is set and no frame arrives, the timer's third tick
 * sets rx_timeout instead. Callers poll these flags and then read hart_command, no_of_bytes and
 * Hart_rx_data, while send_data writes raw bytes with fixed RTS timing and no framing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Globalization;

namespace WindowsFormsApplication1
{
    class Communications
    {
        /// <summary>
        /// Shared by every method here; it is opened lazily by create_string_from_command or
        /// send_data, not by the constructor.
        /// </summary>
        public SerialPort comPort = new SerialPort();
        /// <summary>
        /// Its 800 ms interval is replaced by 2000 ms in create_string_from_command, and it is
        /// started only at the end of a transmit when CheckElapse is set.
        /// </summary>
        public System.Timers.Timer rx_timeout_timer = new System.Timers.Timer(800);
        /// <summary>
        /// Its interval is recomputed for each frame from the frame length, and its handler
        /// disables it, so RTS falls once per transmitted frame.
        /// </summary>
        private System.Timers.Timer rts_timer = new System.Timers.Timer(100);
        /// <summary>
        /// Mono's SerialPort never raises DataReceived, so under Mono this timer runs the same
        /// reading loop while bytes wait.
        /// </summary>
        private System.Timers.Timer poll_timer = new System.Timers.Timer(20);
        /// <summary>
        /// Ticks of rx_timeout_timer since the last good frame; reset on the third tick and
        /// whenever a frame's check byte matches.
        /// </summary>
        private int timeOutCount = 0;
        /// <summary>
        /// When 1, long-address frames set bit 7 of _Device_type[0] and send that byte first;
        /// otherwise the polling address masked to six bits is sent.
        /// </summary>
        private int master = 1;
        private byte[] _Device_type = new byte[2];
        private byte[] _Device_id = new byte[3];
        private int carrier_on_delay = 0;
        /// <summary>
        /// State of decode_hart_byte, 0 to 8, kept between calls so that one frame can arrive
        /// spread over many DataReceived events.
        /// </summary>
        private int hart_decode_mode = 0;
        private byte delimiter = 0;
        /// <summary>
        /// Running XOR of every received byte from the delimiter through the last data byte,
        /// compared with the trailing check byte.
        /// </summary>
        private byte check_byte = 0;
        private int address_count = 0;
        /// <summary>
        /// Number of expansion bytes, taken from bits 5 and 6 of the delimiter.
        /// </summary>
        private byte expansion_bytes = 0;
        public string _portName = "Com1";
        private byte hart_byte_count = 0;
        private byte byte_count = 0;
        /// <summary>
        /// Data field of the last decoded frame, filled by byte_count; 300 bytes cover the largest
        /// count of 255.
        /// </summary>
        private byte[] hart_rx_data = new byte[300];
        public byte Device_polling_address { get; set; }
        public bool rx_timeout { get; set; }
        public bool got_hart_data { get; set; }
        public byte hart_command { get; set; }
        public byte no_of_bytes { get; set; }
        /// <summary>
        /// Raw bytes of the frame being received; filling stops silently at 300 bytes, and myBufLen
        /// returns to 0 when a frame ends or the search restarts.
        /// </summary>
        public byte[] myBuf = new byte[300];
        public int myBufLen = 0;
        /// <summary>
        /// When false, the end of a transmit never starts rx_timeout_timer, so rx_timeout is not
        /// raised for that request.
        /// </summary>
        public bool CheckElapse = false;

        public Communications()
        {
            // Same line settings as OpenPort; only the port name and framing are set here.
            comPort.PortName = _portName;
            comPort.BaudRate = 1200;
            comPort.Parity = Parity.Odd;
            comPort.StopBits = StopBits.One;
            comPort.DataBits = 8;
            comPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(comPort_DataReceived);
            rx_timeout_timer.Elapsed += new System.Timers.ElapsedEventHandler(rx_timeout_timer_elapsed);
            rts_timer.Elapsed += new System.Timers.ElapsedEventHandler(rts_timer_elapsed);
            // Type.GetType finds Mono.Runtime only under the Mono runtime, so polling is added
            // there and DataReceived alone is relied on elsewhere.
            if (Type.GetType("Mono.Runtime") != null)
            {
                poll_timer.Elapsed += new System.Timers.ElapsedEventHandler(poll_timer_elapsed);
                poll_timer.Enabled = true;
            }
            got_hart_data = false;
            rx_timeout = false;
        }

        public void set_com_port(string comport)
        {
            // SerialPort refuses a new PortName while open, so this takes effect on the next Open.
            comPort.PortName = comport;
        }

        /// <summary>
        /// Hands out and replaces the array itself, not a copy; create_string_from_command sets bit
        /// 7 of element 0 in this same array.
        /// </summary>
        public byte[] Device_type
        {
            get
            {
                return _Device_type;
            }
            set
            {
                _Device_type = value;
            }
        }

        /// <summary>
        /// Only the first no_of_bytes entries belong to the last frame; later entries can be left
        /// from a longer earlier reply.
        /// </summary>
        public byte[] Hart_rx_data
        {
            get
            {
                return hart_rx_data;
            }
        }

        /// <summary>
        /// set_device_id writes into this same array and returns it, so holders of the old
        /// reference see the change.
        /// </summary>
        public byte[] Device_id
        {
            get
            {
                return _Device_id;
            }
            set
            {
                _Device_id = value;
            }
        }

        /// <summary>
        /// Reads one byte at a time so that each byte passes through decode_hart_byte in order; a
        /// complete frame with a matching check byte sets got_hart_data and stops the receive
        /// timeout. It runs on a SerialPort or timer thread, not the UI thread.
        /// </summary>
        private void comPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {//read_com_port
            byte[] rx_data = new byte[2];
            while (comPort.BytesToRead > 0)
            {
                comPort.Read(rx_data, 0, 1);
                if (decode_hart_byte(rx_data[0]))
                {
                    got_hart_data = true;
                    rx_timeout_timer.Enabled = false;
                }
            }
        }

        private void poll_timer_elapsed(object source, ElapsedEventArgs e)
        {
            // Never two reading loops at once: a tick that finds one running leaves.
            if (!Monitor.TryEnter(poll_timer))
                return;
            try
            {
                // IsOpen is checked first because BytesToRead throws on a closed port; the handler
                // ignores its event arguments, so null is passed.
                if (comPort.IsOpen && comPort.BytesToRead > 0)
                    comPort_DataReceived(comPort, null);
            }
            finally
            {
                Monitor.Exit(poll_timer);
            }
        }

        /// <summary>
        /// Returns true only when the port could not be opened, and false once the frame has gone
        /// to Write. "Short" selects a one-byte address; any other text selects five bytes from
        /// _Device_type and _Device_id. Example, short address with len 0: bytes 0-4 are 0xFF, 5 is
        /// 0x02, 6 is the polling address with bit 7 set, 7 the command, 8 the count 0, 9 the XOR
        /// of bytes 5-8, so txLen is 10.
        /// </summary>
        public bool create_string_from_command(byte command, byte[] data, int len, string addressing_mode)
        {
            byte[] Send_buf = new byte[255];
            int txLen = 0;
            byte checksum = 0;
            int startIndex = 0;
            bool error = false;
            // After the preambles this becomes the write index, while startIndex keeps the
            // position where the checksum begins.
            int no_of_preambles = 5;

            if (rx_timeout_timer.Enabled)
                rx_timeout_timer.Enabled = false;
            // Set before any transmit so the 2000 ms tick applies whenever rts_timer starts the
            // timer.
            rx_timeout_timer.Interval = 2000;
            Array.Clear(Send_buf, 0, Send_buf.Length);
            for (int i = 0; i < no_of_preambles; i++)
                Send_buf[i] = 0xFF;
            startIndex = no_of_preambles;
            if (addressing_mode == "Short")
            { //short address
                Send_buf[no_of_preambles++] = 0x02;
                //mask the byte for polling address
                Send_buf[no_of_preambles] = (byte)(Device_polling_address | 0x80);
                no_of_preambles++;
            }
            else
            {
                Send_buf[no_of_preambles++] = 0x82; //start code long address
                int msb; //most significant bit set if master
                if (master == 1)
                {
                    // Changes the stored device type in place, so the bit stays set for later
                    // frames and for readers of Device_type.
                    _Device_type[0] |= 0x80;
                    msb = _Device_type[0];
                }
                else
                { //if only slave
                    msb = Device_polling_address & 0x3F;
                }
                Send_buf[no_of_preambles++] = (byte)msb;
                Send_buf[no_of_preambles++] = _Device_type[1];
                Send_buf[no_of_preambles++] = _Device_id[0];
                Send_buf[no_of_preambles++] = _Device_id[1];
                Send_buf[no_of_preambles++] = _Device_id[2];
            }//end else long address
               
            Send_buf[no_of_preambles++] = command;
            Send_buf[no_of_preambles++] = (byte)len;

            // data must hold at least len bytes, and the whole frame must fit in Send_buf's 255
            // bytes: with a long address that is 14 + len bytes, so len is at most 241.
            if (len > 0)
            {
                for (int i = 0; i < len; i++)
                {
                    Send_buf[i + no_of_preambles] = data[i];
                }
                no_of_preambles += len;
            }
            // Steps back to the last filled index because create_checksum_from_array includes its
            // end index; the post-increment in the call then restores the position for the check
            // byte.
            no_of_preambles--;
            checksum = create_checksum_from_array(Send_buf, startIndex, no_of_preambles++);
            Send_buf[no_of_preambles++] = checksum;
            txLen = no_of_preambles;
            if (!comPort.IsOpen)
            {
                // OpenPort returns true on failure, so success waits 500 ms and failure sets error
                // and skips the transmit.
                if (!OpenPort())
                    Thread.Sleep(500); //will probably generate a comms time out anyway when close/open on another port
                else
                    error = true;
            }
            
            if (!error)
            {
                // Leftover input is drained and both flags are cleared so that old bytes and old
                // results are not taken as the reply to this request.
                while (comPort.BytesToRead > 0)
                    comPort.ReadByte();
                rx_timeout = false;
                got_hart_data = false;

                // At 1200 baud one byte with start, parity and stop bits is 11 bits, about 9.17
                // ms. For txLen 10 and a carrier_on_delay of 0, RTS is held for about 92 ms.
                float rts_time = (txLen * 9.2F) + carrier_on_delay;
                rts_timer.Interval = (int)rts_time; //timing needed for carrier on
                comPort.RtsEnable = true;
                Thread.Sleep(5);
                // The timer starts just before Write, so its frame-length period runs alongside
                // the transmission.
                rts_timer.Enabled = true;
                
                
                comPort.Write(Send_buf, 0, txLen);
            }
            return error;
        }//end create data

        /// <summary>
        /// Ends the transmit by turning RTS off and DTR on. It also disables itself, so it fires
        /// once per frame, and it starts the reply timeout only when CheckElapse is set.
        /// </summary>
        private void rts_timer_elapsed(object source, ElapsedEventArgs e)
        {//get_hart_rx_buffer
            comPort.RtsEnable = false;
            comPort.DtrEnable = true;
            rts_timer.Enabled = false;
            if (CheckElapse)
                rx_timeout_timer.Enabled = true;
        }

        /// <summary>
        /// With the 2000 ms interval set at transmit, rx_timeout is raised on the third tick, about
        /// 6 s after the timer starts, unless a good frame has stopped it first. The timer keeps
        /// running after that, and the count starts over.
        /// </summary>
        private void rx_timeout_timer_elapsed(object source, ElapsedEventArgs e)
        {//check_rx_time_out
            //if this is called and rx is up then check for rx complete
            timeOutCount++;
            if (timeOutCount > 2)
            {
                if (!got_hart_data)
                    rx_timeout = true;
                timeOutCount = 0;
            }

        }

        /// <summary>
        /// Advances the receive state machine by one byte and returns true only for the byte that
        /// completes a frame with a matching XOR check. Mode 0 waits for a 0xFF preamble. Mode 1
        /// skips further preambles and accepts only delimiter 0x06 or 0x86. Modes 2 and 3 take one
        /// or five address bytes, 4 an expansion byte, 5 the command, 6 the count, 7 the data and 8
        /// the check byte.
        /// </summary>
        public bool decode_hart_byte(byte data)
        {//decode_hart_buffer
            int i;
            bool good_data = false;
            // Bytes past 300 are dropped from the raw copy, but decoding carries on.
            if (myBufLen < myBuf.Length)
                myBuf[myBufLen++] = data;
            switch (hart_decode_mode)
            {
                case 0:
                    // While searching, the raw buffer is zeroed on every byte; myBufLen stays at 1
                    // after a 0xFF and goes back to 0 otherwise.
                    for (i = 0; i < myBuf.Length; i++)
                        myBuf[i] = 0;
                    if (data == 0xFF)
                        hart_decode_mode = 1;
                    else
                        myBufLen = 0;
                    break;
                case 1: //get delimiter
                    if (data != 0xFF)       // added so can have more than 5 preambles
                    {
                        if ((data == 6) || (data == 0x86)) //short frame or long frame
                        {
                            delimiter = data;
                            check_byte = 0;
                            check_byte ^= data;
                            if ((delimiter & 0x80) == 0x80) //Long frame
                            {
                                address_count = 0;
                                hart_decode_mode = 3;
                            }
                            else
                            {
                                hart_decode_mode = 2;
                            }
                            // Bits 5 and 6 are shifted down. For both accepted delimiters, 0x06
                            // and 0x86, these bits are clear, so the result is 0 and mode 4 is not
                            // entered.
                            expansion_bytes = (byte)((delimiter & 0x60) / 0x20);
                        }
                        else
                        {
                            hart_decode_mode = 0;
                        }
                    } //not FF
                    break;
                case 2: //short frame get 1 addres byte
                    check_byte ^= data;
                    if (expansion_bytes == 1)
                        hart_decode_mode = 4;
                    else
                        hart_decode_mode = 5;
                    break;
                case 3: //long frame get 5 addres bytes
                    check_byte ^= data;
                    // Post-increment: bytes seen at counts 0 to 3 stay in this mode, and the fifth
                    // byte, seen at count 4, moves on.
                    if (address_count++ >= 4)
                    {
                        if (expansion_bytes == 1)
                            hart_decode_mode = 4;
                        else
                            hart_decode_mode = 5;
                    }
                    break;
                case 4: //expansion bytes get 3 bytes for MT
                    hart_decode_mode = 5;
                    check_byte ^= data;
                    break;
                case 5: //hart command
                    hart_command = data;
                    check_byte ^= data;
                    hart_decode_mode = 6;
                    break;
                case 6: //byte count
                    no_of_bytes = data;
                    hart_byte_count = data;
                    check_byte ^= data;
                    byte_count = 0;
                    // A count of 0 goes straight to the check byte.
                    if (hart_byte_count > 0)
                        hart_decode_mode = 7;
                    else
                        hart_decode_mode = 8;
                    break;
                case 7: //data
                    hart_rx_data[byte_count] = data;
                    check_byte ^= data;
                    // byte_count stops at no_of_bytes, at most 255, which keeps writes inside the
                    // 300-byte hart_rx_data.
                    if (++byte_count >= no_of_bytes)
                        hart_decode_mode = 8;
                    break;
                case 8: //check byte
                    // On a match the search starts again, so a check byte of 0xFF cannot match
                    // the next reply's first preamble and report this frame twice.
                    if (check_byte == data)
                    {
                        good_data = true;
                        timeOutCount = 0;
                        myBufLen = 0;
                        hart_decode_mode = 0;
                    }
                    else
                    {
                        hart_decode_mode = 0;
                        myBufLen = 0;
                    }
                    break;
                default:
                    hart_decode_mode = 0;
                    myBufLen = 0;
                    break;
            }//end switch
            return good_data;
        }//end decode_hart_byte()

        /// <summary>
        /// Raw write without framing; RTS is held 60 ms before the write for carrier turn-on, and
        /// after it for at least 90 ms or about 9.2 ms a byte at 1200 baud, until the bytes are out.
        /// Nothing is written when the port cannot be opened.
        /// </summary>
        public void send_data(int offset, int len, params byte[] data)
        {
            // Opens with the port's current settings. On ArgumentOutOfRangeException, a port that
            // is open is closed and disposed; a closed one is set up like OpenPort but with
            // BaudRate 64 and opened again. Other failures are shown in a message box, and 50 ms
            // pass before the open check.
            if (!comPort.IsOpen)
            {
                try
                {
                    comPort.Open();
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    try
                    {
                        if (comPort.IsOpen)
                        {
                            comPort.Close();
                            comPort.Dispose();
                        }
                        else
                        {
                            comPort.Parity = Parity.Odd;
                            comPort.BaudRate = 64;
                            comPort.DataBits = 8;
                            comPort.StopBits = StopBits.One;
                            comPort.DtrEnable = true;
                            comPort.Handshake = Handshake.None;
                            comPort.Open();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.Message);
                }
                Thread.Sleep(50);
            }
            if (!comPort.IsOpen) return;
            comPort.RtsEnable = true;
            Thread.Sleep(60);
            comPort.Write(data, offset, len);
            Thread.Sleep(Math.Max(90, (int)(len * 9.2F)));
            comPort.RtsEnable = false;
       
        }

        /// <summary>
        /// Returns true on failure, not on success. An open port is closed and disposed before the
        /// 1200-baud settings are applied and it is reopened. On ArgumentOutOfRangeException, a
        /// port that is still closed gets one more attempt with BaudRate 64, and a failure there or
        /// any other exception returns true.
        /// </summary>
        public bool OpenPort()
        {
            bool Open_error = false;
            try
            {
                if (comPort.IsOpen)
                {
                    comPort.Close();
                    comPort.Dispose();
                }
                comPort.Parity = Parity.Odd;
                comPort.BaudRate = 1200;
                comPort.DataBits = 8;
                comPort.StopBits = StopBits.One;
                comPort.DtrEnable = true;

                comPort.Handshake = Handshake.None;
                comPort.Open();
            }
            catch (System.ArgumentOutOfRangeException)
            {
                try
                {
                    if (comPort.IsOpen)
                    {
                        comPort.Close();
                        comPort.Dispose();
                    }
                    else
                    {
                        comPort.Parity = Parity.Odd;
                        comPort.BaudRate = 64;
                        comPort.DataBits = 8;
                        comPort.StopBits = StopBits.One;
                        comPort.DtrEnable = true;

                        comPort.Handshake = Handshake.None;
                        comPort.Open();
                    }
                }
                catch (Exception)
                {
                    Open_error = true;
                }
            }
            catch (Exception)
            {
                Open_error = true;
            }
            return Open_error;
        }

        /// <summary>
        /// Parses a decimal number and splits it big-endian into the three bytes of _Device_id,
        /// returning that same array. Example: "1193046" is 0x123456, giving 0x12, 0x34, 0x56. For
        /// values above 16777215 only the low byte of the top part is kept, negative values give 0,
        /// 0, 0, and text that is not a number makes int.Parse throw.
        /// </summary>
        public byte[] set_device_id(string address)
        {//returns 3 byte array of device address (id) from string, used in long frame addressing
            int address1 = int.Parse(address, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture);
            int divisor;
            _Device_id[0] = 0;
            _Device_id[1] = 0;
            _Device_id[2] = 0;
            if (address1 > 65535)
            {//Manufacturers id
                divisor = address1 / 65536;
                _Device_id[0] = (byte)divisor;
                address1 -= divisor * 65536;
            }
            if (address1 >= 256)
            {
                divisor = address1 / 256;
                _Device_id[1] = (byte)divisor;
                address1 -= divisor * 256;
            }
            if (address1 > 0)
                _Device_id[2] = (byte)address1;
            return _Device_id;
        }

        /// <summary>
        /// XOR of array[start_point] through array[end], with both ends included; when end is below
        /// start_point the result is 0.
        /// </summary>
        private byte create_checksum_from_array(byte[] array, int start_point, int end)
        {
            byte checksum = 0;
            for (int i = start_point; i <= end; i++)
                checksum ^= array[i];
            return checksum;
        }
   }//end of class
}//end of name space
