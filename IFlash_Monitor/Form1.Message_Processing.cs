/*
 * Handles everything the device sends back over the serial link and reflects it on the form.
 * Process_Message_Reading asks Enet3_Manager whether a complete message has arrived, and
 * Process_Recieved_Message sorts it into one of three kinds: a bare ACK, a GPS frame, or a parsed
 * message. A parsed message is routed by whichever Send_*_Command flag is set, and falls through
 * to the event handlers when none is set. The result decides whether the current step of
 * Commands_List advances, the whole sequence ends, or the code keeps waiting.
 * Long_Messages_Data_Buffer collects multi-part POD data, and the LED and GPS timers are counted
 * down by Process_Leds and Process_GPS_Validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace IFlash_Monitor {
    public partial class Form1 : Form {
        /// <summary>
        /// Runs only when Process_Enet_Manager returns true for the port. The manager's receive
        /// state is reset at the end of every outcome, including KEEP_WAITING, so each completed
        /// message is handled exactly once here.
        /// </summary>
        private void Process_Message_Reading() {
            if (Enet3_Manager.Process_Enet_Manager(this.PortConection)) {
                Process_Message_Result t_Result = Process_Recieved_Message(Enet3_Manager.Incoming_Data_Buffer);
                if (t_Result.Message_Result == Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED) {
                    // Pre-increments the step index before comparing. With 3 commands and the
                    // position at 2, it becomes 3, and 3 >= 3 ends the sequence. With the position
                    // at 1, it becomes 2 and the else branch reports progress.
                    if ((++this.Send_Command_Current_Position) >= this.Commands_List.Count) {
                        Reset_Communication_Variabels();
                        Set_Button_States(false);
                        // An empty text result finishes the sequence without a popup. The LUSN
                        // step, for example, returns "" because it shows its own message box.
                        if (t_Result.Text_Result != "") MessageBox.Show(t_Result.Text_Result, "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else {
                        // Integer percentage of completed steps. Position 1 of 4 gives 100 / 4 =
                        // 25, and position 2 of 3 gives 200 / 3 = 66, truncated.
                        int t_Percent = (this.Send_Command_Current_Position * 100) / this.Commands_List.Count;
                        Status_Label.Text = t_Percent.ToString() + " % ";
                        Progress_Status_Bar.Value = t_Percent;
                        // Both counters are zeroed so the next step starts without the timeout
                        // time or retries used by the step that just succeeded.
                        this.Send_Command_Timeout_Timer = 0;
                        this.Send_Command_Total_Retries = 0;
                    }
                }
                else if (t_Result.Message_Result == Comm_Transaction_Message_Result.TRANSACTION_FAILED_STOP_DO_RETRIES) {
                    Reset_Communication_Variabels();
                    Set_Button_States(false);
                    if (t_Result.Text_Result != "") MessageBox.Show(t_Result.Text_Result, "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after every result kind, so the manager's buffer is cleared before the next
                // message is assembled.
                Enet3_Manager.Reset_Communication();
            }
        }

        /// <summary>
        /// Starts from KEEP_WAITING with empty text, and only an exact match of pending command,
        /// message type and status byte changes it. Any exception in parsing or in a handler is
        /// swallowed by the inner or outer catch, and the result set so far is returned. When
        /// called from Process_Message_Reading, Data_List and Enet3_Manager.Incoming_Data_Buffer
        /// are the same list.
        /// </summary>
        private Process_Message_Result Process_Recieved_Message(List<byte> Data_List) {
            Process_Message_Result t_Result = new Process_Message_Result();
            t_Result.Message_Result = Comm_Transaction_Message_Result.KEEP_WAITING_FOR_VALID_RESPONE;
            t_Result.Text_Result = "";
            try {
                // A bare ACK completes a transaction only while a reset command is pending. For
                // any other command it is ignored and the caller keeps waiting for the real
                // response.
                if (Enet3_Manager.Is_Message_Is_ACK_Message()) {
                    if (Send_Do_Reset_Command) {
                        t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                        t_Result.Text_Result = "Succsessfully Finished To Preform Reset To Device.";
                    }
                }
                else if (this.Process_Recieved_GPS_Message(Data_List)) {
                    Enet3_Manager.Reset_Communication();
                }
                else {
                    // A fresh parser is created for each message, so Current_Message_Type and
                    // Binary_Result_List always describe this message only.
                    Incoming_Message_Parser t_In_Msg_Parser = new Incoming_Message_Parser();
                    try {
                        if (t_In_Msg_Parser.Try_To_Process_Incoming_Message(Enet3_Manager.Incoming_Data_Buffer, Communication_Details_Manager.Get_Communication_Details())) {
                            // The message is acknowledged as soon as it parses, before checking
                            // whether it is the response the pending command expects.
                            Enet3_Manager.Send_Ack_Or_Nck(this.PortConection, true);
                            // The flags are tested in a fixed order and only the first set flag is
                            // handled. While any command flag is set, a message of another type,
                            // including an unsolicited event, matches nothing and leaves the
                            // result as KEEP_WAITING. Events reach Process_Recieved_PODs_Events
                            // only when no command flag is set.
                            if (Send_Load_Version_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.READ_VERSION_FROM_DEVICE_RESPONE) {
                                    if (Process_Recieved_Version_Information(t_In_Msg_Parser)) {
                                        t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                        t_Result.Text_Result = "The Device Is Connected";
                                    }
                                }
                            }
                            else if (Send_Read_Lusn_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.READ_LUSN_RESPONE) {
                                    if (Process_Recieved_LUSN(t_In_Msg_Parser)) {
                                        t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                        t_Result.Text_Result = "";
                                    }
                                }
                            }
                            else if (Send_Update_PODs_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) {
                                    // The guard keeps index 0 from throwing on an empty payload.
                                    // An empty special ACK just keeps waiting.
                                    if (t_In_Msg_Parser.Binary_Result_List.Count >= 1) {
                                        // Status byte 1 means success. Any other value ends the
                                        // sequence with the no-room error instead of retrying.
                                        if (t_In_Msg_Parser.Binary_Result_List[0] == 1) {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                            t_Result.Text_Result = "Succsessfully Finished To Update PODs In Device.";
                                        }
                                        else {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_FAILED_STOP_DO_RETRIES;
                                            t_Result.Text_Result = "Have Not Enough Room In Flash To Save All PODs.";
                                        }
                                    }
                                }
                            }
                            else if (Send_Load_PODs_Command) {
                                // Both the all-PODs and the single-POD responses use the same
                                // multi-part collection. Only the last part makes
                                // Process_Recieved_PODs_Details return true.
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.READ_ALL_PODS_FROM_DEVICE_RESPONE ||
                                    t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.READ_SPECIFIC_POD_FROM_DEVICE_RESPONE) {
                                    if (Process_Recieved_PODs_Details(t_In_Msg_Parser)) {
                                        t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                        t_Result.Text_Result = "Succsessfully Finished To Load PODs Details From Device.";
                                    }
                                }
                                else if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) {
                                    if (t_In_Msg_Parser.Binary_Result_List.Count >= 1) {
                                        // A special ACK whose first byte is 0 ends the load as a
                                        // failure. Any other status byte keeps waiting for POD
                                        // data.
                                        if (t_In_Msg_Parser.Binary_Result_List[0] == 0) {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_FAILED_STOP_DO_RETRIES;
                                            t_Result.Text_Result = "Have No PODs Stored In Device.";
                                        }
                                    }
                                }
                            }
                            else if (Send_Delete_POD_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) {
                                    if (t_In_Msg_Parser.Binary_Result_List.Count >= 1) {
                                        // Only status 1 finishes the delete. Any other value is
                                        // not treated as a failure, so the result stays
                                        // KEEP_WAITING.
                                        if (t_In_Msg_Parser.Binary_Result_List[0] == 1) {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                            t_Result.Text_Result = "Succsessfully Finished To Delete POD/s.";
                                        }
                                    }
                                }
                            }
                            else if (Send_Update_Global_Parameters_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) {
                                    if (t_In_Msg_Parser.Binary_Result_List.Count >= 1) {
                                        // Status 1 completes the upload. Any other value is a hard
                                        // stop reported as bad global parameter data.
                                        if (t_In_Msg_Parser.Binary_Result_List[0] == 1) {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                            t_Result.Text_Result = "Succsessfully Finished To Send Global Parameters.";
                                        }
                                        else {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_FAILED_STOP_DO_RETRIES;
                                            t_Result.Text_Result = "Have Error In Global Parameters Data.";
                                        }
                                    }
                                }
                            }
                            else if (Send_Load_Global_Parameters_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.READ_GLOBAL_PARAMETERS_RESPONE) {
                                    if (Process_Recieved_Global_Parameters(t_In_Msg_Parser)) {
                                        t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                        t_Result.Text_Result = "Succsessfully Finished To Load Global Parameters From Device.";
                                    }
                                }
                            }
                            else if (Send_Set_To_Defaults_Command) {
                                if (t_In_Msg_Parser.Current_Message_Type == Flash_Messages_Types.SPECIAL_ACK_MESSGAE) {
                                    if (t_In_Msg_Parser.Binary_Result_List.Count >= 1) {
                                        // As with delete, only status 1 counts, and other values
                                        // leave the result as KEEP_WAITING.
                                        if (t_In_Msg_Parser.Binary_Result_List[0] == 1) {
                                            t_Result.Message_Result = Comm_Transaction_Message_Result.TRANSACTION_SUCCSSESFULY_FINISHED;
                                            t_Result.Text_Result = "Succsessfully Finished To Set Global Parameters To There Defaults.";
                                        }
                                    }
                                }
                            }
                            else if (Process_Recieved_PODs_Events(t_In_Msg_Parser)) {
                                // A recognised event is consumed and the buffer is reset. The
                                // result stays KEEP_WAITING, so an event never advances a command
                                // sequence.
                                Enet3_Manager.Reset_Communication();
                            }
                        }
                    }
                    catch {
                    }
                }
            }
            catch { }
            return t_Result;
        }

        /// <summary>
        /// Needs at least 4 payload bytes: software major and minor, then hardware major and minor,
        /// with each minor padded to two digits. Bytes 3, 7, 1, 12 give "SV: 3.07 , HV: 1.12". With
        /// fewer bytes it changes no state and returns false, so the caller keeps waiting.
        /// </summary>
        private bool Process_Recieved_Version_Information(Incoming_Message_Parser In_Message_Parser) {
            if (In_Message_Parser.Binary_Result_List.Count >= 4) {
                this.Is_Connected_To_Device = true;
                // The communication type currently selected in the combo box is saved only once a
                // version response proves the connection works.
                Communication_Details_Manager.Save_Current_Communication_Type(this.ComComboBox.Text);
                string t_SV = (In_Message_Parser.Binary_Result_List[0]).ToString() + "." + (In_Message_Parser.Binary_Result_List[1]).ToString("00");
                string t_HV = (In_Message_Parser.Binary_Result_List[2]).ToString() + "." + (In_Message_Parser.Binary_Result_List[3]).ToString("00");
                this.Version_Status_Label.Text = Communication_Details_Manager.Get_Current_Device_Description() + " SV: " + t_SV + " , HV: " + t_HV;
                Status_Label.Text = "The Unit Is Connected";
                // Image index 1 and the "Disconnect" text switch the connect button into its
                // connected state.
                ConnectButton.Image = Image_List.Images[1];
                ConnectButton.Text = "Disconnect";
                this.First_Connection = false;
                Set_Button_States(false);
                Update_GUI_According_To_Connected_Device();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a 16-bit value from the first two payload bytes, high byte first. Returns false
        /// when fewer than 2 bytes arrive.
        /// </summary>
        private bool Process_Recieved_LUSN(Incoming_Message_Parser In_Message_Parser) {
            ushort t_LUSN_Val = 0;
            if (In_Message_Parser.Binary_Result_List.Count >= 2) {
                // Communication variables are reset before the value is shown, so the popup below
                // does not run with a transaction still marked as pending.
                Reset_Communication_Variabels();
                // Big-endian assembly. Bytes 0x01, 0x2C shift to 0x0100 and OR to 0x012C, which is
                // 300.
                t_LUSN_Val = In_Message_Parser.Binary_Result_List[0]; t_LUSN_Val <<= 8; t_LUSN_Val |= In_Message_Parser.Binary_Result_List[1];
                // NumericUpDown.Value throws when the value is outside Minimum and Maximum. In
                // that case the control falls back to 1, while the popup still reports the
                // received value.
                try { this.LUSN_Numeric.Value = t_LUSN_Val; }
                catch { this.LUSN_Numeric.Value = 1; }
                MessageBox.Show("The most recently updated serial number in the device is" + t_LUSN_Val.ToString(), "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Set_Button_States(false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles unsolicited device messages and returns true only for the types it recognises,
        /// which tells the caller to reset the buffer. Every field is read at a running offset
        /// t_Curr_Pos. The leading field is 4 bytes wide for an IPoly device and 2 bytes otherwise,
        /// so every later offset shifts by 2 between the two device kinds.
        /// </summary>
        private bool Process_Recieved_PODs_Events(Incoming_Message_Parser In_Message_Parser) {
            if (In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_CAR_ENTER_POD_AREA_MESSAGE_TYPE ||
                In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_CAR_EXIT_POD_AREA_MESSAGE_TYPE ||
                In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_CAR_STAY_IN_POD_AREA_MESSAGE_TYPE||
                In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_CAR_SPEED_EXCEEDED_MESSAGE_TYPES) {
                // Inserts one empty row at index 0, so the newest event is always the top row, and
                // the row is then filled through t_Row.
                this.PODs_Events_Grid.Rows.Insert(0, 1);
                DataGridViewRow t_Row = this.PODs_Events_Grid.Rows[0];
                int t_Curr_Pos = 0;
                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device()) {
                    // On an IPoly device the leading field takes bytes 0 to 3, and the one-byte
                    // field shown in column 3 then comes from byte 4.
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0).ToString();
                    t_Curr_Pos += 4;
                }
                else {
                    // On other devices the leading field takes bytes 0 and 1, and the column 3
                    // byte comes from byte 2.
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 2, 0).ToString();
                    t_Curr_Pos += 2;
                }
                t_Row.Cells[1].Value = Global_Functions.Get_Event_Description(In_Message_Parser.Current_Message_Type);
                t_Row.Cells[2].Value = Global_Functions.Get_Current_Time_As_String();
                t_Row.Cells[3].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 1, 0).ToString();
                t_Curr_Pos++;
                // Selecting the new top cell keeps the latest event in view. The total label
                // counts every row in the grid.
                this.PODs_Events_Grid.CurrentCell = this.PODs_Events_Grid.Rows[0].Cells[0];
                this.Total_PODs_Event_Count_Label.Text = this.PODs_Events_Grid.RowCount.ToString();
                t_Row.DefaultCellStyle.ForeColor = Global_Functions.Get_Event_Color(In_Message_Parser.Current_Message_Type);
                this.PODs_Events_Grid.Refresh();
                return true;
            }
            else if(In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_REPORT_NEW_POD_MESSAGE_TYPES) {
                if (this.Get_PODs_List_From_GUI(true).Count < Get_Max_PODs_Allowed()) {
                    POD_Struct t_POD_Object = new POD_Struct();
                    GUI_Settings_Object t_GUI_Object = new GUI_Settings_Object();
                    int t_Curr_Pos = 0;
                    // The ID comes from the form rather than the message. The payload carries only
                    // the type, heading, latitude and longitude, at offsets 0, 1, 3 and 7, which
                    // is 11 bytes in total.
                    t_POD_Object.POD_Id = Get_Next_POD_ID();
                    t_POD_Object.POD_Name = "Automatic POD # " + t_POD_Object.POD_Id.ToString() + " Added With Keyboard";
                    t_POD_Object.POD_Type = Convert.ToByte(Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 1)); t_Curr_Pos++;
                    // Heading is a 2-byte field, and 9999 is passed as the call's final argument
                    // for it.
                    t_POD_Object.POD_Heading = Convert.ToUInt16(Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 2, 9999)); t_Curr_Pos += 2;
                    t_POD_Object.POD_Latitude = (Int32)Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0); t_Curr_Pos += 4;
                    t_POD_Object.POD_Longitude = (Int32)Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0); t_Curr_Pos += 4;
                    // These radii, the speed and the 99 date and time fields are not in the
                    // message. Every auto-added POD receives the same fixed values.
                    t_POD_Object.POD_Far_Alert_Radios = 15;
                    t_POD_Object.POD_Near_Alert_Radios = 5;
                    t_POD_Object.POD_Speed = 50;
                    t_POD_Object.POD_Year = 99;
                    t_POD_Object.POD_Month = 99;
                    t_POD_Object.POD_Day = 99;
                    t_POD_Object.POD_Hour = 99;/*Default Values*/
                    t_POD_Object.POD_Minute = 99;
                    // The POD, its grid row and its map icon are built into one
                    // GUI_Settings_Object so that ADD_PODs_To_GUI adds all three together.
                    t_GUI_Object.PODs_List.Add(t_POD_Object);
                    t_GUI_Object.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(t_POD_Object));
                    t_GUI_Object.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(t_POD_Object));
                    ADD_PODs_To_GUI(t_GUI_Object);
                }
                return true;
            }
            else if (In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_WHILE_CHANGE_POD) {
                this.PODs_Events_Grid.Rows.Insert(0, 1);
                DataGridViewRow t_Row = this.PODs_Events_Grid.Rows[0];
                int t_Curr_Pos = 0;
                byte t_SLS_Type = 0;
                uint t_SLS_Val1 = 0;
                // The initial 0xFFFFFFFF is always overwritten by the read on the second value
                // below.
                uint t_SLS_Val2 = 0xFFFFFFFF;
                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device()) {
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0).ToString();
                    t_Curr_Pos += 4;
                }
                else {
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 2, 0).ToString();
                    t_Curr_Pos += 2;
                }
                t_SLS_Type = Convert.ToByte(Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 1)); t_Curr_Pos++;
                t_SLS_Val1 = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4); t_Curr_Pos += 4;
                // The second 4-byte value is read with 0xffffffff passed as its final argument.
                t_SLS_Val2 = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0xffffffff); t_Curr_Pos += 4;
                t_Row.Cells[1].Value = Global_Functions.Get_Event_Description(In_Message_Parser.Current_Message_Type);
                t_Row.Cells[2].Value = Global_Functions.Get_Current_Time_As_String();
                t_Row.Cells[3].Value = Global_Functions.Get_Speed_Limit_Statistics_Event_Description(t_SLS_Type, t_SLS_Val1, t_SLS_Val2);
                this.PODs_Events_Grid.CurrentCell = this.PODs_Events_Grid.Rows[0].Cells[0];
                this.Total_PODs_Event_Count_Label.Text = this.PODs_Events_Grid.RowCount.ToString();
                t_Row.DefaultCellStyle.ForeColor = Global_Functions.Get_Event_Color(In_Message_Parser.Current_Message_Type);
                this.PODs_Events_Grid.Refresh();
                return true;
            }
            else if (In_Message_Parser.Current_Message_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_IN_EXCEPTION_END) {
                this.PODs_Events_Grid.Rows.Insert(0, 1);
                DataGridViewRow t_Row = this.PODs_Events_Grid.Rows[0];
                int t_Curr_Pos = 0;
                byte t_SLS_Type = 0;
                uint t_SLS_Val1 = 0;
                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device()) {
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4, 0).ToString();
                    t_Curr_Pos += 4;
                }
                else {
                    t_Row.Cells[0].Value = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 2, 0).ToString();
                    t_Curr_Pos += 2;
                }
                t_SLS_Type = Convert.ToByte(Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 1)); t_Curr_Pos++;
                t_SLS_Val1 = Global_Functions.Get_Data_From_List(In_Message_Parser.Binary_Result_List, t_Curr_Pos, 4); t_Curr_Pos += 4;
                t_Row.Cells[1].Value = Global_Functions.Get_Event_Description(In_Message_Parser.Current_Message_Type);
                t_Row.Cells[2].Value = Global_Functions.Get_Current_Time_As_String();
                t_Row.Cells[3].Value = Global_Functions.Get_Speed_Limit_Statistics_Event_Description(t_SLS_Type, t_SLS_Val1, 0xFFFFFFFF);
                this.PODs_Events_Grid.CurrentCell = this.PODs_Events_Grid.Rows[0].Cells[0];
                this.Total_PODs_Event_Count_Label.Text = this.PODs_Events_Grid.RowCount.ToString();
                t_Row.DefaultCellStyle.ForeColor = Global_Functions.Get_Event_Color(In_Message_Parser.Current_Message_Type);
                this.PODs_Events_Grid.Refresh();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any non-empty payload is decoded whole into a Global_Params_Struct. Passing false leaves
        /// the LUSN control unchanged, since it is set only when loading from a file.
        /// </summary>
        private bool Process_Recieved_Global_Parameters(Incoming_Message_Parser In_Message_Parser) {
            if (In_Message_Parser.Binary_Result_List.Count > 0) {
                Global_Params_Struct t_Glob_Prams_Object = Global_Functions.Get_Global_Parameters_Object_From_Binary_Data(In_Message_Parser.Binary_Result_List);
                this.Set_Global_Parameters_Values_On_Gui_From_Object(t_Glob_Prams_Object, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called once for each part of a multi-part POD response. Each part restarts the timeout
        /// at the send interval, clears the retry count and appends its payload to
        /// Long_Messages_Data_Buffer. It returns false until the part flagged Is_Last_Message, so
        /// the command step does not advance mid-transfer.
        /// </summary>
        private bool Process_Recieved_PODs_Details(Incoming_Message_Parser In_Message_Parser) {
            this.Send_Command_Timeout_Timer = Communication_Details_Manager.Get_Send_Message_Time_Interval();
            this.Send_Command_Total_Retries = 0;
            this.Long_Messages_Data_Buffer.AddRange(In_Message_Parser.Binary_Result_List);
            Total_Incoming_Messages_Cnt++;
            Status_Label.Text = "Total Incoming Messages Recieved: " + Total_Incoming_Messages_Cnt.ToString();
            if (In_Message_Parser.Is_Last_Message > 0) {
                Status_Label.Text = "Updating POD's Data On GUI(Map + Grid)";
                Led_RX.BackColor = Color.Gray;
                Led_TX.BackColor = Color.Gray;
                // Forces a repaint so the "Updating" status and grey LEDs are visible before the
                // slower decode and GUI rebuild start.
                this.Update(); this.Refresh();
                // Decodes all accumulated parts at once. The IPoly flag selects the
                // device-specific record layout.
                List<POD_Struct> t_PODs_List = Global_Functions.Get_PODs_List_From_Binary_Data(this.Long_Messages_Data_Buffer, Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device());
                DataBase_Manage.Update_All_PODs_Names(ref t_PODs_List);
                // The buffer and part counter are cleared right after decoding, so the next
                // transfer starts empty even if the GUI update below throws.
                Long_Messages_Data_Buffer.Clear();
                Total_Incoming_Messages_Cnt = 0;
                // A single-POD response is merged through Update_PODs_On_GUI. An all-PODs response
                // first clears the map and the grid, then rebuilds both from the decoded list.
                if (In_Message_Parser.Current_Message_Type == Flash_Messages_Types.READ_SPECIFIC_POD_FROM_DEVICE_RESPONE) {
                    Update_PODs_On_GUI(t_PODs_List);
                }
                else {
                    this.lorveVel1.Remove_All_PODs_From_Map();
                    this.PODS_Grid.Rows.Clear();
                    GUI_Settings_Object t_GUI_Object = new GUI_Settings_Object();
                    for (int i = 0; i < t_PODs_List.Count; i++) {
                        t_GUI_Object.PODs_List.Add(t_PODs_List[i]);
                        t_GUI_Object.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(t_PODs_List[i]));
                        t_GUI_Object.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(t_PODs_List[i]));
                    }
                    this.ADD_PODs_To_GUI(t_GUI_Object);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Answers the device's block requests during a version upgrade. A request is exactly 4
        /// bytes, and bytes 1 and 2 hold the block number high byte first, so [x, 0x00, 0x05, y]
        /// requests block 5. Messages of any other length are ignored.
        /// </summary>
        private void Process_Recieved_Version_Upgrade_Message() {
            if (Enet3_Manager.Incoming_Data_Buffer.Count == 4) {
                ushort t_Block_Num = Enet3_Manager.Incoming_Data_Buffer[1]; t_Block_Num <<= 8; t_Block_Num |= Enet3_Manager.Incoming_Data_Buffer[2];
                // The receive buffer is reset before the reply is sent, since the block number has
                // already been copied out.
                Enet3_Manager.Reset_Communication();
                if (t_Block_Num == 0xFFFD) {/*First Block Number - Read First Block*/
                    this.Set_Button_States(true);
                    Enet3_Manager.Send_Version_Upgrade_Array(VERSION_UPGRADE.Get_Block_Data(t_Block_Num, this.Vesrion_Upgrade_Section_Name), this.PortConection);
                    this.Progress_Status_Bar.Value = 0;
                    this.Progress_Status_Bar.Visible = true;
                }
                else if (t_Block_Num == 0xFFFF) {/*Last Block Number - Stop The Version Upgrade And Disconnect.*/
                    // Block 0xFFFF ends the upgrade: communication state is cleared, the upgrade
                    // is stopped, the progress bar is hidden and the form disconnects.
                    this.Reset_Communication_Variabels();
                    Enet3_Manager.Stop_Version_Upgrade();
                    this.Progress_Status_Bar.Value = 0;
                    this.Progress_Status_Bar.Visible = false;
                    this.Do_Disconnect_Operations();
                    MessageBox.Show("The version upgrade is completed.", "IVoice Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    // Any other block number is sent at once. Progress comes from VERSION_UPGRADE
                    // for that block and section and is truncated to an int for the bar.
                    Enet3_Manager.Send_Version_Upgrade_Array(VERSION_UPGRADE.Get_Block_Data(t_Block_Num, this.Vesrion_Upgrade_Section_Name), this.PortConection);
                    int t_Percent = (int)VERSION_UPGRADE.Calculate_Progress_Percentage(t_Block_Num, this.Vesrion_Upgrade_Section_Name);
                    this.Progress_Status_Bar.Value = t_Percent;
                    Status_Label.Text = t_Percent.ToString() + " % ";
                }
            }
        }

        /// <summary>
        /// Returns false and leaves the list untouched when the frame is not a valid GPS message. A
        /// valid frame has its 4 header bytes removed from the caller's list. The remaining bytes
        /// are then: speed at 0, a 2-byte little-endian year at 1 and 2, month, day, hour, minute
        /// and second at 3 to 7, a little-endian heading at 8 and 9, latitude from 10 and longitude
        /// from 14.
        /// </summary>
        private bool Process_Recieved_GPS_Message(List<byte> Data_List) {
            if (Global_Functions.Check_If_GPS_Message_Is_Valid(Data_List)) {
                Data_List.RemoveRange(0, 4);
                // Restarts the validity countdown. Process_GPS_Validation clears the display after
                // 200 of its calls with no fresh frame.
                this.Last_GPS_Data.GPS_Data_Valid_Timeout_Timer = 200;
                this.Last_GPS_Data.GPS_Speed = Data_List[0];
                // Little-endian year reduced to two digits. Bytes 0xE8, 0x07 give 0x07E8, which is
                // 2024, and 2024 % 100 is 24, shown later as 2024 by adding 2000.
                this.Last_GPS_Data.GPS_Year = (ushort)((Data_List[1] | (Data_List[2] << 8)) % 100);
                this.Last_GPS_Data.GPS_Month = Data_List[3];
                this.Last_GPS_Data.GPS_Day = Data_List[4];
                this.Last_GPS_Data.GPS_Hour = Data_List[5];
                this.Last_GPS_Data.GPS_Minute = Data_List[6];
                this.Last_GPS_Data.GPS_Seconds = Data_List[7];
                this.Last_GPS_Data.GPS_Heading = (ushort)(Data_List[8] | (Data_List[9] << 8));
                this.Last_GPS_Data.GPS_Latitude = Global_Functions.Convert_GPS_LatLong(Data_List, 10);
                this.Last_GPS_Data.GPS_Longitude = Global_Functions.Convert_GPS_LatLong(Data_List, 14);
                this.groupBox11.Visible = true;
                this.groupBox9.Visible = true;
                this.groupBox10.Visible = true;
                this.groupBox8.Visible = true;
                this.groupBox6.Visible = true;
                this.groupBox4.Visible = true;
                this.GPS_Speed_TextBox.Text = this.Last_GPS_Data.GPS_Speed.ToString();
                this.GPS_Heading_TextBox.Text = this.Last_GPS_Data.GPS_Heading.ToString();
                this.GPS_Date_TextBox.Text = Last_GPS_Data.GPS_Day.ToString("00") + "/" + Last_GPS_Data.GPS_Month.ToString("00") + "/" + (Last_GPS_Data.GPS_Year + 2000).ToString("0000");
                this.GPS_Time_TextBox.Text = Last_GPS_Data.GPS_Hour.ToString("00") + ":" + Last_GPS_Data.GPS_Minute.ToString("00") + ":" + Last_GPS_Data.GPS_Seconds.ToString("00");
                // Coordinates are held as integers scaled by 10^6. 32123456 is shown as
                // "32.123456".
                this.GPS_Latitude_TextBox.Text = (Last_GPS_Data.GPS_Latitude / 1000000.0).ToString("0.000000");
                this.GPS_Longitude_TextBox.Text = (Last_GPS_Data.GPS_Longitude / 1000000.0).ToString("0.000000");
                this.lorveVel1.Show_Or_Hide_Car_On_Map(true, Global_Functions.Get_Lat_Or_Long_As_Double(this.Last_GPS_Data.GPS_Latitude), Global_Functions.Get_Lat_Or_Long_As_Double(this.Last_GPS_Data.GPS_Longitude));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each LED timer counts down one step per call. The LED stays lit while the count is still
        /// above zero after the decrement and turns grey on the call that reaches zero. A timer of
        /// 3 gives two lit calls, then grey. The menu strip is repainted only while a timer is
        /// running.
        /// </summary>
        private void Process_Leds() {
            if (Enet3_Manager.LED_RX_ON_TIMER > 0) {
                Enet3_Manager.LED_RX_ON_TIMER--;
                if (Enet3_Manager.LED_RX_ON_TIMER > 0) Led_RX.BackColor = Color.LimeGreen;
                else Led_RX.BackColor = Color.Gray;
                this.mainMenu.Update(); this.mainMenu.Refresh();
            }
            if (Enet3_Manager.LED_TX_ON_TIMER > 0) {
                Enet3_Manager.LED_TX_ON_TIMER--;
                if (Enet3_Manager.LED_TX_ON_TIMER > 0) Led_TX.BackColor = Color.Red;
                else Led_TX.BackColor = Color.Gray;
                this.mainMenu.Update(); this.mainMenu.Refresh();
            }
        }

        /// <summary>
        /// Counts down the value set to 200 by each GPS frame. On the call where it reaches zero,
        /// it hides the car on the map, clears all GPS text boxes and hides the GPS group boxes.
        /// Nothing happens while the count is already zero.
        /// </summary>
        private void Process_GPS_Validation() {
            if (Last_GPS_Data.GPS_Data_Valid_Timeout_Timer > 0) {
                this.Last_GPS_Data.GPS_Data_Valid_Timeout_Timer--;
                if (this.Last_GPS_Data.GPS_Data_Valid_Timeout_Timer <= 0) {
                    this.lorveVel1.Show_Or_Hide_Car_On_Map(false, 0.0f, 0.0f);
                    this.GPS_Speed_TextBox.Text = "";
                    this.GPS_Heading_TextBox.Text = "";
                    this.GPS_Date_TextBox.Text = "";
                    this.GPS_Time_TextBox.Text = "";
                    this.GPS_Latitude_TextBox.Text = "";
                    this.GPS_Longitude_TextBox.Text = "";
                    this.groupBox11.Visible = false;
                    this.groupBox9.Visible = false;
                    this.groupBox10.Visible = false;
                    this.groupBox8.Visible = false;
                    this.groupBox6.Visible = false;
                    this.groupBox4.Visible = false;
                }
            }
        }

        /// <summary>
        /// A null object is ignored. Each NumericUpDown assignment throws if the value is outside
        /// the control's range, which stops the remaining assignments. Byte flags map to checkboxes
        /// as any value above zero meaning checked.
        /// </summary>
        private void Set_Global_Parameters_Values_On_Gui_From_Object(Global_Params_Struct Object, bool From_File_Opening) {
            if (Object != null) {
                this.Max_Message_Size_Numeric.Value = Object.Max_Message_Size;
                this.Alert_Volume_Numeric.Value = Object.Alert_Volume;
                this.Send_Data_Binary_CheckBox.Checked = Object.Send_Data_Binary > 0 ? true : false;
                this.System_Active_CheckBox.Checked = Object.System_Active > 0 ? true : false;
                this.Send_Event_When_Car_Start_Moving_CheckBox.Checked = Object.Send_Event_When_Car_Start_Moving > 0 ? true : false;
                this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Checked = Object.Send_Event_When_Car_Enter_Into_POD_Area > 0 ? true : false;
                this.Enter_Into_POD_Area_Debounce_Time_Numeric.Value = Object.Enter_Into_POD_Area_Debounce_Time;
                this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Checked = Object.Send_Event_When_Car_Exit_From_POD_Area > 0 ? true : false;
                this.Exit_From_POD_Area_Debounce_Time_Numeric.Value = Object.Exit_From_POD_Area_Debounce_Time;
                this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Checked = Object.Send_Event_When_Car_Stays_In_POD_Area > 0 ? true : false;
                this.Stays_In_POD_Area_Debounce_Time_Numeric.Value = Object.Stays_In_POD_Area_Debounce_Time;
                // One byte holds three flags: bit 0x01 is speed-exceeded events, 0x02 is
                // statistics events and 0x04 is statistics at the end of an exception. A value of
                // 0x05 checks the first and third boxes.
                this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Checked = (Object.Send_Event_When_Car_Exceeded_Speed & 0x01) > 0 ? true : false;
                this.Send_Speed_Limit_Statistics_Event_CheckBox.Checked = (Object.Send_Event_When_Car_Exceeded_Speed & 0x2) > 0 ? true : false;
                this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Checked = (Object.Send_Event_When_Car_Exceeded_Speed & 0x4) > 0 ? true : false;
                this.Speed_Exceeding_Percent_Numeric.Value = Object.Speed_Exceeding_Percent;
                this.Send_POD_Type_Inside_Event_CheckBox.Checked = Object.Send_POD_Type_Inside_POD_Event > 0 ? true : false;
                this.POD_Range_Angle_Numeric.Value = Object.POD_Range_Angle;
                this.Keyboard_In_Opposite_State_CheckBox.Checked = Object.Keyboard_In_Opposite_State > 0 ? true : false;
                this.Led_Intesity_Level_Numeric.Value = Object.Led_Intesity_Level;
                this.DN_When_Turn_On_The_System_CheckBox.Checked = Object.DN_When_Turn_On_The_System > 0 ? true : false;
                this.DN_When_Turn_On_Ignition_CheckBox.Checked = Object.DN_When_Turn_On_Ignition > 0 ? true : false;
                this.DN_When_Turn_Off_The_System_CheckBox.Checked = Object.DN_When_Turn_Off_The_System > 0 ? true : false;
                this.DN_When_Volume_Changed_CheckBox.Checked = Object.DN_When_Volume_Changed > 0 ? true : false;
                this.DN_When_Report_New_Pod_CheckBox.Checked = Object.DN_When_Report_New_Pod > 0 ? true : false;
                this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Checked = Object.DN_When_Become_Close_To_POD_Normal_Speed > 0 ? true : false;
                this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Checked = Object.DN_When_Become_Close_To_POD_Dangerous_Speed > 0 ? true : false;
                // LUSN is restored only from a saved file, never from a device read.
                if (From_File_Opening) {
                    this.LUSN_Numeric.Value = Object.LUSN;
                }
            }
        }

        /// <summary>
        /// Rebuilds the same three-bit byte from the checkboxes, the inverse of the mapping above.
        /// All three checked gives 0x07, and only the statistics box gives 0x02.
        /// </summary>
        private byte Get_Speed_Exceeded_BitMask() {
            byte t_Ret_Val = 0;
            if (this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Checked) t_Ret_Val |= 0x01;
            if (this.Send_Speed_Limit_Statistics_Event_CheckBox.Checked) t_Ret_Val |= 0x02;
            if (this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Checked) t_Ret_Val |= 0x04;
            return t_Ret_Val;
        }
    }
}
