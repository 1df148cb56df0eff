/*
 * Handles the main window's menu, button, grid, map and timer events for talking to a device over
 * PortConection. Most command handlers follow one order: Reset_Communication_Variabels, add one or
 * more Command_To_Send_To_Device_Object entries to Commands_List, raise a matching
 * Send_..._Command flag and call Set_Button_States(true). Each Communication_Timer tick then runs
 * Process_Message_Sending, which resends the entry at Send_Command_Current_Position on a countdown
 * and moves to other communication types when its retries run out. POD edits pass between
 * PODS_Grid, the map control lorveVel1 and DataBase_Manage, and each change writes the current
 * time and 1 into grid cells 11 and 12. A version upgrade bypasses the queue and hands every tick
 * to Enet3_Manager instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using System.IO.Ports;

namespace IFlash_Monitor
{
    public partial class Form1 : Form
    {
        //====================================
        #region Main menu Events

        private void Create_Server_Commands_Click(object sender, EventArgs e)
        {
            // The dialog is configured on each call; setting FileName to "*.txt" puts that pattern
            // in the name box when the dialog opens.
            Save_File_Dlg.Title = "Create Commands File";
            Save_File_Dlg.DefaultExt = "txt";
            Save_File_Dlg.FileName = "*.txt";
            Save_File_Dlg.Filter = "Commands File(*.Txt)|*.Txt";

            if (Save_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The sender's name chooses the mode: only the item named
                    // Create_All_Data_Commands_File_Button sets Is_Load_Data_Flag, which goes both
                    // to Get_PODs_List_From_GUI and to the last argument of
                    // Create_All_Serevr_Commands. If sender is not a ToolStripDropDownItem, the
                    // cast throws and the catch below shows the error box.
                    ToolStripDropDownItem Menu_Item = (ToolStripDropDownItem)sender;
                    bool Is_Load_Data_Flag = Menu_Item.Name == "Create_All_Data_Commands_File_Button";

                    Global_Params_Struct GP = Get_Global_Parameters_Object_From_GUI();
                    // Max_Message_Size_Numeric and LUSN_Numeric hold decimal values, so they are
                    // cast to ushort. The GUI's global parameters are converted to a binary list
                    // before they are passed in.
                    List<string> Commands_List = Message_Builder.Create_All_Serevr_Commands(Get_PODs_List_From_GUI(Is_Load_Data_Flag), Global_Functions.Get_Global_Parametrs_Object_As_Binary_List(GP), Communication_Details_Manager.Get_Device_ID(), (ushort)Max_Message_Size_Numeric.Value, false, Communication_Details_Manager.Is_Zaltazo_Communication(), (ushort)LUSN_Numeric.Value, Is_Load_Data_Flag);

                    // A null or empty result is handled like an exception: the same error box
                    // appears and no file is written.
                    if (Commands_List != null && Commands_List.Count > 0)
                    {
                        // A StreamWriter opened on a path creates the file or overwrites an
                        // existing one, so the chosen file ends up holding only these commands,
                        // one per line, in list order.
                        System.IO.StreamWriter Data_File = new System.IO.StreamWriter(Save_File_Dlg.FileName);
                        // With AutoFlush each WriteLine reaches the file at once, so any lines
                        // written before an exception stay in the file.
                        Data_File.AutoFlush = true;
                        Data_File.BaseStream.Position = 0;

                        for (int i = 0; i < Commands_List.Count; i++)
                        {
                            Data_File.WriteLine(Commands_List[i]);
                        }

                        Data_File.Close();

                        MessageBox.Show("The Server Commands file was created.", "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("The server Commands cannot be created due to an error in appliation data.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("The server Commands cannot be created due to an error in appliation data.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void About_Button_Click(object sender, EventArgs e)
        {
            string Version_Msg = "";
            Version_Msg += "            IFlash Monitor Application            \n";
            Version_Msg += "                                                                              \n";
            Version_Msg += "            Major Version Number :  " + SOFTWARE_MAJOR_VERSION.ToString() + "\n";
            Version_Msg += "                                                                              \n";
            // The "00" format pads the minor version to two digits, so 5 is shown as "05"; the
            // major number is shown without padding.
            Version_Msg += "            Minor Version Number :  " + SOFTWARE_MINOR_VERSION.ToString("00") + "\n";
            Version_Msg += "                                                                              \n";
            Version_Msg += "            Copyright (c) Northwind Devices,2016                    \n";
            Version_Msg += "                                                                              \n";
            Version_Msg += "            http://www.northwind.example\n";
            MessageBox.Show(Version_Msg, "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        #endregion
        #region Commands Events
        //========================


        private void ConnectButton_Click(object sender, EventArgs e)
        {
            // The same button connects and disconnects, depending on Is_Connected_To_Device, which
            // this handler reads but never sets. Any exception, such as Open failing on a busy or
            // missing port, shows its message and then runs Do_Disconnect_Operations.
            try
            {
                if (!this.Is_Connected_To_Device)
                {
                    // Calling Open on a SerialPort that is already open throws, so the port is
                    // opened only when it is closed.
                    if (!PortConection.IsOpen)
                    {
                        PortConection.Open();
                    }

                    // The timer starts before the first command is queued, because its tick
                    // handler is what writes queued commands to the port.
                    Communication_Timer.Start();

                    Reset_Communication_Variabels();

                    // The load-version command is the first message sent after connecting. Its
                    // queue entry uses the arguments 2 and 50, where most other commands in this
                    // form use 3 and 300.
                    Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Load_Version_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 2, 50));

                    if (Commands_List != null && Commands_List.Count > 0)
                    {
                        Send_Load_Version_Command = true;
                        // First_Connection lets Process_Message_Sending make one more full pass
                        // from the first communication type after every type has been tried
                        // without success, rather than disconnecting straight away.
                        First_Connection = true;
                        Set_Button_States(true);
                    }
                    else
                    {
                        MessageBox.Show("The command cannot be sent due to an error.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {
                    Do_Disconnect_Operations();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Do_Disconnect_Operations();
            }

        }

        private void Do_Reset_Button_Click(object sender, EventArgs e)
        {

            // This handler goes through Commands_List, unlike Start_Burn_Button_Click, so the
            // reset command is sent on later timer ticks under the same retry and fallback rules
            // as the other queued commands.
            Reset_Communication_Variabels();

            Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Do_Reset_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 2, 50));

            Set_Button_States(true);

            Send_Do_Reset_Command = true;

        }

        private void Clear_PODs_Events_History_Button_Click(object sender, EventArgs e)
        {
            // The user is asked to confirm only when the grid has rows. Clearing the grid also
            // sets Total_PODs_Event_Count_Label to "0" so the counter matches the empty grid.
            if (PODs_Events_Grid.RowCount > 0)
            {
                if (MessageBox.Show("Are you sure you want to delete the All POD Events history?", "IFlash Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    PODs_Events_Grid.Rows.Clear();
                    Total_PODs_Event_Count_Label.Text = "0";
                }
            }
        }


        private void Add_New_POD_Button_Click(object sender, EventArgs e)
        {
            // The limit is checked against the list returned by Get_PODs_List_From_GUI(true), not
            // against PODS_Grid.RowCount. On_Add_New_POD_From_Map uses the same check.
            if (Get_PODs_List_From_GUI(true).Count < Get_Max_PODs_Allowed())
            {
                POD_Struct Po = new POD_Struct();
                // On_Add_New_POD_From_Map repeats these default field values, so a change to any
                // default here needs the same change there.
                Po.POD_Id = Get_Next_POD_ID();
                Po.POD_Latitude = 0;
                Po.POD_Longitude = 0;
                Po.POD_Heading = 9999;
                Po.POD_Far_Alert_Radios = 15;
                Po.POD_Near_Alert_Radios = 5;
                Po.POD_Speed = 50;
                Po.POD_Year = 99;
                Po.POD_Month = 99;
                Po.POD_Day = 99;
                Po.POD_Hour = 99;
                Po.POD_Minute = 99;
                // Last_Update_Time and Is_Update receive the same pair of values that the edit
                // handlers write into grid cells 11 and 12: the current time and 1.
                Po.Last_Update_Time = DateTime.Now;
                Po.Is_Update = 1;

                // The grid row and the map icon are both built from the same POD_Struct, so
                // PODS_Grid and lorveVel1 start with the same id and position.
                PODS_Grid.Rows.Add(Global_Functions.Get_Grid_Row_From_POD(Po));

                lorveVel1.Add_POD_To_Map(Global_Functions.Get_Icon_Details_From_POD(Po));

                // Enabled is recalculated from the row count after every add or remove, so after
                // an add it is always true.
                PODS_Grid.Enabled = (PODS_Grid.RowCount > 0);
                Total_Valid_PODS_Label.Text = PODS_Grid.RowCount.ToString();

                // Setting CurrentCell to the first cell of the last row makes the new POD the
                // current row.
                PODS_Grid.CurrentCell = PODS_Grid.Rows[PODS_Grid.RowCount - 1].Cells[0];

            }
            else
            {
                MessageBox.Show("There is a limit of " + Get_Max_PODs_Allowed().ToString() + " PODs", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Send_PODS_Button_Click(object sender, EventArgs e)
        {
            // Reset_Communication_Variabels runs before the empty-list check below, so it runs
            // even when no command ends up queued.
            Reset_Communication_Variabels();

            List<string> Send_Commands_List;

            // IPoly devices use a separate builder. Both builders receive the same arguments: the
            // grid's POD list for true, the fixed values true, 1000 and true, the device id and
            // the LUSN value.
            if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device() == true)
            {
                Send_Commands_List = Message_Builder.Prepare_Send_IPoly_PODs_Commands_From_Config_Application(Get_PODs_List_From_GUI(true), true, 1000, true, Communication_Details_Manager.Get_Device_ID(), (ushort)this.LUSN_Numeric.Value);
            }
            else
            {
                Send_Commands_List = Message_Builder.Prepare_Send_PODs_Commands(Get_PODs_List_From_GUI(true), true, 1000, true, Communication_Details_Manager.Get_Device_ID(), (ushort)this.LUSN_Numeric.Value);
            }

            if (Send_Commands_List != null && Send_Commands_List.Count > 0)
            {
                // Each built string becomes its own queue entry with arguments 3 and 300.
                // Process_Message_Sending works on only one entry at a time, so several messages
                // go out one after another.
                for (int i = 0; i < Send_Commands_List.Count; i++)
                {
                    Commands_List.Add(new Command_To_Send_To_Device_Object(Send_Commands_List[i], 3, 300));
                }
                Send_Update_PODs_Command = true;
                Set_Button_States(true);
            }
            else
            {
                // When the builder returns null or an empty list, Send_Update_PODs_Command stays
                // unset and the button states are left unchanged.
                MessageBox.Show("There are no valid PODs to send.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Load_PODS_Button_Click(object sender, EventArgs e)
        {
            Reset_Communication_Variabels();

            Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Load_PODs_Details_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 3, 300));

            Send_Load_PODs_Command = true;

            Set_Button_States(true);

            // The grid and the map are emptied as soon as the load request is queued, without
            // waiting for the device to answer.
            this.PODS_Grid.Rows.Clear();
            this.lorveVel1.Remove_All_PODs_From_Map();
            Total_Valid_PODS_Label.Text = "0";
            // With no rows left, this sets Enabled to false.
            PODS_Grid.Enabled = (PODS_Grid.RowCount > 0);
        }

        private void Send_Global_Parameters_Click(object sender, EventArgs e)
        {
            Reset_Communication_Variabels();

            // The global parameters are read from the GUI at click time and converted to a binary
            // list. Unlike the load commands, the builder's binary argument is fixed to true
            // instead of coming from Send_Data_Binary_CheckBox.
            Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Send_Global_Parameters_Commands(Global_Functions.Get_Global_Parametrs_Object_As_Binary_List(Get_Global_Parameters_Object_From_GUI()), true, Communication_Details_Manager.Get_Device_ID()), 3, 300));

            Set_Button_States(true);

            Send_Update_Global_Parameters_Command = true;
        }

        private void Load_Global_Parameters_Click(object sender, EventArgs e)
        {
            Reset_Communication_Variabels();

            // Only the request is queued here; this handler does not change any global-parameter
            // fields on the form.
            Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Load_Global_Parameters_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 3, 300));

            Send_Load_Global_Parameters_Command = true;

            Set_Button_States(true);
        }

        private void Set_Globals_Params_To_Defult_Click(object sender, EventArgs e)
        {
            // The command is queued only after the user confirms; answering No leaves the queue
            // and all flags unchanged.
            if (MessageBox.Show("Are you sure you want to set all Global Parameter to their default values?", "IFlash Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Reset_Communication_Variabels();

                Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Set_To_Defaults_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 3, 300));

                Send_Set_To_Defaults_Command = true;

                Set_Button_States(true);
            }
        }

        private void Read_Lusn_Button_Click(object sender, EventArgs e)
        {
            Reset_Communication_Variabels();

            // This handler only queues the read request and does not change LUSN_Numeric.
            Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Load_LUSN_Command(Send_Data_Binary_CheckBox.Checked, Communication_Details_Manager.Get_Device_ID()), 3, 300));

            Send_Read_Lusn_Command = true;

            Set_Button_States(true);
        }



        //================================

        private void Start_Burn_Button_Click(object sender, EventArgs e)
        {
            // Both the upgrade file and the section within it must be chosen. An empty string
            // counts the same as null, and either missing value stops the handler before any
            // communication state is reset.
            if (Vesrion_Upgrade_File_Name == null || Vesrion_Upgrade_File_Name == "")
            {
                MessageBox.Show("You must select a version of the upgrade file.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (Vesrion_Upgrade_Section_Name == null || Vesrion_Upgrade_Section_Name == "")
            {
                MessageBox.Show("You must choose the relevant version from a file.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Reset_Communication_Variabels();

            // The start-upgrade command is written directly to the port through Enet3_Manager
            // instead of being queued, and its binary argument is fixed to false. Only when that
            // send returns true does the upgrade start and Send_Version_Upgrade_Command get set.
            // From then on, On_Communication_Timer_Tick passes every tick to Enet3_Manager and
            // skips the normal command queue.
            if (Enet3_Manager.Send_Enet3_Command(PortConection, Message_Builder.Prepare_Start_Version_Upgrade_Command(false, Communication_Details_Manager.Get_Device_ID()), Communication_Details_Manager.Get_Communication_Details()) == true)
            {
                Set_Button_States(true);
                Enet3_Manager.Start_Version_Upgrade();
                Send_Version_Upgrade_Command = true;
            }

        }

        private void ComComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SerialPort does not allow PortName to change while the port is open, so the port
                // is closed first. It stays closed until ConnectButton_Click opens it again.
                if (PortConection.IsOpen)
                {
                    PortConection.Close();
                }
                PortConection.PortName = ComComboBox.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //===========================
        private void On_Params_Grid_End_Edit(object sender, DataGridViewCellEventArgs e)
        {
            // Every exception in this handler is caught and ignored, so a failure while handling
            // an edit shows nothing to the user.
            try
            {
                // These index checks skip header cells, which report -1, and any index beyond the
                // current rows or columns.
                if (
                    e.RowIndex >= 0 &&
                    e.RowIndex < PODS_Grid.RowCount &&
                    e.ColumnIndex >= 0 &&
                    e.ColumnIndex < PODS_Grid.ColumnCount
                    )
                {
                    // Get_POD_From_DataGrid_Row returns null when the row cannot be turned into a
                    // POD. The row's background then marks the result: colour 64,64,64 for a POD
                    // that parsed, and 255,192,192 for one that did not.
                    POD_Struct Po = Global_Functions.Get_POD_From_DataGrid_Row(PODS_Grid.Rows[e.RowIndex]);

                    if (Po != null)
                    {
                        PODS_Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
                        // Cell 7 is recalculated from the parsed POD, so it follows edits made to
                        // the other cells.
                        PODS_Grid.Rows[e.RowIndex].Cells[7].Value = Global_Functions.Get_POD_Area_As_String(Po);
                        PODS_Grid.Rows[e.RowIndex].Cells[11].Value = DateTime.Now;
                        PODS_Grid.Rows[e.RowIndex].Cells[12].Value = 1;

                        // Po was built from the row before cells 11 and 12 were written, so its
                        // Last_Update_Time and Is_Update are set to match before it is passed to
                        // the map and to DataBase_Manage.
                        Po.Last_Update_Time = DateTime.Now;
                        Po.Is_Update = 1;

                        this.lorveVel1.Add_Or_Update_POD_On_Map(Global_Functions.Get_Icon_Details_From_POD(Po));
                        DataBase_Manage.Update_Specific_POD_Name(Po);
                    }
                    else
                    {
                        PODS_Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
                        try
                        {
                            // The unboxing cast works only when cell 0 holds a uint. Any other
                            // value throws, the exception is ignored, and the map icon stays where
                            // it is.
                            uint POD_ID = (uint)PODS_Grid.Rows[e.RowIndex].Cells[0].Value;
                            this.lorveVel1.Remove_POD_From_Map(POD_ID);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void On_PODs_Grid_Cell_Double_Click(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only column 10 opens the date and time form. The cell's current value is passed
                // to that form, and the cast requires it to be a string or null.
                if (
                    e.RowIndex >= 0 &&
                    e.RowIndex < PODS_Grid.RowCount &&
                    e.ColumnIndex >= 0 &&
                    e.ColumnIndex < PODS_Grid.ColumnCount &&
                    e.ColumnIndex == 10
                    )
                {
                    Choose_Date_And_Time_Form F = new Choose_Date_And_Time_Form((string)PODS_Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    if (F.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            DateTime C_Date = F.Result_Date;
                            // The cell keeps the culture's short date and short time as text. The
                            // row is then parsed again so the map icon shows the new date and
                            // time. A double click also starts the cell's edit, whose old text
                            // would be written back over the date, so that edit is cancelled first.
                            PODS_Grid.CancelEdit();
                            PODS_Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = C_Date.ToShortDateString() + " " + C_Date.ToShortTimeString();
                            PODS_Grid.Rows[e.RowIndex].Cells[11].Value = DateTime.Now;
                            PODS_Grid.Rows[e.RowIndex].Cells[12].Value = 1;
                            POD_Struct Po = Global_Functions.Get_POD_From_DataGrid_Row(PODS_Grid.Rows[e.RowIndex]);

                            // When the row does not parse, the map icon is left unchanged.
                            if (Po != null)
                            {
                                this.lorveVel1.Add_Or_Update_POD_On_Map(Global_Functions.Get_Icon_Details_From_POD(Po));
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void On_PODs_Grid_Cell_Click(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (
                    e.RowIndex >= 0 &&
                    e.RowIndex < PODS_Grid.RowCount &&
                    e.ColumnIndex >= 0 &&
                    e.ColumnIndex < PODS_Grid.ColumnCount
                    )
                {
                    // Clicking any cell of a row that parses centres the map on that POD's id;
                    // rows that do not parse are ignored.
                    POD_Struct Po = Global_Functions.Get_POD_From_DataGrid_Row(PODS_Grid.Rows[e.RowIndex]);

                    if (Po != null)
                    {
                        this.lorveVel1.Show_POD_On_Map_Center(Po.POD_Id);
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Called with a position and heading from the map. It reports the new id through
        /// Result_POD_ID, or UInt32.MaxValue when the limit has been reached, so the caller can
        /// tell the two outcomes apart. It adds only the grid row and does not call lorveVel1.
        /// </summary>
        private void On_Add_New_POD_From_Map(double Lat, double Long, int Heaading, ref uint Result_POD_ID)
        {

            if (Get_PODs_List_From_GUI(true).Count < Get_Max_PODs_Allowed())
            {
                POD_Struct Po = new POD_Struct();
                Result_POD_ID = Get_Next_POD_ID();
                Po.POD_Id = Result_POD_ID;
                // Latitude and longitude arrive as doubles and are stored in the integer form that
                // Get_Lat_Or_Long_As_Int produces.
                Po.POD_Latitude = Global_Functions.Get_Lat_Or_Long_As_Int(Lat);
                Po.POD_Longitude = Global_Functions.Get_Lat_Or_Long_As_Int(Long);
                // The int heading is cast to ushort with no range check, so in the default
                // unchecked context -1 becomes 65535.
                Po.POD_Heading = (ushort)Heaading;
                Po.POD_Far_Alert_Radios = 15;
                Po.POD_Near_Alert_Radios = 5;
                Po.POD_Speed = 50;
                Po.POD_Year = 99;
                Po.POD_Month = 99;
                Po.POD_Day = 99;
                Po.POD_Hour = 99;
                Po.POD_Minute = 99;
                Po.Last_Update_Time = DateTime.Now;
                Po.Is_Update = 1;

                PODS_Grid.Rows.Add(Global_Functions.Get_Grid_Row_From_POD(Po));

                PODS_Grid.Enabled = (PODS_Grid.RowCount > 0);
                Total_Valid_PODS_Label.Text = PODS_Grid.RowCount.ToString();
                PODS_Grid.CurrentCell = PODS_Grid.Rows[PODS_Grid.RowCount - 1].Cells[0];
            }
            else
            {
                Result_POD_ID = UInt32.MaxValue;
                MessageBox.Show("There is a limit of " + Get_Max_PODs_Allowed().ToString() + " PODs", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void On_Delete_POD_From_Map(uint POD_ID)
        {
            // Get_POD_Row_Index_In_Grid returns -1 for an id that is not in the grid, and the
            // row-count check keeps RemoveAt within range. Only the grid row is removed here,
            // after which the counter label and Enabled are recalculated.
            int Row_Index = Get_POD_Row_Index_In_Grid(POD_ID);
            if (Row_Index != -1 && Row_Index < PODS_Grid.RowCount)
            {
                PODS_Grid.Rows.RemoveAt(Row_Index);
                PODS_Grid.Enabled = (PODS_Grid.RowCount > 0);
                Total_Valid_PODS_Label.Text = PODS_Grid.RowCount.ToString();
            }
        }

        private void On_Update_POD_From_Map(uint POD_ID, double Lat, double Long, int Heaading)
        {
            int Row_Index = Get_POD_Row_Index_In_Grid(POD_ID);
            if (Row_Index != -1 && Row_Index < PODS_Grid.RowCount)
            {
                // Coordinates are written as text with six decimals, so 32.1234567 becomes
                // "32.123457", using the current culture's decimal separator. The heading is
                // written as plain integer text.
                PODS_Grid.Rows[Row_Index].Cells[2].Value = Lat.ToString("0.000000");
                PODS_Grid.Rows[Row_Index].Cells[3].Value = Long.ToString("0.000000");
                PODS_Grid.Rows[Row_Index].Cells[4].Value = Heaading.ToString();
                PODS_Grid.Rows[Row_Index].Cells[11].Value = DateTime.Now;
                PODS_Grid.Rows[Row_Index].Cells[12].Value = 1;
                // Making this row current keeps the grid selection on the POD that was moved on
                // the map.
                PODS_Grid.CurrentCell = PODS_Grid.Rows[Row_Index].Cells[0];
                // The row is parsed after its cells are updated, so its colour and the saved
                // record reflect the new position. Only a POD that parses is saved through
                // DataBase_Manage.
                POD_Struct Po = Global_Functions.Get_POD_From_DataGrid_Row(PODS_Grid.Rows[Row_Index]);

                if (Po != null)
                {
                    PODS_Grid.Rows[Row_Index].DefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
                    DataBase_Manage.Update_Specific_POD_Name(Po);
                }
                else
                {
                    PODS_Grid.Rows[Row_Index].DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
                }
            }
        }

        private void On_PODs_Grid_Right_Click_Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu works on the row of the first selected cell, and cell 0 of that row
            // supplies the POD id used in the item texts.
            DataGridViewSelectedCellCollection Selected_Gird_cells = PODS_Grid.SelectedCells;
            int Selected_Row_Index = -1;
            UInt32 POD_Id = 0;

            // If reading the row or its id throws, the catch leaves every item with the text and
            // Enabled state it had the last time the menu opened.
            try
            {
                if (Selected_Gird_cells != null && Selected_Gird_cells.Count > 0)
                {
                    Selected_Row_Index = Selected_Gird_cells[0].RowIndex;
                    POD_Id = Convert.ToUInt32(PODS_Grid.Rows[Selected_Row_Index].Cells[0].Value);

                    PODs_Grid_Right_Click_Menu.Items["Add_POD_To_List"].Text = "Add New POD To List";
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List"].Text = "Remove POD " + POD_Id.ToString() + " From List";
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_Device"].Text = "Remove POD " + POD_Id.ToString() + " From Device";
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List_And_Device"].Text = "Remove POD " + POD_Id.ToString() + " From List And Device";
                    PODs_Grid_Right_Click_Menu.Items["Send_POD_To_Device"].Text = "Send POD " + POD_Id.ToString() + " To Device";
                    PODs_Grid_Right_Click_Menu.Items["Load_POD_From_Device"].Text = "Load POD " + POD_Id.ToString() + " From Device";
                    PODs_Grid_Right_Click_Menu.Items["Send_All_PODs_To_Device"].Text = "Send All PODs To Device";
                    PODs_Grid_Right_Click_Menu.Items["Load_All_PODs_From_Device"].Text = "Load All PODs From Device";
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_Local_Only"].Text = "Delete All PODs (Local Only)";
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device"].Text = "Delete All PODs In Device";
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device_And_Application"].Text = "Delete All PODs In Device And Application";

                    // Device items are enabled only while connected and while Commands_List holds
                    // no entries, so none of them can be chosen from this menu while commands are
                    // still queued.
                    if (Is_Connected_To_Device && Commands_List.Count == 0)
                    {
                        PODs_Grid_Right_Click_Menu.Items["Add_POD_To_List"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List_And_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Send_POD_To_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Load_POD_From_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Send_All_PODs_To_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Load_All_PODs_From_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_Local_Only"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device_And_Application"].Enabled = true;
                    }
                    else
                    {
                        // When not connected, or while commands are queued, only adding a POD,
                        // removing it from the list and deleting all PODs locally remain
                        // available.
                        PODs_Grid_Right_Click_Menu.Items["Add_POD_To_List"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List_And_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Send_POD_To_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Load_POD_From_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Send_All_PODs_To_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Load_All_PODs_From_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_Local_Only"].Enabled = true;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device"].Enabled = false;
                        PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device_And_Application"].Enabled = false;
                    }
                }
                else
                {
                    // With no selected cell there is no POD id, so only adding a POD and the local
                    // delete-all stay enabled.
                    PODs_Grid_Right_Click_Menu.Items["Add_POD_To_List"].Enabled = true;
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Remove_POD_From_List_And_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Send_POD_To_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Load_POD_From_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Send_All_PODs_To_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Load_All_PODs_From_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_Local_Only"].Enabled = true;
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device"].Enabled = false;
                    PODs_Grid_Right_Click_Menu.Items["Delete_All_PODs_In_Device_And_Application"].Enabled = false;
                }
            }
            catch (Exception)
            {

            }
        }

        private void On_PODs_Grid_Right_Click_Selected(object sender, EventArgs e)
        {
            DataGridViewSelectedCellCollection Selected_Gird_cells = PODS_Grid.SelectedCells;
            ToolStripMenuItem Modified_TSI = (ToolStripMenuItem)sender;

            UInt32 POD_Id = 0;
            int Selected_Row_Index = -1;
            if (Selected_Gird_cells != null && Selected_Gird_cells.Count > 0)
            {
                // If reading the cell fails, POD_Id stays 0 and Selected_Row_Index may still be
                // -1. Those are the values the branches below receive.
                try
                {
                    Selected_Row_Index = Selected_Gird_cells[0].RowIndex;
                    POD_Id = (UInt32)PODS_Grid.Rows[Selected_Row_Index].Cells[0].Value;
                }
                catch (Exception)
                {
                }
            }

            // The clicked item's Name selects the action. Several branches reuse button handlers
            // with null sender and event arguments, which those handlers never read.
            if (Modified_TSI.Name == "Add_POD_To_List")
            {
                Add_New_POD_Button_Click(null, null);
            }
            else if (Modified_TSI.Name == "Remove_POD_From_List")
            {
                Delete_Specific_POD(POD_Id, Selected_Row_Index, Delete_POD_Option.LOCAL_ONLY);
            }
            else if (Modified_TSI.Name == "Remove_POD_From_Device")
            {
                Delete_Specific_POD(POD_Id, Selected_Row_Index, Delete_POD_Option.FROM_DEVICE);
            }
            else if (Modified_TSI.Name == "Remove_POD_From_List_And_Device")
            {
                Delete_Specific_POD(POD_Id, Selected_Row_Index, Delete_POD_Option.LOCAL_AND_DEVICE);
            }
            else if (Modified_TSI.Name == "Delete_All_PODs_Local_Only")
            {
                Delete_All_PODs(Delete_POD_Option.LOCAL_ONLY);
            }
            else if (Modified_TSI.Name == "Delete_All_PODs_In_Device")
            {
                Delete_All_PODs(Delete_POD_Option.FROM_DEVICE);
            }
            else if (Modified_TSI.Name == "Delete_All_PODs_In_Device_And_Application")
            {
                Delete_All_PODs(Delete_POD_Option.LOCAL_AND_DEVICE);
            }
            else if (Modified_TSI.Name == "Load_All_PODs_From_Device")
            {
                Load_PODS_Button_Click(null, null);
            }
            else if (Modified_TSI.Name == "Send_All_PODs_To_Device")
            {
                Send_PODS_Button_Click(null, null);
            }
            else if (Modified_TSI.Name == "Send_POD_To_Device")
            {
                // Sending a single POD builds a one-item list and calls the same builders as
                // Send_PODS_Button_Click, but with false as the fourth argument instead of true.
                POD_Struct Po = Global_Functions.Get_POD_From_DataGrid_Row(PODS_Grid.Rows[Selected_Row_Index]);

                if (Po != null)
                {
                    Reset_Communication_Variabels();
                    List<POD_Struct> List_Of_Pods = new List<POD_Struct>();
                    List_Of_Pods.Add(Po);

                    List<string> Send_Commands_List;

                    if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device() == true)
                    {
                        Send_Commands_List = Message_Builder.Prepare_Send_IPoly_PODs_Commands_From_Config_Application(List_Of_Pods, true, 1000, false, Communication_Details_Manager.Get_Device_ID(), (ushort)this.LUSN_Numeric.Value);
                    }
                    else
                    {
                        Send_Commands_List = Message_Builder.Prepare_Send_PODs_Commands(List_Of_Pods, true, 1000, false, Communication_Details_Manager.Get_Device_ID(), (ushort)this.LUSN_Numeric.Value);
                    }


                    if (Send_Commands_List != null && Send_Commands_List.Count > 0)
                    {

                        for (int i = 0; i < Send_Commands_List.Count; i++)
                        {
                            Commands_List.Add(new Command_To_Send_To_Device_Object(Send_Commands_List[i], 3, 300));
                        }
                        Send_Update_PODs_Command = true;
                        Set_Button_States(true);
                    }
                    else
                    {
                        // An empty build result and a row that does not parse produce the same
                        // message.
                        MessageBox.Show("Cannot send due to an invalid POD.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Cannot send due to an invalid POD.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else if (Modified_TSI.Name == "Load_POD_From_Device")
            {
                Reset_Communication_Variabels();
                // Only POD_Id is requested from the device. Unlike Load_PODS_Button_Click, the
                // grid and the map are not cleared first.
                Commands_List.Add(new Command_To_Send_To_Device_Object(Message_Builder.Prepare_Load_Specific_POD_Command(Send_Data_Binary_CheckBox.Checked, POD_Id, Communication_Details_Manager.Get_Device_ID()), 3, 300));
                Set_Button_States(true);
                Send_Load_PODs_Command = true;
            }


        }

        //===========================
        private void On_Communication_Timer_Tick(object sender, EventArgs e)
        {

            // Process_Leds runs on every tick before the upgrade check, so it also keeps running
            // during a version upgrade.
            Process_Leds();

            if (Send_Version_Upgrade_Command)
            {
                // During an upgrade, Process_Recieved_Version_Upgrade_Message runs only on ticks
                // where Process_Enet_Manager returns true. The return that follows skips GPS
                // validation and the command queue for as long as the upgrade flag is set.
                if (Enet3_Manager.Process_Enet_Manager(PortConection))
                {
                    Process_Recieved_Version_Upgrade_Message();
                }
                return;
            }

            Process_GPS_Validation();

            // On each tick the queue is sent before any reading is done.
            Process_Message_Sending();
            Process_Message_Reading();
        }


        /// <summary>
        /// Works only on the entry at Send_Command_Current_Position and never moves that position
        /// itself. Send_Command_Timeout_Timer counts ticks down to 0, and a send happens on the
        /// same tick the timer reaches 0.
        /// </summary>
        private void Process_Message_Sending()
        {
            if (Commands_List != null && Commands_List.Count > 0)
            {
                if (Send_Command_Current_Position < Commands_List.Count)
                {
                    // Example: for an entry whose Total_Retries_To_Send_Command is 3 and
                    // Send_Retries_Time_Interval is 300, with the timer starting at 0, the command
                    // goes out on the first tick and then every 300 ticks, while
                    // Send_Command_Total_Retries is 0, 1, 2 and 3, which makes four sends. Three
                    // hundred ticks after the fourth send the count is 4, and the fallback branch
                    // below runs.
                    if (Send_Command_Timeout_Timer > 0)
                    {
                        Send_Command_Timeout_Timer--;
                    }

                    if (Send_Command_Timeout_Timer == 0)
                    {
                        if (Send_Command_Total_Retries <= Commands_List[Send_Command_Current_Position].Total_Retries_To_Send_Command)
                        {
                            Enet3_Manager.Send_Enet3_Command(PortConection, Commands_List[Send_Command_Current_Position].Data, Communication_Details_Manager.Get_Communication_Details());
                            Send_Command_Timeout_Timer = Commands_List[Send_Command_Current_Position].Send_Retries_Time_Interval;
                            Send_Command_Total_Retries++;
                        }
                        else
                        {
                            // When retries run out, the next communication type is tried. If one
                            // is available, the timer and the count are reset so the same command
                            // starts a full retry cycle using that type.
                            if (!Communication_Details_Manager.Try_Search_Next_Communication_Type())
                            {
                                // When no type is left, the first connection gets one more full
                                // pass starting from the first type, because First_Connection is
                                // cleared here. Any later failure clears the communication state,
                                // reports that the unit did not respond, disconnects and resets
                                // the communication type.
                                if (First_Connection)
                                {
                                    First_Connection = false;
                                    Communication_Details_Manager.Reset_Communication_Type();
                                    Send_Command_Timeout_Timer = 0;
                                    Send_Command_Total_Retries = 0;
                                }
                                else
                                {
                                    Reset_Communication_Variabels();
                                    MessageBox.Show("There was no response from the unit. Try to reconnect.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Do_Disconnect_Operations();
                                    Communication_Details_Manager.Reset_Communication_Type();
                                }
                            }
                            else
                            {
                                Send_Command_Timeout_Timer = 0;
                                Send_Command_Total_Retries = 0;
                            }
                        }
                    }
                }

            }



        }

        #endregion

    }
}
