/*
 * Helper methods of the main form that move data between the on-screen controls and the structures
 * the device protocol uses. They read the global-parameter controls and the POD grid into structs,
 * and they find grid rows by POD ID in the first column. When PODs are added, replaced or deleted,
 * they update the grid, the map control and the count label together. A device operation is
 * started by clearing the communication state, putting a command on Commands_List, raising its
 * pending flag and locking the buttons. A small search feature, driven by keyboard shortcuts,
 * walks the grid rows looking for text in the second column.
 */
namespace IFlash_Monitor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        #region Private Methods
        /// <summary>
        /// Builds a global-parameters request from the current state of the form's controls. Each
        /// checkbox becomes a byte (1 for checked, 0 for unchecked), and each numeric control's
        /// decimal value is cast to byte or ushort. An explicit decimal cast throws
        /// OverflowException when the value does not fit, so each numeric control's range must stay
        /// inside the target type (0–255 for byte fields). Hidden controls are still read, so an
        /// IPoly device gets whatever values those controls hold.
        /// </summary>
        private Global_Params_Struct Get_Global_Parameters_Object_From_GUI()
        {
            Global_Params_Struct Request = new Global_Params_Struct();

            Request.Max_Message_Size =
                (ushort)this.Max_Message_Size_Numeric.Value;
            Request.Alert_Volume = (byte)this.Alert_Volume_Numeric.Value;
            Request.Send_Data_Binary =
                (byte)(this.Send_Data_Binary_CheckBox.Checked ? 1 : 0);
            Request.System_Active =
                (byte)(this.System_Active_CheckBox.Checked ? 1 : 0);
            Request.Send_Event_When_Car_Start_Moving =
                (byte)(this.Send_Event_When_Car_Start_Moving_CheckBox.Checked ? 1 : 0);
            Request.Send_Event_When_Car_Enter_Into_POD_Area =
                (byte)(this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Checked ? 1 : 0);
            Request.Enter_Into_POD_Area_Debounce_Time =
                (ushort)this.Enter_Into_POD_Area_Debounce_Time_Numeric.Value;
            Request.Send_Event_When_Car_Exit_From_POD_Area =
                (byte)(this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Checked ? 1 : 0);
            Request.Exit_From_POD_Area_Debounce_Time =
                (ushort)this.Exit_From_POD_Area_Debounce_Time_Numeric.Value;
            Request.Send_Event_When_Car_Stays_In_POD_Area =
                (byte)(this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Checked ? 1 : 0);
            Request.Stays_In_POD_Area_Debounce_Time =
                (ushort)this.Stays_In_POD_Area_Debounce_Time_Numeric.Value;
            Request.Send_Event_When_Car_Exceeded_Speed =
                this.Get_Speed_Exceeded_BitMask();
            Request.Speed_Exceeding_Percent =
                (byte)this.Speed_Exceeding_Percent_Numeric.Value;
            Request.Send_POD_Type_Inside_POD_Event =
                (byte)(this.Send_POD_Type_Inside_Event_CheckBox.Checked ? 1 : 0);
            Request.POD_Range_Angle = (byte)this.POD_Range_Angle_Numeric.Value;
            Request.Keyboard_In_Opposite_State =
                (byte)(this.Keyboard_In_Opposite_State_CheckBox.Checked ? 1 : 0);
            Request.Led_Intesity_Level =
                (byte)this.Led_Intesity_Level_Numeric.Value;
            Request.DN_When_Turn_On_The_System =
                (byte)(this.DN_When_Turn_On_The_System_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Turn_On_Ignition =
                (byte)(this.DN_When_Turn_On_Ignition_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Turn_Off_The_System =
                (byte)(this.DN_When_Turn_Off_The_System_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Volume_Changed =
                (byte)(this.DN_When_Volume_Changed_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Report_New_Pod =
                (byte)(this.DN_When_Report_New_Pod_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Become_Close_To_POD_Normal_Speed =
                (byte)(this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Checked ? 1 : 0);
            Request.DN_When_Become_Close_To_POD_Dangerous_Speed =
                (byte)(this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Checked ? 1 : 0);
            // LUSN is the only ushort field taken from a control with no debounce meaning; a value
            // of 70000 would throw here rather than wrap.
            Request.LUSN = (ushort)this.LUSN_Numeric.Value;

            return Request;
        }

        /// <summary>
        /// Returns the first grid row whose first cell holds the given POD ID, or null when no row
        /// matches or the grid is empty.
        /// </summary>
        private DataGridViewRow Get_POD_Row(uint POD_ID)
        {
            foreach (DataGridViewRow Row in this.PODS_Grid.Rows)
            {
                // The cast unboxes the cell value, so it only matches when the cell holds a boxed
                // uint. Empty cells (for example a new-row placeholder) and cells of any other
                // type throw, are swallowed here and are skipped.
                try
                {
                    if ((uint)Row.Cells[0].Value == POD_ID)
                    {
                        return Row;
                    }
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as Get_POD_Row, but it returns the row's position instead of the row, or -1
        /// when nothing matches. Callers use the -1 to tell a new POD from an existing one.
        /// </summary>
        private int Get_POD_Row_Index_In_Grid(uint POD_Id)
        {
            foreach (DataGridViewRow Row in this.PODS_Grid.Rows)
            {
                try
                {
                    if (POD_Id == (uint)Row.Cells[0].Value)
                    {
                        return Row.Index;
                    }
                }
                catch
                {
                }
            }

            return -1;
        }

        /// <summary>
        /// Proposes an ID one above the largest ID now in the grid. For example, rows with IDs 3, 7
        /// and 5 give 8, and an empty grid gives 1.
        /// </summary>
        private uint Get_Next_POD_ID()
        {
            uint Max_Id = 0;
            uint Row_Id;

            foreach (DataGridViewRow Row in this.PODS_Grid.Rows)
            {
                try
                {
                    // Convert.ToUInt32 accepts strings and other numeric types, and it turns a
                    // null cell into 0, so it is looser than the unboxing lookups above. Values
                    // that cannot be converted throw and that row is skipped.
                    Row_Id = Convert.ToUInt32(Row.Cells[0].Value);

                    if (Row_Id > Max_Id)
                    {
                        Max_Id = Row_Id;
                    }
                }
                catch
                {
                }
            }

            Max_Id++;

            return Max_Id;
        }

        /// <summary>
        /// Collects POD structs from the grid in current row order. When Get_All_PODs_List is true,
        /// every row that converts to a POD is returned; otherwise only PODs whose Is_Update is
        /// above zero are returned, which gives the edited subset. Rows for which the converter
        /// returns null are always left out.
        /// </summary>
        private List<POD_Struct> Get_PODs_List_From_GUI(
            bool Get_All_PODs_List)
        {
            List<POD_Struct> PODs_List = new List<POD_Struct>();
            POD_Struct POD;

            foreach (DataGridViewRow Row in this.PODS_Grid.Rows)
            {
                POD = Global_Functions.Get_POD_From_DataGrid_Row(Row);

                if (POD != null)
                {
                    // The second condition already implies Get_All_PODs_List is false, so the
                    // effect is "all PODs, or only updated ones".
                    if (Get_All_PODs_List ||
                        (Get_All_PODs_List == false && POD.Is_Update > 0))
                    {
                        PODs_List.Add(POD);
                    }
                }
            }

            return PODs_List;
        }

        /// <summary>
        /// Fills the port combo box with the serial ports present on the machine and preselects the
        /// one stored in the registry settings. The selection is then copied into the serial port
        /// object's name.
        /// </summary>
        private void GetAvailableComPorts()
        {
            string[] PortNames = SerialPort.GetPortNames();
            string PortName = "";
            int Index = 0;

            // Clearing first keeps item positions equal to the loop index i, which is what lets
            // Index be used directly as SelectedIndex below.
            this.ComComboBox.Items.Clear();

            for (int i = 0; i < PortNames.Length; i++)
            {
                PortName = Global_Functions.Get_Fixed_Port_Name(PortNames[i]);
                this.ComComboBox.Items.Add(PortName);

                // String.Compare with no options is case-sensitive, so the stored name must match
                // the normalized name exactly. If several ports match, the last one wins. If none
                // match, Index stays 0 and the first port is chosen.
                if (String.Compare(
                    PortName,
                    Registry_Manager.Registry_Settings.Comm_Number) == 0)
                {
                    Index = i;
                }
            }

            // With no ports present, nothing is selected and PortConection keeps its previous
            // name; setting SelectedIndex to 0 on an empty list would throw.
            if (PortNames.Length > 0)
            {
                this.ComComboBox.SelectedIndex = Index;
                this.PortConection.PortName = this.ComComboBox.Text;
            }
        }

        /// <summary>
        /// Picks the POD capacity limit from the type of device now connected; the two limits are
        /// class constants.
        /// </summary>
        private int Get_Max_PODs_Allowed()
        {
            if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
            {
                return MAX_PODS_IPOLY_40_K;
            }
            else
            {
                return MAX_PODS;
            }
        }

        /// <summary>
        /// Returns the send state machine to idle. Timeout, retry, position and incoming-message
        /// counters go to zero, every pending-command flag is cleared, and the command queue and
        /// the long-message buffer are emptied. The delete methods below call this before adding
        /// their own command, so that leftovers from an earlier operation are never sent with it.
        /// </summary>
        private void Reset_Communication_Variabels()
        {
            this.Send_Command_Timeout_Timer = 0;
            this.Send_Command_Total_Retries = 0;
            this.Send_Command_Current_Position = 0;
            this.Total_Incoming_Messages_Cnt = 0;

            this.Send_Version_Upgrade_Command = false;
            this.Send_Load_Version_Command = false;
            this.Send_Read_Lusn_Command = false;
            this.Send_Update_PODs_Command = false;
            this.Send_Load_PODs_Command = false;
            this.Send_Delete_POD_Command = false;
            this.Send_Update_Global_Parameters_Command = false;
            this.Send_Load_Global_Parameters_Command = false;
            this.Send_Set_To_Defaults_Command = false;
            this.Send_Do_Reset_Command = false;

            this.Commands_List.Clear();
            this.Long_Messages_Data_Buffer.Clear();
        }

        /// <summary>
        /// Tears down the connection and returns the form to its disconnected look. The port is
        /// closed only if it is open, the communication timer stops, state is reset, the car marker
        /// is hidden, device-only buttons and group boxes are disabled or hidden, and GPS fields
        /// and status LEDs are cleared.
        /// </summary>
        private void Do_Disconnect_Operations()
        {
            try
            {
                if (this.PortConection.IsOpen)
                {
                    this.PortConection.Close();
                }

                this.Communication_Timer.Stop();
                // The timer is stopped before the reset, so no tick can act on the queue while it
                // is being cleared.
                this.Reset_Communication_Variabels();
                this.lorveVel1.Show_Or_Hide_Car_On_Map(false, 0.0, 0.0);

                this.ConnectButton.Image = this.Image_List.Images[0];

                this.ConnectButton.Enabled = true;
                this.ComComboBox.Enabled = true;
                this.Send_PODS_Button.Enabled = false;
                this.Delete_All_PODs_From_Device_Button.Enabled = false;
                this.Load_PODS_Button.Enabled = false;
                this.Send_Global_Parameters.Enabled = false;
                this.Start_Burn_Button.Enabled = false;
                this.Load_Global_Parameters.Enabled = false;
                this.Start_Burn_Button.Enabled = false;
                this.Do_Reset_Button.Enabled = false;
                this.Read_Lusn_Button.Enabled = false;
                this.Set_Globals_Params_To_Defult.Enabled = false;
                this.Progress_Status_Bar.Visible = false;

                this.Is_Connected_To_Device = false;
                this.groupBox11.Visible = false;
                this.groupBox9.Visible = false;
                this.groupBox10.Visible = false;
                this.groupBox8.Visible = false;
                this.groupBox6.Visible = false;
                this.groupBox4.Visible = false;
                this.Status_Label.Text = "The Unit Is Disconnected";
                this.ConnectButton.Text = "Connect...";
                this.Version_Status_Label.Text = "";
                this.GPS_Speed_TextBox.Text = "";
                this.GPS_Heading_TextBox.Text = "";
                this.GPS_Date_TextBox.Text = "";
                this.GPS_Time_TextBox.Text = "";
                this.GPS_Latitude_TextBox.Text = "";
                this.GPS_Longitude_TextBox.Text = "";
                this.Progress_Status_Bar.Value = 0;
                this.Led_RX.BackColor = Color.Gray;
                this.Led_TX.BackColor = Color.Gray;
            }
            catch (Exception ex)
            {
                // Any exception along the way is shown to the user, and the UI steps after the
                // failing line are skipped. The form can then be left only partly reset.
                MessageBox.Show(
                    ex.Message,
                    "IFlash Monitor Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches the command buttons between "operation running" (true) and "idle while
        /// connected" (false). True disables every action and shows the progress bar at 0; false
        /// re-enables the actions, hides the progress bar and shows the connected status.
        /// </summary>
        private void Set_Button_States(bool For_Communication_Start)
        {
            if (For_Communication_Start)
            {
                this.ConnectButton.Enabled = false;
                this.ComComboBox.Enabled = false;
                this.Open_Version_File_Button.Enabled = false;
                this.Version_Id_Combo_Box.Enabled = false;
                this.Send_PODS_Button.Enabled = false;
                this.Delete_All_PODs_From_Device_Button.Enabled = false;
                this.Load_PODS_Button.Enabled = false;

                this.Send_Global_Parameters.Enabled = false;
                this.Start_Burn_Button.Enabled = false;
                this.Load_Global_Parameters.Enabled = false;
                this.Start_Burn_Button.Enabled = false;
                this.Do_Reset_Button.Enabled = false;
                this.Set_Globals_Params_To_Defult.Enabled = false;
                this.Read_Lusn_Button.Enabled = false;

                this.Progress_Status_Bar.Visible = true;
                this.Progress_Status_Bar.Value = 0;
            }
            else
            {
                this.ConnectButton.Enabled = true;
                // The port selector stays disabled in both states, because the port is still open
                // while connected; only Do_Disconnect_Operations enables it again.
                this.ComComboBox.Enabled = false;
                this.Open_Version_File_Button.Enabled = true;
                this.Version_Id_Combo_Box.Enabled = true;
                this.Send_PODS_Button.Enabled = true;
                this.Delete_All_PODs_From_Device_Button.Enabled = true;
                this.Send_Global_Parameters.Enabled = true;
                this.Start_Burn_Button.Enabled = true;
                this.Load_Global_Parameters.Enabled = true;
                this.Load_PODS_Button.Enabled = true;
                this.Start_Burn_Button.Enabled = true;
                this.Do_Reset_Button.Enabled = true;
                this.Set_Globals_Params_To_Defult.Enabled = true;
                this.Read_Lusn_Button.Enabled = true;
                this.Progress_Status_Bar.Visible = false;
                this.Progress_Status_Bar.Value = 0;
                this.Status_Label.Text = "The Unit Is Connected";
            }
        }

        /// <summary>
        /// Hides the LED-intensity, keyboard and DN_* controls when an IPoly device is connected
        /// and shows them for any other device. Only visibility changes, not the values.
        /// </summary>
        private void Update_GUI_According_To_Connected_Device()
        {
            if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device())
            {
                this.Led_Intensity_Label.Visible = false;
                this.Led_Intesity_Level_Numeric.Visible = false;
                this.Keyboard_In_Opposite_State_CheckBox.Visible = false;
                this.DN_When_Turn_On_The_System_CheckBox.Visible = false;
                this.DN_When_Turn_Off_The_System_CheckBox.Visible = false;
                this.DN_When_Volume_Changed_CheckBox.Visible = false;
                this.DN_When_Report_New_Pod_CheckBox.Visible = false;
                this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Visible =
                    false;
                this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Visible =
                    false;
            }
            else
            {
                this.Led_Intensity_Label.Visible = true;
                this.Led_Intesity_Level_Numeric.Visible = true;
                this.Keyboard_In_Opposite_State_CheckBox.Visible = true;
                this.DN_When_Turn_On_The_System_CheckBox.Visible = true;
                this.DN_When_Turn_Off_The_System_CheckBox.Visible = true;
                this.DN_When_Volume_Changed_CheckBox.Visible = true;
                this.DN_When_Report_New_Pod_CheckBox.Visible = true;
                this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Visible =
                    true;
                this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Visible =
                    true;
            }
        }

        /// <summary>
        /// Deletes one POD after a yes/no prompt, in one of three ways. LOCAL_ONLY removes it from
        /// the map and the grid. FROM_DEVICE only queues a delete command for the device.
        /// LOCAL_AND_DEVICE does both. Answering No leaves everything untouched, and any other
        /// option value does nothing.
        /// </summary>
        private void Delete_Specific_POD(
            uint POD_ID,
            int RowIndex,
            Delete_POD_Option Type)
        {
            if (Type == Delete_POD_Option.LOCAL_ONLY)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete POD " + POD_ID.ToString() +
                    "  from the PODs list?(Local Only) ?",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.lorveVel1.Remove_POD_From_Map(POD_ID);

                    // RowIndex is checked against the grid bounds before any row is removed. After
                    // the removal, the grid is disabled when it becomes empty and the count label
                    // is refreshed.
                    if (RowIndex >= 0 &&
                        RowIndex < this.PODS_Grid.RowCount)
                    {
                        this.PODS_Grid.Rows.RemoveAt(
                            this.PODS_Grid.CurrentCell.RowIndex);
                        this.PODS_Grid.Enabled =
                            this.PODS_Grid.RowCount > 0;
                        this.Total_Valid_PODS_Label.Text =
                            this.PODS_Grid.RowCount.ToString();
                    }
                }
            }
            else if (Type == Delete_POD_Option.FROM_DEVICE)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete POD " + POD_ID.ToString() +
                    "  from the PODs list? ?",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The reset must come before the Add, because the reset empties Commands_List
                    // and would otherwise discard the delete command just queued.
                    this.Reset_Communication_Variabels();

                    this.Commands_List.Add(
                        new Command_To_Send_To_Device_Object(
                            Message_Builder.Prepare_Delete_Specific_POD_Command(
                            this.Send_Data_Binary_CheckBox.Checked,
                            POD_ID,
                            Communication_Details_Manager.Get_Device_ID()),
                            3,
                            1000));

                    // Buttons are locked and the delete flag is raised only after the command is
                    // queued. The flag marks a delete as pending, and the buttons stay locked
                    // until Set_Button_States(false) is called.
                    this.Set_Button_States(true);
                    this.Send_Delete_POD_Command = true;
                }
            }
            else if (Type == Delete_POD_Option.LOCAL_AND_DEVICE)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete POD " + POD_ID.ToString() +
                    " from the device and the  PODs list? ",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Local removal happens right away, before the device has answered, so the
                    // grid and map no longer show the POD even if the device delete later fails.
                    this.Reset_Communication_Variabels();
                    this.lorveVel1.Remove_POD_From_Map(POD_ID);

                    if (RowIndex >= 0 &&
                        RowIndex < this.PODS_Grid.RowCount)
                    {
                        this.PODS_Grid.Rows.RemoveAt(
                            this.PODS_Grid.CurrentCell.RowIndex);
                        this.PODS_Grid.Enabled = this.PODS_Grid.RowCount > 0;
                        this.Total_Valid_PODS_Label.Text =
                            this.PODS_Grid.RowCount.ToString();
                    }

                    this.Commands_List.Add(
                        new Command_To_Send_To_Device_Object(
                            Message_Builder.Prepare_Delete_Specific_POD_Command(
                            this.Send_Data_Binary_CheckBox.Checked,
                            POD_ID,
                            Communication_Details_Manager.Get_Device_ID()),
                            3,
                            1000));

                    this.Set_Button_States(true);
                    this.Send_Delete_POD_Command = true;
                }
            }
        }

        /// <summary>
        /// Deletes every POD after a yes/no prompt, with the same three options as
        /// Delete_Specific_POD. Local deletion clears the grid, the map icons and the count. Device
        /// deletion queues a single delete-all command and locks the buttons.
        /// </summary>
        private void Delete_All_PODs(Delete_POD_Option Type)
        {
            if (Type == Delete_POD_Option.LOCAL_ONLY)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete all PODS? (Local Only)",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Clearing the rows leaves RowCount at 0, so the Enabled line below always
                    // disables the grid in this branch.
                    this.PODS_Grid.Rows.Clear();
                    this.lorveVel1.Remove_All_PODs_From_Map();
                    this.Total_Valid_PODS_Label.Text = "0";
                    this.PODS_Grid.Enabled = this.PODS_Grid.RowCount > 0;
                }
            }
            else if (Type == Delete_POD_Option.FROM_DEVICE)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete all PODs in the device?",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // As in the single delete, clear the state first and then queue, so the new
                    // command survives the reset.
                    this.Reset_Communication_Variabels();

                    this.Commands_List.Add(
                        new Command_To_Send_To_Device_Object(
                            Message_Builder.Prepare_Delete_All_PODs_Command(
                            this.Send_Data_Binary_CheckBox.Checked,
                            Communication_Details_Manager.Get_Device_ID()),
                            3,
                            1000));

                    this.Set_Button_States(true);
                    this.Send_Delete_POD_Command = true;
                }
            }
            else if (Type == Delete_POD_Option.LOCAL_AND_DEVICE)
            {
                if (MessageBox.Show(
                    "Are you sure you want to delete all PODs in the application and the device?",
                    "IFlash Monitor",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The local clear happens before the reset and the queueing. This order is
                    // safe because the reset only touches communication state, not the grid.
                    this.PODS_Grid.Rows.Clear();
                    this.PODS_Grid.Enabled = this.PODS_Grid.RowCount > 0;
                    this.Total_Valid_PODS_Label.Text = "0";
                    this.lorveVel1.Remove_All_PODs_From_Map();
                    this.Reset_Communication_Variabels();

                    this.Commands_List.Add(
                        new Command_To_Send_To_Device_Object(
                            Message_Builder.Prepare_Delete_All_PODs_Command(
                            this.Send_Data_Binary_CheckBox.Checked,
                            Communication_Details_Manager.Get_Device_ID()),
                            3,
                            1000));

                    this.Set_Button_States(true);
                    this.Send_Delete_POD_Command = true;
                }
            }
        }

        /// <summary>
        /// Loads a saved set of PODs into the view. Map icons are handed to the map control
        /// together with a completion callback, grid rows are added in one AddRange call, and then
        /// the grid is sorted by ID and the count is refreshed. A null or empty settings object
        /// still sorts the grid and updates its Enabled state and count.
        /// </summary>
        private void ADD_PODs_To_GUI(GUI_Settings_Object GUI_Settings)
        {
            if (GUI_Settings != null &&
                GUI_Settings.Map_Icons_List.Count > 0)
            {
                this.lorveVel1.Add_PODs_List_To_Map(
                    GUI_Settings.Map_Icons_List,
                    this.On_Finish_Add_Icons_To_Map);
            }

            if (GUI_Settings != null &&
                GUI_Settings.Rows_List.Count > 0)
            {
                // AddRange adds the whole list in one step. The rows must not already belong to a
                // grid, or AddRange throws.
                this.PODS_Grid.Rows.AddRange(GUI_Settings.Rows_List.ToArray());
            }

            // Sorting on the first column puts rows in ascending ID order no matter how they were
            // added.
            this.PODS_Grid.Sort(
                this.PODS_Grid.Columns[0],
                ListSortDirection.Ascending);

            this.PODS_Grid.Enabled = this.PODS_Grid.RowCount > 0;
            this.Total_Valid_PODS_Label.Text = this.PODS_Grid.RowCount.ToString();
        }

        /// <summary>
        /// Merges PODs that came from the device into the grid and the map, replacing any existing
        /// entry with the same ID. A null or empty list changes nothing, not even the sort or the
        /// count.
        /// </summary>
        private void Update_PODs_On_GUI(List<POD_Struct> PODs_List)
        {
            int Index;

            if (PODs_List != null && PODs_List.Count > 0)
            {
                for (int i = 0; i < PODs_List.Count; i++)
                {
                    try
                    {
                        // Each POD is handled as remove-then-add. The old grid row (if found) and
                        // the old map icon are dropped, a fresh row is appended, and an icon is
                        // re-added only when the POD passes the validity check. For example, POD
                        // 12 already at row 4 is removed there, appended at the end, and moved
                        // back into ID order by the sort below.
                        Index = this.Get_POD_Row_Index_In_Grid(
                            PODs_List[i].POD_Id);

                        this.lorveVel1.Remove_POD_From_Map(
                            PODs_List[i].POD_Id);

                        if (Index != -1)
                        {
                            this.PODS_Grid.Rows.RemoveAt(Index);
                        }

                        this.PODS_Grid.Rows.Add(
                            Global_Functions.Get_Grid_Row_From_POD(PODs_List[i]));

                        // Invalid PODs still get a grid row but no map icon, so the grid count can
                        // be larger than the number of icons.
                        if (Global_Functions.Is_POD_Valid(PODs_List[i]))
                        {
                            this.lorveVel1.Add_Or_Update_POD_On_Map(
                                Global_Functions.Get_Icon_Details_From_POD(
                                PODs_List[i]));
                        }
                    }
                    catch
                    {
                    }
                }

                // The catch above swallows a failure on one POD so the others still load. This
                // sort and the count update then run once for the whole batch.
                this.PODS_Grid.Sort(
                    this.PODS_Grid.Columns[0],
                    ListSortDirection.Ascending);

                this.PODS_Grid.Enabled = this.PODS_Grid.RowCount > 0;
                this.Total_Valid_PODS_Label.Text = this.PODS_Grid.RowCount.ToString();
            }
        }
        #endregion

        #region Search Methods
        /// <summary>
        /// Keyboard shortcuts for searching the POD grid, active only while the grid has rows.
        /// Ctrl+F opens one modeless search dialog, F3 searches forward, Shift+F3 searches backward
        /// and Escape closes the dialog. Returning true marks the key as handled; every other case
        /// goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(
            ref Message msg,
            Keys keyData)
        {
            if (this.PODS_Grid.RowCount > 0)
            {
                // When a dialog is already open, Ctrl+F does nothing here and passes through to
                // the base handler instead of opening a second dialog.
                if (keyData == (Keys.Control | Keys.F))
                {
                    if (this.Searching_Dialog == null)
                    {
                        this.Searching_Dialog = new Search_Dialog("");
                        this.Searching_Dialog.On_Search_Event +=
                            this.On_Next_Or_Prev_Search;
                        this.Searching_Dialog.FormClosed +=
                            this.On_Search_Dialog_Close;
                        this.Searching_Dialog.Show();

                        return true;
                    }
                }
                else if (keyData == Keys.F3 ||
                         keyData == (Keys.F3 | Keys.Shift))
                {
                    // F3 reuses the text already typed in the open dialog. Without a dialog, the
                    // key passes through unhandled.
                    if (this.Searching_Dialog != null)
                    {
                        if (keyData == Keys.F3)
                        {
                            this.On_Next_Or_Prev_Search(
                                true,
                                this.Searching_Dialog.Get_text_To_Search());
                        }
                        else
                        {
                            this.On_Next_Or_Prev_Search(
                                false,
                                this.Searching_Dialog.Get_text_To_Search());
                        }

                        return true;
                    }
                }
                else if (keyData == Keys.Escape &&
                         this.Searching_Dialog != null)
                {
                    this.Searching_Dialog.Close_Dialog();

                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs when the search dialog closes. It disposes the dialog and clears the field, so the
        /// next Ctrl+F builds a new one and F3 stops working until then.
        /// </summary>
        private void On_Search_Dialog_Close(
            object sender,
            EventArgs e)
        {
            this.Searching_Dialog.Dispose();
            this.Searching_Dialog = null;
        }

        /// <summary>
        /// Walks the grid one row at a time from the current row, wrapping around, and stops at the
        /// first row whose second column contains Text. The search runs forward when Is_Next is
        /// true and backward otherwise. Nothing happens without an open dialog, without rows or
        /// with empty text.
        /// </summary>
        private void On_Next_Or_Prev_Search(bool Is_Next, string Text)
        {
            if (this.Searching_Dialog != null &&
                this.PODS_Grid.RowCount > 0 &&
                Text != null && Text != "")
            {
                // CurrentRow is where the search starts, so the search always continues from the
                // user's last position or the last hit.
                int Start_Row_Index = this.PODS_Grid.CurrentRow.Index;
                int Current_Index = Start_Row_Index;
                // is_first_run skips the match test on the starting row, so repeated F3 presses
                // move on to the next hit instead of finding the same row again. With 5 rows and
                // the current row at 2, a forward search tests rows 3, 4, 0 and 1, then stops when
                // the index comes back to 2.
                bool is_first_run = true;
                int i = 0;

                do
                {
                    // The range check comes before the row is read, so an index outside the grid
                    // is never used to read a row.
                    if (Current_Index >= 0 &&
                        Current_Index < this.PODS_Grid.RowCount &&
                        Check_If_Grid_Row_Match_To_Search(
                        Text,
                        this.PODS_Grid.Rows[Current_Index],
                        false) && is_first_run == false)
                    {
                        this.PODS_Grid.CurrentCell =
                            this.PODS_Grid.Rows[Current_Index].Cells[0];
                        this.Searching_Dialog.Update_Search_Result_Text(
                            string.Format(
                            "Found In Row : {0}",
                            Current_Index + 1));

                        return;
                    }

                    // Forward movement wraps from the last row to row 0, and the loop ends once
                    // the index returns to the start.
                    if (Is_Next == true)
                    {
                        Current_Index++;

                        if (Current_Index >= this.PODS_Grid.RowCount)
                        {
                            Current_Index = 0;
                        }
                    }
                    else
                    {
                        Current_Index--;

                        if (Current_Index < 0)
                        {
                            Current_Index =
                                this.PODS_Grid.RowCount;
                        }
                    }

                    // The progress text shows how many steps have been taken against the total row
                    // count.
                    this.Searching_Dialog.Update_Search_Result_Text(
                        string.Format(
                        "Searching ({0}/{1})",
                        i,
                        this.PODS_Grid.RowCount));
                    i++;
                    is_first_run = false;
                }
                while (Start_Row_Index != Current_Index);

                // Reached only when a full lap finds no match. The starting row itself is never
                // reported.
                this.Searching_Dialog.Update_Search_Result_Text(
                    string.Format("No Found"));
            }
        }

        /// <summary>
        /// Tests whether a row's second column matches the search text. With Only_Match_Whole_Word
        /// the whole cell must equal the text, ignoring case; otherwise the text only needs to
        /// appear anywhere in the cell, ignoring case under the current culture. A null row or any
        /// exception gives false.
        /// </summary>
        private bool Check_If_Grid_Row_Match_To_Search(
            string Text_To_Sarch,
            DataGridViewRow Row,
            bool Only_Match_Whole_Word)
        {
            string Tmp;

            if (Row != null)
            {
                try
                {
                    // Convert.ToString turns a null cell into an empty string, so empty cells
                    // simply fail to match instead of throwing.
                    Tmp = Convert.ToString(Row.Cells[1].Value);

                    if (Only_Match_Whole_Word == true)
                    {
                        if (String.Compare(Tmp, Text_To_Sarch, true) == 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // This is the path the search loop always uses (it passes false). For
                        // example, searching "ram" matches a cell holding "Ramat Street".
                        if (Tmp.IndexOf(
                            Text_To_Sarch,
                            StringComparison.CurrentCultureIgnoreCase) != -1)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }

            return false;
        }
        #endregion

    }
}
