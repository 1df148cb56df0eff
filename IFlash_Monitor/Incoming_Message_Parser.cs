/*
 * Decodes one received bootloader frame into header fields and a byte payload, using the Zaltazo
 * comma layout when Comm_Details.Is_Zaltazo is set and the RALNOTRA layout otherwise.
 * Try_To_Process_Incoming_Message runs the checks in a fixed order. First comes the bare two-byte
 * 0xFF 0xFF acknowledge, then the special ACK/NCK frame, and then a comma split that fills the
 * header fields before Try_To_Parse_Message decodes the payload. Try_To_Parse_Message finds where
 * the data starts with Get_Start_Of_Data_Position, then copies the bytes raw or decodes them from
 * hex pairs, depending on Is_Binary_Message. Every successful call overwrites the public fields,
 * so a caller reads them after a true result and before passing in the next buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IFlash_Monitor
{
    /// <summary>
    /// Holds the state of the most recently decoded frame; the public fields are shared with
    /// callers and are replaced, not accumulated, by each parse.
    /// </summary>
    internal class Incoming_Message_Parser
    {
        public byte Is_Binary_Message;                                          // Binary incoming message (1) or ASCII (0)
        public byte Is_Last_Message;                                            // Last pack of the current transmission (1) or not (0)
        public byte Message_Number;                                             // The number of the pack in the current transmission
        public Flash_Messages_Types Current_Message_Type;                       // The type of the current incoming message

        public List<byte> Binary_Result_List;                                   // The binary result iteslf

        #region Constructor

        public Incoming_Message_Parser()
        {
            // The list is created once and only cleared afterwards, so a caller holding a
            // reference to it sees each new payload in the same instance.
            Binary_Result_List = new List<byte>();

            Reset_Data();
        }

        #endregion Constructor

        #region Reset_Data

        /// <summary>
        /// Returns to the "nothing decoded" state: all flags zero, type INVALID_MESSAGE_TYPE and an
        /// empty payload.
        /// </summary>
        public void Reset_Data()
        {
            Is_Binary_Message = 0;
            Is_Last_Message = 0;
            Message_Number = 0;
            Current_Message_Type = Flash_Messages_Types.INVALID_MESSAGE_TYPE;
            Binary_Result_List.Clear();
        }

        #endregion Reset_Data

        #region Bootloader Message Handling

        #region Try_To_Process_Incoming_Message

        /// <summary>
        /// Returns true when the buffer was recognised and decoded; any exception (null buffer,
        /// non-numeric header field, odd hex length) is swallowed and reported as false.
        /// </summary>
        public bool Try_To_Process_Incoming_Message(List<byte> Incoming_Data_Buffer, Communication_Details_Object Comm_Details)
        {
            // Without communication details the protocol can't be chosen, so nothing is touched.
            if (Comm_Details == null)
            {
                return false;
            }

            try
            {
                // The exact two-byte 0xFF 0xFF frame is treated as a binary, single, last
                // acknowledge; a null buffer throws here and ends as false through the catch.
                if ((Incoming_Data_Buffer.Count == 2) && (Incoming_Data_Buffer[0] == 255) && (Incoming_Data_Buffer[1] == 255))
                {
                    // This is a special message that contains only 0xFF
                    Reset_Data();

                    // Reset_Data has just cleared Binary_Result_List, so this acknowledge carries
                    // an empty payload.
                    Is_Binary_Message = 1;
                    Is_Last_Message = 1;
                    Message_Number = 1;
                    this.Current_Message_Type = Flash_Messages_Types.ACK_MESSAGE_TYPE;

                    return true;
                }

                // Check if it is a "special" NCK message
                if (Check_If_Message_Is_Special_ACK_Or_NCK_Message(Incoming_Data_Buffer, Comm_Details.Is_Zaltazo))
                {
                    // Reset_Data is not called on this path; the check above has already left [0]
                    // for NCK or [1] for ACK in Binary_Result_List.
                    Is_Binary_Message = 0;
                    Is_Last_Message = 1;
                    Message_Number = 1;
                    Current_Message_Type = Flash_Messages_Types.SPECIAL_ACK_MESSGAE;

                    return true;
                }



                // The whole buffer is decoded as ASCII only to read header fields, so non-ASCII
                // payload bytes turning into '?' here doesn't affect the payload decoded later
                // from the raw bytes.
                string[] MessageParts = Encoding.ASCII.GetString(Incoming_Data_Buffer.ToArray()).Trim().Split(',');

                // A Zaltazo frame with fewer than six parts falls into the else branch, whose test
                // requires a non-Zaltazo link, so it ends as false.
                if (Comm_Details.Is_Zaltazo && MessageParts.Length >= 6)
                {
                    // ZALTAZO Messages are formatted:
                    //      Byte 0:     "S"                         Start-of-frame
                    //      Byte 1:     "A"                         Start-of-data-field
                    //      Byte 2:     0 - 999                     Message type     
                    //      Byte 3:     0 / 1                       Data format: 1 = Binary | 0 = ASCII
                    //      Byte 4:     0 / 1                       Last message indicator
                    //      Byte 5:     0 - 99                      Message number
                    //      Byte 6:     Max. 500-2 characters       OBD client software data
                    //      Byte X - 1: "E"
                    //      Byte X + 0: "P"
                    Current_Message_Type = (Flash_Messages_Types)Convert.ToUInt16(MessageParts[2]);
                    // Convert.ToByte throws on text that isn't a number or is above 255; the catch
                    // then returns false, while fields assigned before the throw keep their new
                    // values. Is_Binary_Message must be set before Try_To_Parse_Message, which
                    // reads it to choose raw or hex decoding.
                    Is_Binary_Message = Convert.ToByte(MessageParts[3]);
                    Is_Last_Message = Convert.ToByte(MessageParts[4]);
                    Message_Number = Convert.ToByte(MessageParts[5]);

                    // Parse rest of parameters as data
                    return Try_To_Parse_Message(Incoming_Data_Buffer, Comm_Details.Is_Zaltazo);
                }
                else
                {
                    if ((Comm_Details.Is_Zaltazo == false) && (MessageParts.Length >= 5))
                    {
                        // RALNOTRA Messages are formatted:
                        //      Byte 0        000 - 999    Message type     
                        //      Byte 1        0 / 1        Data format: 1 = Binary | 0 = ASCII
                        //      Byte 2        0 / 1        Last message indicator
                        //      Byte 3        00 - 99      Message number
                        //      Byte 4:       Data Field
                        Current_Message_Type = this.Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer);
                        // The type is taken from the digits before the first comma rather than
                        // from MessageParts[0], so stray non-digit characters in that field are
                        // skipped.
                        Is_Binary_Message = Convert.ToByte(MessageParts[1]);
                        Is_Last_Message = Convert.ToByte(MessageParts[2]);
                        Message_Number = Convert.ToByte(MessageParts[3]);

                        // Parse rest of parameters as data
                        return Try_To_Parse_Message(Incoming_Data_Buffer, Comm_Details.Is_Zaltazo);
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        #endregion Try_To_Process_Incoming_Message

        #region Check_If_Message_Is_Special_ACK_Or_NCK_Message

        /// <summary>
        /// Recognises the unlock/acknowledge answer and stores its outcome as a one-byte payload: 0
        /// for NCK and 1 for anything else.
        /// </summary>
        private bool Check_If_Message_Is_Special_ACK_Or_NCK_Message(List<byte> Incoming_Data_Buffer, bool Zaltazo_Protocol)
        {
            string[] MessageParts = Encoding.ASCII.GetString(Incoming_Data_Buffer.ToArray()).Trim().Split(',');

            if (Zaltazo_Protocol)
            {
                // Zaltazo Message 154 is sent in the follow format:
                // {S,A,154,0,,UNLOCKACK,<SW_Version>,EP}   for NCK message
                //
                // {S,A,154,1,,UNLOCKANSW,<SW_Version>,EP}  for ACK message
                //
                if ((MessageParts.Length >= 4) && ((MessageParts[2] == "154")))
                {
                    // The payload is cleared only when the frame matches, so a non-matching frame
                    // leaves the previous payload in place.
                    Binary_Result_List.Clear();
                    // Only the exact text "0" means NCK; "1", any other text or an empty field all
                    // count as ACK.
                    if (MessageParts[3] == "0")
                    {
                        Binary_Result_List.Add(0);
                    }
                    else
                    {
                        Binary_Result_List.Add(1);
                    }

                    return true;
                }
            }
            else
            {
                // NCK message in RALNOTRA is in format {,0,NVRAM ERROR} for NCK
                // ACK message in RALNOTRA is in format {,1}              for ACK
                if ((Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer) == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) && (MessageParts.Length >= 2))
                {
                    // Same rule as the Zaltazo branch, but the flag is the second comma field
                    // because RALNOTRA has no "S","A" prefix.
                    Binary_Result_List.Clear();
                    if (MessageParts[1] == "0")
                    {
                        Binary_Result_List.Add(0);
                    }
                    else
                    {
                        Binary_Result_List.Add(1);
                    }

                    return true;
                }
            }

            return false;
        }

        #endregion Check_If_Message_Is_Special_ACK_Or_NCK_Message

        #region Try_To_Parse_Message

        /// <summary>
        /// Public, so it can also be called directly; in that case an odd hex count throws out of
        /// this method instead of becoming false.
        /// </summary>
        public bool Try_To_Parse_Message(List<byte> Incoming_Data_Buffer, bool Zaltazo_Protocol)
        {
            int Start_Pos = Get_Start_Of_Data_Position(Incoming_Data_Buffer, Zaltazo_Protocol);

            // A start position equal to Count means the last header comma ends the buffer, so
            // there is no payload and the previous one is kept.
            if ((Start_Pos != -1) && (Start_Pos < Incoming_Data_Buffer.Count))
            {
                byte LeftNibble = 0;

                Binary_Result_List.Clear();

                // The index is advanced inside the body, once per raw byte or twice per hex pair.
                for (int i = Start_Pos; i < Incoming_Data_Buffer.Count; )
                {
                    if (Is_Binary_Message > 0)
                    {
                        // Binary mode copies every remaining byte unchanged, so everything after
                        // the data start, separators included, becomes payload.
                        Binary_Result_List.Add(Incoming_Data_Buffer[i++]);
                    }
                    else
                    {
                        // For the text "3A": '3' gives 3, which is shifted to 0x30; 'A' gives 0xA;
                        // the result is 0x3A. With an odd character count, the second read goes
                        // past the end and throws ArgumentOutOfRangeException.
                        LeftNibble = (byte)(HexToNibble(Incoming_Data_Buffer[i++]) << 4);
                        LeftNibble |= HexToNibble(Incoming_Data_Buffer[i++]);
                        Binary_Result_List.Add(LeftNibble);
                    }
                }

                return true;
            }

            return false;
        }

        #endregion Try_To_Parse_Message

        #region Get_Start_Of_Data_Position

        /// <summary>
        /// Returns the index just after the Nth comma, where N is 6 for Zaltazo and 4 for RALNOTRA,
        /// or -1 if there are fewer commas. For "12,0,1,03,ABCD" the fourth comma is at index 9, so
        /// the data starts at 10.
        /// </summary>
        private int Get_Start_Of_Data_Position(List<byte> Incoming_Data_Buffer, bool Zaltazo_Protocol)
        {
            int Commas_Counter = 0;         // To calculate the "," after the 4th one will be the beginning of data section
            int Start_Of_Data_Position;

            if (Zaltazo_Protocol)
            {
                Start_Of_Data_Position = 6;
            }
            else
            {
                Start_Of_Data_Position = 4;
            }

            for (int i = 0; i < Incoming_Data_Buffer.Count; i++)
            {
                if (Incoming_Data_Buffer[i] == ',')
                {
                    Commas_Counter++;
                    if (Commas_Counter >= Start_Of_Data_Position)
                    {
                        return i + 1;
                    }
                }
            }

            return -1;
        }

        #endregion Get_Start_Of_Data_Position

        #region Get_Message_Type_From_Data_Buffer

        /// <summary>
        /// Builds the type from the digit characters before the first comma and ignores every other
        /// character there; a buffer with no comma gives INVALID_MESSAGE_TYPE.
        /// </summary>
        public Flash_Messages_Types Get_Message_Type_From_Data_Buffer(List<byte> Incoming_Data_Buffer)
        {
            string Message_Type_String = "";
            bool Temp_Result = false;

            for (int i = 0; (i < Incoming_Data_Buffer.Count) && (Temp_Result == false); i++)
            {
                if (Incoming_Data_Buffer[i] == ',')
                {
                    Temp_Result = true;
                    try
                    {
                        // An empty digit string (the frame starts with a comma) or a value above
                        // 65535 makes Convert.ToUInt16 throw, and the result is
                        // INVALID_MESSAGE_TYPE. Any other number is cast even if it names no enum
                        // member.
                        return (Flash_Messages_Types)Convert.ToUInt16(Message_Type_String);
                    }
                    catch
                    {
                        return Flash_Messages_Types.INVALID_MESSAGE_TYPE;
                    }
                }
                else
                {
                    if ((Incoming_Data_Buffer[i] >= '0') && (Incoming_Data_Buffer[i] <= '9'))
                    {
                        Message_Type_String += Convert.ToChar(Incoming_Data_Buffer[i]);
                    }
                }
            }

            return Flash_Messages_Types.INVALID_MESSAGE_TYPE;
        }

        #endregion Get_Message_Type_From_Data_Buffer

        #region HexToNibble

        /// <summary>
        /// Converts one ASCII hex character to its 0..15 value and returns 0xFF for anything else.
        /// </summary>
        private byte HexToNibble(byte Nibble)
        {
            if ((Nibble >= '0') && (Nibble <= '9'))
            {
                // '0'..'9' are 0x30..0x39, so the low nibble is the digit itself.
                return (byte)(Nibble & 0x0F);
            }
            
            if (((Nibble >= 'a') && (Nibble <= 'f')) || ((Nibble >= 'A') && (Nibble <= 'F')))
            {
                // Subtracting 7 lines the letters up after the digits: 'A' (0x41) gives 0x3A,
                // whose low nibble is 0xA; 'a' (0x61) gives 0x5A, also 0xA.
                return (byte)((Nibble - 7) & 0x0F);
            }

            // In Try_To_Parse_Message an invalid high character makes the decoded byte 0xF0 OR the
            // low nibble, and an invalid low character makes it 0xFF.
            return 0xFF;
        }

        #endregion HexToNibble

        #region NibbleToHex

        /// <summary>
        /// The inverse of HexToNibble: 0x0C becomes 0x3C, which is above '9', and adding 7 gives
        /// 0x43, the character 'C'.
        /// </summary>
        private byte NibbleToHex(byte Nibble)
        {
            Nibble &= 0x0F;
            Nibble |= 0x30;
            if (Nibble > '9')
            {
                Nibble += 7;
            }

            return Nibble;
        }

        #endregion NibbleToHex

        #endregion Bootloader Message Handling
    }
}
