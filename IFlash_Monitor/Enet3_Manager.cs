/*
 * Frames, sends and decodes messages over a serial port, with all state held in static fields.
 * Outgoing commands are wrapped as '<', escaped payload, checksum, '>', and a 16-bit CRC of each
 * written array is stored so that an exact echo of it can be dropped on receipt.
 * Process_Enet_Manager reads bytes one at a time and routes them either to the framed-message
 * decoder or, after Start_Version_Upgrade, to a four-byte '{..}' reply matcher. A true result
 * means Incoming_Data_Buffer holds a finished reply. Start_Enet3_Manager must run first, because
 * it creates the buffer that the other methods use.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace IFlash_Monitor
{
    class Enet3_Manager
    {
        /// <summary>
        /// In normal mode this holds the unescaped bytes of the frame being read, and after a good
        /// frame the payload without its checksum byte. In version-upgrade mode it is a window of
        /// the last four bytes read. The payload stays until the next '&lt;' or reset, so read it
        /// before polling again.
        /// </summary>
        public static List<byte> Incoming_Data_Buffer;
        /// <summary>
        /// True from a '&lt;' until a reset; bytes that arrive while this is false are discarded.
        /// </summary>
        public static bool Is_Recieving_Data;
        /// <summary>
        /// Set after a 0x10 escape byte so that the next byte is decoded as '&lt;', '&gt;' or 0x10.
        /// </summary>
        public static bool Is_Expecting_For_Pad_Byte;
        public static bool Process_Version_Upgrade_Protocol;
        /// <summary>
        /// Both LED timers are set to 5 on each accepted reply (RX) or each write (TX); nothing in
        /// this class lowers them.
        /// </summary>
        public static int LED_RX_ON_TIMER;
        public static int LED_TX_ON_TIMER;

        /// <summary>
        /// CRC of the last array written, used to recognise that array coming back as an echo.
        /// </summary>
        static ushort Last_Message_Sent_CRC;
        /// <summary>
        /// Running CRC over every byte read since it was last zeroed.
        /// </summary>
        static ushort Current_In_Message_CRC;

        /// <summary>
        /// Creates the buffer on the first call and clears it on later calls, then zeroes all
        /// flags, timers and CRCs.
        /// </summary>
        public static void Start_Enet3_Manager()
        {
            if (Incoming_Data_Buffer == null)
            {
                Incoming_Data_Buffer = new List<byte>();
            }
            else
            {
                Incoming_Data_Buffer.Clear();
            }
            Is_Recieving_Data = false;
            Is_Expecting_For_Pad_Byte = false;
            Process_Version_Upgrade_Protocol = false;
            LED_RX_ON_TIMER = 0;
            LED_TX_ON_TIMER = 0;
            Last_Message_Sent_CRC = 0;
            Current_In_Message_CRC = 0;
        }

        public static void Start_Version_Upgrade()
        {
            // Clearing first keeps bytes from a half-read frame out of the four-byte reply window.
            Reset_Communication();
            Process_Version_Upgrade_Protocol = true;
        }

        public static void Stop_Version_Upgrade()
        {
            // Drops leftover window bytes so that the frame decoder starts clean.
            Reset_Communication();
            Process_Version_Upgrade_Protocol = false;
        }

        /// <summary>
        /// Reads until the port is empty or a reply is ready, so unread bytes can remain after a
        /// true return and are handled by the next call. Returns false on a null port, on no data,
        /// or when an exception is thrown, since the exception is swallowed.
        /// </summary>
        public static bool Process_Enet_Manager(SerialPort Port_Connection)
        {
            try
            {
                if ((Port_Connection != null) && (Port_Connection.BytesToRead > 0))
                {
                    while (Port_Connection.BytesToRead > 0)
                    {
                        byte[] b = new byte[1];
                        Port_Connection.Read(b, 0, 1);
                        // The CRC is updated before decoding, so it covers delimiters and escape
                        // bytes exactly as they arrived, the same form used when the sent CRC was
                        // computed.
                        Current_In_Message_CRC = Calculate_CRC(Current_In_Message_CRC, b[0]);

                        if (Process_Version_Upgrade_Protocol == true)
                        {
                            if (Process_Version_Upgrade_Data_Byte(b[0]) == true)
                            {
                                Last_Message_Sent_CRC = 0;
                                Current_In_Message_CRC = 0;
                                LED_RX_ON_TIMER = 5;
                                return true;
                            }
                        }
                        else
                        {
                            if (Process_Communication_Data_Byte(b[0], Port_Connection) == true)
                            {
                                // A valid frame whose wire bytes hash to the last written array's
                                // CRC is treated as that transmission echoed back. It is discarded
                                // and reading continues.
                                if (Current_In_Message_CRC == Last_Message_Sent_CRC)
                                {
                                    Reset_Communication();
                                    // Zeroing the sent CRC as well means a second identical frame
                                    // is not skipped.
                                    Last_Message_Sent_CRC = 0;
                                    Current_In_Message_CRC = 0;
                                    continue;
                                }
                                // The next frame's CRC starts from zero too.
                                Current_In_Message_CRC = 0;
                                LED_RX_ON_TIMER = 5;
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Decodes one byte of a '&lt;'...'&gt;' frame with 0x10 escapes. It returns true only on a
        /// '&gt;' that closes a frame whose checksum matches, and that leaves the payload in the
        /// buffer. Any protocol violation resets state to wait for the next '&lt;'.
        /// </summary>
        private static bool Process_Communication_Data_Byte(byte RcvdByte, SerialPort Port_Connection)
        {
            byte PC_Calc_CheckSum = 0;

            // '<' is tested first, so it restarts a frame even in the middle of one or right after
            // an escape byte.
            if (RcvdByte == (byte)'<') //Start msg (XCC): '<'
            {
                Reset_Communication();
                Is_Recieving_Data = true;
            }
            else if ((Is_Recieving_Data == true) && (RcvdByte == (byte)'>')) // End msg (XCC): '>'
            {
                // Frames of two bytes or fewer, counting the checksum, are rejected.
                if (Incoming_Data_Buffer.Count > 2)
                {
                    // A leading 0xff is left out of the sum. Example: the ACK <ff,ff,ff> buffers
                    // ff,ff,ff; the sum covers index 1 only, giving 0xff, which matches the last
                    // byte, so the buffer becomes ff,ff.
                    if (Incoming_Data_Buffer[0] == 0xff)
                    {
                        for (int i = 1; i < Incoming_Data_Buffer.Count - 1; ++i)
                        {
                            // The byte cast wraps the sum modulo 256, matching
                            // Insert_Byte_Into_Array.
                            PC_Calc_CheckSum = (byte)(PC_Calc_CheckSum + Incoming_Data_Buffer[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Incoming_Data_Buffer.Count - 1; ++i)
                        {
                            PC_Calc_CheckSum = (byte)(PC_Calc_CheckSum + Incoming_Data_Buffer[i]);
                        }
                    }
                    if (PC_Calc_CheckSum == Incoming_Data_Buffer[Incoming_Data_Buffer.Count - 1])
                    {
                        // Is_Recieving_Data stays true after this return.
                        Incoming_Data_Buffer.RemoveAt(Incoming_Data_Buffer.Count - 1);
                        return true;
                    }
                    else
                    {
                        Reset_Communication();
                    }
                }
                else
                {
                    Reset_Communication();
                }
            }
            else if (Is_Recieving_Data == true)
            {
                if (Is_Expecting_For_Pad_Byte == true)
                {
                    Is_Expecting_For_Pad_Byte = false;
                    if (RcvdByte == 0x01) // Pad byte for '<'
                    {
                        Incoming_Data_Buffer.Add((byte)'<');
                    }
                    else if (RcvdByte == 0x02) // Pad byte for '>'
                    {
                        Incoming_Data_Buffer.Add((byte)'>');
                    }
                    else if (RcvdByte == 0x10) // Pad byte for self '0x10'
                    {
                        Incoming_Data_Buffer.Add((byte)0x10);
                    }
                    else
                    {
                        // Any other byte after 0x10 is invalid and drops the frame.
                        Reset_Communication();
                    }
                }
                else if (RcvdByte == 0x10)
                {
                    Is_Expecting_For_Pad_Byte = true;
                }
                else
                {
                    Incoming_Data_Buffer.Add(RcvdByte);
                }
            }
            else
            {
                // Bytes outside a frame, including a stray '>', clear the state.
                Reset_Communication();
            }
            return false;
        }

        /// <summary>
        /// Keeps only the last four bytes and returns true when they read '{', any, any, '}', for
        /// example '{','*','x','}'. Those four bytes are left in the buffer.
        /// </summary>
        private static bool Process_Version_Upgrade_Data_Byte(byte RcvdByte)
        {
            Incoming_Data_Buffer.Add(RcvdByte);
            if (Incoming_Data_Buffer.Count > 4)
            {
                Incoming_Data_Buffer.RemoveAt(0);
            }
            if (Incoming_Data_Buffer.Count >= 4)
            {
                if ((Incoming_Data_Buffer[0] == (byte)'{') && (Incoming_Data_Buffer[3] == (byte)'}'))
                {
                    //Version Upgrade Ack or Nack protocol uses: {*,xx}
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false if Comm_Details is null or anything throws, such as a null port or a
        /// character above 255, which Convert.ToByte rejects. Checksum example with the non-Zaltazo
        /// APID, device ID 1 and data "A": 0x00+0x30+0x03+0x01+0x41 = 0x75.
        /// </summary>
        public static bool Send_Enet3_Command(SerialPort Port_Connection, string Data, Communication_Details_Object Comm_Details)
        {
            if (Comm_Details != null)
            {
                try
                {
                    List<byte> Data_List = new List<byte>();
                    byte[] Data_Array = null;
                    byte Check_Sum = 0;

                    //'<'
                    Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, (byte)60, false, false);
                    //Apply length if this is enet3
                    Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, 0, true, true);

                    //APID (0x30, 0x3 for Inbound or 0x2C, 0xf2 for Zaltazo Protocol)
                    if (Comm_Details.Is_Zaltazo == true)
                    {
                        Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, 0x2C, true, true);
                        Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, 0xF2, true, true);
                    }
                    else
                    {
                        Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, 0x30, true, true);
                        Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, 0x3, true, true);
                    }

                    //Insert the device ID
                    Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, Comm_Details.Device_ID, true, true);

                    //Add in data
                    for (int i = 0; i < Data.Length; ++i)
                    {
                        Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, Convert.ToByte(Data[i]), true, true);
                    }

                    //Checksum
                    Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, Check_Sum, true, false);

                    //'>'
                    Insert_Byte_Into_Array(ref Data_List, ref Check_Sum, (byte)62, false, false);

                    Data_Array = Data_List.ToArray();

                    // The CRC is taken over the escaped wire bytes, which is the form the reader
                    // hashes.
                    Update_Last_Message_Sent_CRC(Data_Array);
                    Port_Connection.Write(Data_Array, 0, Data_Array.Length);
                    LED_TX_ON_TIMER = 5;
                    return true;
                }
                catch { }
            }
            return false;
        }

        public static bool Send_Version_Upgrade_Array(byte[] Data_Array, SerialPort Port_Connection)
        {
            try
            {
                // The array is written as given, with no framing or escaping, but its CRC is still
                // stored for echo detection.
                Update_Last_Message_Sent_CRC(Data_Array);
                Port_Connection.Write(Data_Array, 0, Data_Array.Length);
                LED_TX_ON_TIMER = 5;
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// With padding on, '&lt;' becomes 0x10 0x01, '&gt;' becomes 0x10 0x02 and 0x10 becomes
        /// 0x10 0x10, mirroring the decoder. The checksum is updated with the unescaped value,
        /// matching the decoder's sum. Delimiters are passed with padding off so they stay literal.
        /// </summary>
        private static void Insert_Byte_Into_Array(ref List<byte> Data_List, ref byte Check_Sum, byte Data_Byte, bool Pad_If_Need_To, bool Add_To_CheckSum)
        {
            if (Add_To_CheckSum == true)
            {
                Check_Sum = (byte)(Check_Sum + Data_Byte);
            }
            if (Pad_If_Need_To == true)
            {
                if (Data_Byte == (byte)'<')
                {
                    Data_List.Add((byte)0x10);
                    Data_List.Add((byte)0x1);
                }
                else if (Data_Byte == (byte)'>')
                {
                    Data_List.Add((byte)0x10);
                    Data_List.Add((byte)0x2);
                }
                else if (Data_Byte == (byte)0x10)
                {
                    Data_List.Add((byte)0x10);
                    Data_List.Add((byte)0x10);
                }
                else
                {
                    Data_List.Add(Data_Byte);
                }
            }
            else
            {
                Data_List.Add(Data_Byte);
            }
        }

        /// <summary>
        /// Both arrays are written raw because no inner byte needs escaping. When decoded, the ACK
        /// leaves ff,ff and the NACK leaves 0,0, since its checksum 0 equals 0+0.
        /// </summary>
        public static bool Send_Ack_Or_Nck(SerialPort Port_Connection, bool ACK)
        {
            try
            {
                byte[] Ack_Or_Nack_Array;
                if (ACK == true)
                {
                    Ack_Or_Nack_Array = new byte[] { (byte)'<', 0xff, 0xff, 0xff, (byte)'>' }; //<ff,ff,ff> is universal positive acknolegde message
                }
                else
                {
                    Ack_Or_Nack_Array = new byte[] { (byte)'<', 0, 0, 0, (byte)'>' }; //o<5f response with 0,0,0 to get a negative acknoledge response
                }
                Update_Last_Message_Sent_CRC(Ack_Or_Nack_Array);
                Port_Connection.Write(Ack_Or_Nack_Array, 0, Ack_Or_Nack_Array.Length);
                LED_TX_ON_TIMER = 5;
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// True only when the decoded buffer is exactly ff,ff, which is what a received
        /// &lt;ff,ff,ff&gt; leaves once its checksum byte is removed.
        /// </summary>
        public static bool Is_Message_Is_ACK_Message()
        {
            if (Incoming_Data_Buffer.Count == 2)
            {
                if (Incoming_Data_Buffer[0] == 0xff)
                {
                    if (Incoming_Data_Buffer[1] == 0xff)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Leaves both CRCs and the upgrade mode unchanged.
        /// </summary>
        public static void Reset_Communication()
        {
            Incoming_Data_Buffer.Clear();
            Is_Recieving_Data = false;
            Is_Expecting_For_Pad_Byte = false;
        }

        /// <summary>
        /// A null or empty array leaves the CRC at 0.
        /// </summary>
        private static void Update_Last_Message_Sent_CRC(byte[] Data_To_Send_Array)
        {
            Last_Message_Sent_CRC = 0;
            if ((Data_To_Send_Array != null) && (Data_To_Send_Array.Length > 0))
            {
                for (int i = 0; i < Data_To_Send_Array.Length; ++i)
                {
                    Last_Message_Sent_CRC = Calculate_CRC(Last_Message_Sent_CRC, Data_To_Send_Array[i]);
                }
            }
        }

        /// <summary>
        /// Processes Value least significant bit first while shifting right. With Old_CRC 0 and
        /// Value 0x01, the first of the eight steps gives 0x1021; with Old_CRC 0 and Value 0, the
        /// result stays 0. The result depends on byte order.
        /// </summary>
        private static ushort Calculate_CRC(ushort Old_CRC, byte Value)
        {
            for (int i = 0; i < 8; i++)
            {
                if (((Old_CRC ^ Value) & 0x01) > 0)
                {
                    Old_CRC = (ushort)((Old_CRC >> 1) ^ 0x1021); //0x1021 is the CRC from XMODEM protocol
                }
                else
                {
                    Old_CRC = (ushort)(Old_CRC >> 1);
                }
                Value = (byte)(Value >> 1);
            }
            return Old_CRC;
        }
    }
}
