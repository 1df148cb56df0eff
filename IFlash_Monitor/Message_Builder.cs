/*
 * Builds the command strings sent to a device. Each command is "DeviceID,code,mode,last,number,"
 * followed by a payload, where mode is 1 for binary and 0 for text. In binary mode each payload
 * byte is appended as one char; in text mode it becomes two uppercase hex digits. POD uploads can
 * span several messages, so "#LASTMESSAGE#" and "#MESSAGEID#" are written as placeholders and
 * filled in once the split is known. Create_All_Serevr_Commands calls every builder and wraps each
 * result with Create_Command into a readable listing.
 */
namespace IFlash_Monitor
{
    using System;
    using System.Collections.Generic;

    class Message_Builder
    {
        /// <summary>
        /// Packs the encoded PODs into as few messages as the length check allows. With
        /// Max_Message_Size 100, a current message of 80 chars and a next POD of 30 chars, 80 + 30
        /// &gt; 100, so the 80-char message is closed and the POD starts a new one. A POD longer
        /// than the limit still gets a message of its own, because the check only closes the
        /// previous message. Null or empty PODs return an empty list.
        /// </summary>
        public static List<string> Prepare_Send_PODs_Commands(List<POD_Struct> PODs, bool Binary, int Max_Message_Size, bool Delete_And_Update, byte DeviceID, ushort Lusn)
        {
            List<string> Result = new List<string>();
            if (PODs != null && PODs.Count > 0)
            {
                //Separate to commands
                string Current_Result = "";
                // True once the message being built has its header. It is cleared whenever a
                // message is closed, so the next POD writes a fresh header.
                bool First_POD = false;

                for (int i = 0; i < PODs.Count; i++)
                {
                    string Data;
                    // The POD layout depends on the current device type, which is read from
                    // Communication_Details_Manager for every POD.
                    if (Binary)
                        Data = Global_Functions.Get_POD_As_Binary_String(PODs[i], Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device());
                    else
                        Data = Global_Functions.Get_POD_As_Text_String(PODs[i], Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device());

                    // The check counts only the accumulated text and the new data. The header
                    // written just below and the placeholder replacements are not counted.
                    if (Current_Result.Length + Data.Length > Max_Message_Size)
                    {
                        // On the first POD Current_Result is still empty, so an oversize first POD
                        // closes nothing.
                        if (Current_Result != "")
                            Result.Add(Current_Result);
                        First_POD = false;
                    }
                    
                    if (First_POD == false)
                    {

                        First_POD = true;
                        if (Delete_And_Update)
                        {
                            // Clearing the flag means only the first message uses code 500; every
                            // later message in the same upload uses 501.
                            Delete_And_Update = false;

                            // LUSN is sent big-endian: binary mode adds its high and low bytes as
                            // two chars, and text mode adds four hex digits. For example, 0x1234
                            // becomes chars 0x12 and 0x34, or the text "1234".
                            if (Binary)
                                Current_Result = DeviceID.ToString() + "," + "500" +
                                                                        ",1,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Convert.ToChar(Lusn >> 8) + Convert.ToChar((byte)Lusn);
                            else
                                Current_Result = DeviceID.ToString() + "," + "500" +
                                                                        ",0,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Get_byte_As_string_Hex((byte)(Lusn>>8)) + Get_byte_As_string_Hex((byte)Lusn);
                        }
                        else
                        {
                            if (Binary)
                                Current_Result = DeviceID.ToString() + "," + "501" +
                                                                        ",1,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Convert.ToChar(Lusn >> 8) + Convert.ToChar((byte)Lusn);
                            else
                                Current_Result = DeviceID.ToString() + "," + "501" +
                                                                        ",0,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Get_byte_As_string_Hex((byte)(Lusn>>8)) + Get_byte_As_string_Hex((byte)Lusn);
                        }
                    }
                    Current_Result = Current_Result + Data;
                }
                // The message still open is always added, so a non-empty list yields at least one
                // message.
                Result.Add(Current_Result);

                //Update Last Byte and Message ID
                if (Result.Count > 0)
                {
                    // Message numbers start at 1, and only the last message gets last-flag 1.
                    // Three messages become numbers 1, 2, 3 with last flags 0, 0, 1.
                    for (int j = 0; j < Result.Count; j++)
                    {
                        Result[j] = Result[j].Replace("#MESSAGEID#", (j + 1).ToString());
                        if (j == Result.Count - 1)
                            Result[j] = Result[j].Replace("#LASTMESSAGE#", "1");
                        else
                            Result[j] = Result[j].Replace("#LASTMESSAGE#", "0");
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Splits messages the same way as Prepare_Send_PODs_Commands, but always encodes PODs in
        /// the IPoly layout, whatever device is current. It uses code 750 for the first message
        /// when Delete_And_Update is set and 751 for the others.
        /// </summary>
        public static List<string> Prepare_Send_IPoly_PODs_Commands_From_Config_Application(List<POD_Struct> PODs, bool Binary, int Max_Message_Size, bool Delete_And_Update, byte DeviceID, ushort Lusn)
        {
            List<string> Result = new List<string>();
            if (PODs != null && PODs.Count > 0)
            {
                //Separate to commands
                string Current_Result = "";
                bool First_POD = false;

                for (int i = 0; i < PODs.Count; i++)
                {
                    string Data;
                    if (Binary)
                        Data = Global_Functions.Get_POD_As_Binary_String(PODs[i], true);
                    else
                        Data = Global_Functions.Get_POD_As_Text_String(PODs[i], true);

                    if (Current_Result.Length + Data.Length > Max_Message_Size)
                    {
                        if (Current_Result != "")
                            Result.Add(Current_Result);
                        First_POD = false;
                    }

                    if (First_POD == false)
                    {

                        First_POD = true;
                        if (Delete_And_Update)
                        {
                            Delete_And_Update = false;

                            // LUSN is encoded here exactly as in the 500/501 headers.
                            if (Binary)
                                Current_Result = DeviceID.ToString() + "," + "750" +
                                                                        ",1,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Convert.ToChar(Lusn >> 8) + Convert.ToChar((byte)Lusn);
                            else
                                Current_Result = DeviceID.ToString() + "," + "750" +
                                                                        ",0,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Get_byte_As_string_Hex((byte)(Lusn >> 8)) + Get_byte_As_string_Hex((byte)Lusn);
                        }
                        else
                        {
                            if (Binary)
                                Current_Result = DeviceID.ToString() + "," + "751" +
                                                                        ",1,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Convert.ToChar(Lusn >> 8) + Convert.ToChar((byte)Lusn);
                            else
                                Current_Result = DeviceID.ToString() + "," + "751" +
                                                                        ",0,#LASTMESSAGE#,#MESSAGEID#," +
                                                                        Get_byte_As_string_Hex((byte)(Lusn >> 8)) + Get_byte_As_string_Hex((byte)Lusn);
                        }
                    }
                    Current_Result = Current_Result + Data;
                }
                Result.Add(Current_Result);

                //Update Last Byte and Message ID
                if (Result.Count > 0)
                {
                    for (int j = 0; j < Result.Count; j++)
                    {
                        // Fills in the message numbers and the last flag with the same rule as the
                        // 500/501 upload.
                        Result[j] = Result[j].Replace("#MESSAGEID#", (j + 1).ToString());
                        if (j == Result.Count - 1)
                            Result[j] = Result[j].Replace("#LASTMESSAGE#", "1");
                        else
                            Result[j] = Result[j].Replace("#LASTMESSAGE#", "0");
                    }
                }
            }
            return Result;
        }


        /// <summary>
        /// A single request with no payload: the last flag and message number are both fixed at 1.
        /// Codes 505, 509, 503, 513, 508, 507, 512 and 511 below build the same shape and differ
        /// only in the code.
        /// </summary>
        public static string Prepare_Load_PODs_Details_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "504" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "504" + ",0,1,1,";
             
            return Result;
        }

        public static string Prepare_Load_PODs_IDs_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "505" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "505" + ",0,1,1,";

            return Result;
        }

        /// <summary>
        /// Appends the POD id big-endian. IPoly devices get all four bytes; other devices get only
        /// the low two, so bits above 16 are dropped. For POD_Id 0x00010203 the text payload is
        /// "00010203" for IPoly and "0203" otherwise; binary mode sends the same bytes as chars.
        /// </summary>
        public static string Prepare_Load_Specific_POD_Command(bool Binary, uint POD_Id, byte DeviceID)
        {
            string Result = "";
            if (Binary)
            {
                Result = DeviceID.ToString() + "," + "506" + ",1,1,1,";

                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
                {
                    Result += Convert.ToChar((POD_Id >> 24) & 0xFF);
                    Result += Convert.ToChar((POD_Id >> 16) & 0xFF);
                    Result += Convert.ToChar((POD_Id >> 8) & 0xFF);
                    Result += Convert.ToChar(POD_Id & 0xFF);
                }
                else
                {
                    Result += Convert.ToChar((POD_Id >> 8) & 0xFF);
                    Result += Convert.ToChar(POD_Id & 0xFF);
                }
            }
            else
            {
                Result = DeviceID.ToString() + "," + "506" + ",0,1,1,";

                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
                {
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 24) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 16) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 8) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)(POD_Id & 0xFF));
                }
                else
                {
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 8) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)(POD_Id & 0xFF));
                }

            }
            return Result;
        }

        /// <summary>
        /// Same id encoding as the 506 request, with code 510.
        /// </summary>
        public static string Prepare_Delete_Specific_POD_Command(bool Binary, uint POD_Id, byte DeviceID)
        {
            string Result = "";
            if (Binary)
            {
                Result = DeviceID.ToString() + "," + "510" + ",1,1,1,";


                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
                {
                    Result += Convert.ToChar((POD_Id >> 24) & 0xFF);
                    Result += Convert.ToChar((POD_Id >> 16) & 0xFF);
                    Result += Convert.ToChar((POD_Id >> 8) & 0xFF);
                    Result += Convert.ToChar(POD_Id & 0xFF);
                }
                else
                {
                    Result += Convert.ToChar((POD_Id >> 8) & 0xFF);
                    Result += Convert.ToChar(POD_Id & 0xFF);
                }
            }
            else
            {
                Result = DeviceID.ToString() + "," + "510" + ",0,1,1,";

                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
                {
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 24) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 16) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 8) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)(POD_Id & 0xFF));
                }
                else
                {
                    Result += Get_byte_As_string_Hex((byte)((POD_Id >> 8) & 0xFF));
                    Result += Get_byte_As_string_Hex((byte)(POD_Id & 0xFF));
                }

            }
            return Result;
        }

        public static string Prepare_Delete_All_PODs_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "509" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "509" + ",0,1,1,";

            return Result;
        }


        /// <summary>
        /// Appends every byte of Global_Params_List in order, so [0x0A, 0xFF] gives the text
        /// payload "0AFF". A null or empty list yields the header with no payload.
        /// </summary>
        public static string Prepare_Send_Global_Parameters_Commands(List<byte> Global_Params_List, bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "502" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "502" + ",0,1,1,";

            if (Global_Params_List != null && Global_Params_List.Count > 0)
            {
                for (int i = 0; i < Global_Params_List.Count; i++)
                {
                    if (Binary)
                    {
                        Result += Convert.ToChar(Global_Params_List[i]);
                    }
                    else
                    {
                        Result += Get_byte_As_string_Hex(Global_Params_List[i]);
                    }
                }
            }
            return Result;
        }

        public static string Prepare_Load_Global_Parameters_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "503" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "503" + ",0,1,1,";

            return Result;
        }

        public static string Prepare_Set_To_Defaults_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "513" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "513" + ",0,1,1,";


            return Result;
        }

        public static string Prepare_Load_Version_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "508" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "508" + ",0,1,1,";

            return Result;
        }

        public static string Prepare_Load_LUSN_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "507" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "507" + ",0,1,1,";

            return Result;
        }


        public static string Prepare_Do_Reset_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "512" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "512" + ",0,1,1,";

            return Result;
        }


        public static string Prepare_Start_Version_Upgrade_Command(bool Binary, byte DeviceID)
        {
            string Result = "";
            if (Binary)
                Result = DeviceID.ToString() + "," + "511" + ",1,1,1,";
            else
                Result = DeviceID.ToString() + "," + "511" + ",0,1,1,";

            return Result;
        }

        /// <summary>
        /// Pads to two digits, so 10 gives "0A" and 255 gives "FF". A byte never needs more than
        /// two digits.
        /// </summary>
        private static string Get_byte_As_string_Hex(byte Data)
        {
            string Result = "";
            if (Data < 16)
                Result += "0";
            Result += Data.ToString("X");

            return Result;
        }

        /// <summary>
        /// Produces a listing, not a send queue: starred titles and space-filled lines surround
        /// each wrapped command. The fixed requests come first in a set order. A POD section
        /// follows only when PODs_List is non-empty: a full upload (first message code 500) when
        /// Create_All_Data_Commands is set, then send, load and remove commands for each POD.
        /// </summary>
        public static List<string> Create_All_Serevr_Commands(List<POD_Struct> PODs_List, List<byte> Global_Parameters_Binary_List, byte Device_ID, 
                                                                ushort Max_Message_Size, bool Binary, bool Zaltazo_Protocol, ushort LUSN,
                                                                bool Create_All_Data_Commands)
        {
            List<string> Result = new List<string>();

            Result.Add("****** SEND GLOBAL SETTINGS PARAMETERS ***************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Send_Global_Parameters_Commands(Global_Parameters_Binary_List, Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** LOAD GLOBAL SETTINGS PARAMETERS ***************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_Global_Parameters_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** SET GLOBAL SETTINGS PARAMETERS TO DEFAULTS ****");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Set_To_Defaults_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** LOAD ALL PODs DETAILS *************************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_PODs_Details_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** LOAD ALL PODs ID's ****************************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_PODs_IDs_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** DELETE ALL POD's ******************************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Delete_All_PODs_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** DO RESET TO DEVICE ***************/************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Do_Reset_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** LOAD VERSION FROM DEVICE **********************");
            Result.Add("                                                      ");
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_Version_Command(Binary, Device_ID)));
            Result.Add("                                                      ");

            Result.Add("****** READ LUSN FROM DEVICE *************************");
            Result.Add("                                                      ");
            // No spacer follows this entry; the POD section below adds its own leading spacer.
            Result.Add(Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_LUSN_Command(Binary, Device_ID)));

            if (PODs_List != null && PODs_List.Count > 0)
            {
                if (Create_All_Data_Commands)
                {
                    // Delete_And_Update is true, so the first listed upload message carries code
                    // 500.
                    List<string> Send_All_PODs_Commands = Prepare_Send_PODs_Commands(PODs_List, Binary, Max_Message_Size, true, Device_ID, LUSN);
                    if (Send_All_PODs_Commands != null && Send_All_PODs_Commands.Count > 0)
                    {
                        Result.Add("                                                      ");
                        Result.Add("****** SEND ALL PODs *********************************");
                        Result.Add("                                                      ");
                        for (int i = 0; i < Send_All_PODs_Commands.Count; i++)
                        {
                            // Labels each part of the upload, for example "Message
                            // #\t2\tFrom\t3\tMessages".
                            string Message_To_Add = "Message #\t" + (i + 1).ToString() + "\tFrom\t" + (Send_All_PODs_Commands.Count).ToString() + "\tMessages";
                            Message_To_Add += "\t\t";
                            Message_To_Add += Create_Command(Zaltazo_Protocol, Device_ID, Send_All_PODs_Commands[i]);
                            Result.Add(Message_To_Add);
                        }
                    }
                }

                Result.Add("                                                      ");
                Result.Add("****** SINGLE POD COMMANDS ***************************");
                Result.Add("                                                      ");
                for (int i = 0; i < PODs_List.Count; i++)
                {
                    List<POD_Struct> List_With_One_POD = new List<POD_Struct>();
                    List_With_One_POD.Add(PODs_List[i]);
                    // Delete_And_Update is false, so this one-POD upload uses code 501.
                    List<string> Create_POD_Commands = Prepare_Send_PODs_Commands(List_With_One_POD, Binary, Max_Message_Size, false, Device_ID, LUSN);
                    string Message_To_Add = "";

                    Result.Add("=======================================================================================================================");
                    Result.Add(Get_POD_Description_Title(PODs_List[i]));
                    Result.Add("=======================================================================================================================");

                    if (Create_POD_Commands != null && Create_POD_Commands.Count > 0)
                    {
                        Message_To_Add = "Send POD:  ";
                        Message_To_Add += "\t\t";
                        // A one-POD list always gives exactly one message, so index 0 is the whole
                        // upload.
                        Message_To_Add += Create_Command(Zaltazo_Protocol, Device_ID, Create_POD_Commands[0]);
                        Result.Add(Message_To_Add);
                    }

                    Message_To_Add = "Load POD:  ";
                    Message_To_Add += "\t\t";
                    Message_To_Add += Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Load_Specific_POD_Command(Binary, PODs_List[i].POD_Id, Device_ID));
                    Result.Add(Message_To_Add);

                    Message_To_Add = "Remove POD:";
                    Message_To_Add += "\t\t";
                    Message_To_Add += Create_Command(Zaltazo_Protocol, Device_ID, Prepare_Delete_Specific_POD_Command(Binary, PODs_List[i].POD_Id, Device_ID));
                    Result.Add(Message_To_Add);
                }
            }

            return Result;
        }


        /// <summary>
        /// Wraps a command for the selected protocol; the device ID appears both in the wrapper and
        /// inside the command. For device 5 and "5,508,0,1,1,", Zaltazo gives 153,5,"5,508,0,1,1,"
        /// and the other form gives 30,1,5,0,5,508,0,1,1,
        /// </summary>
        private static string Create_Command(bool Zaltazo_Protocol, byte Device_ID, string Command)
        {
            if (Zaltazo_Protocol)
                return "153," + Device_ID.ToString() + ",\"" + Command + "\"";
            else
                return "30,1," + Device_ID.ToString() + ",0," + Command;
        }

        /// <summary>
        /// Builds a title such as "POD #7 (Gate) Create/Update Time &lt;date&gt; &lt;time&gt;
        /// Operations". An empty name is left out, and a time that Convert.ToDateTime cannot parse
        /// is dropped without error. A null POD gives "".
        /// </summary>
        private static string Get_POD_Description_Title(POD_Struct POD)
        {
            if (POD != null)
            {
                string Result = "";
                Result += "POD #" + POD.POD_Id.ToString() + " ";
                if (POD.POD_Name != null && POD.POD_Name != "")
                    Result += "(" + POD.POD_Name + ") ";

                if (POD.Last_Update_Time != null)
                {
                    try
                    {
                        DateTime Update_Time = Convert.ToDateTime(POD.Last_Update_Time);
                        Result += "Create/Update Time " + Update_Time.ToShortDateString() + " " + Update_Time.ToLongTimeString();
                    }
                    catch
                    {
                    }
                }

                Result += " Operations";

                return Result;
            }
            return "";
        }
    }
}
