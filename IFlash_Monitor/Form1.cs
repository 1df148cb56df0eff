/*
 * Main window of the monitor. On load it reads saved application settings from the registry,
 * starts the communication and Enet3 managers, creates the working buffers and disables the
 * device-only buttons until a connection exists. The menu and button handlers then move POD data
 * between files and the PODS_Grid, PODs_Events_Grid and lorveVel1 controls: opening a settings
 * file or importing a CSV file replaces what those controls show, and saving or exporting reads it
 * back out of the grid. OpenFileName and SaveFileName are the state shared between opening and
 * saving, so a plain Save writes back to the last opened or saved file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using System.IO;
using System.Threading;
using System.Timers;

using System.IO.Ports;
using Microsoft.Win32;

using LorveVel;

namespace IFlash_Monitor
{
    public partial class Form1 : Form
    {

        #region Consts Define

        /// <summary>
        /// Joined into the window title as major, a dot, then the minor value padded to two digits,
        /// so 2 and 4 show as "2.04".
        /// </summary>
        private const int SOFTWARE_MAJOR_VERSION = 2;
        private const int SOFTWARE_MINOR_VERSION = 4;

        private const int MAX_PODS = 500;
        private const int MAX_PODS_IPOLY_40_K = 40000;

        #endregion Consts Define

        #region Private Variables Define.

        /// <summary>
        /// Created empty in On_Load, so it is null until the form has finished loading.
        /// </summary>
        List<byte> Long_Messages_Data_Buffer;
        /// <summary>
        /// Also created empty in On_Load; any code that reaches it before the Load event would find
        /// null.
        /// </summary>
        List<Command_To_Send_To_Device_Object> Commands_List;

        /// <summary>
        /// Replaced with a fresh default struct in On_Load, so no GPS values carry over from before
        /// the form loaded.
        /// </summary>
        GPS_DATA_STRUCT Last_GPS_Data;

        /// <summary>
        /// Rebuilt from scratch each time a version file is picked; its Is_File_Valid result
        /// decides whether Version_Id_Combo_Box gets filled.
        /// </summary>
        Version_Upgrade_Manager VERSION_UPGRADE;
        /// <summary>
        /// Set to null in On_Load, so no search dialog exists when the form starts.
        /// </summary>
        Search_Dialog Searching_Dialog;

        int Send_Command_Timeout_Timer;
        int Send_Command_Total_Retries;
        int Send_Command_Current_Position;
        int Total_Incoming_Messages_Cnt;

        /// <summary>
        /// Starts false in On_Load, which matches the device buttons being disabled at start-up.
        /// </summary>
        bool Is_Connected_To_Device;
        bool Send_Version_Upgrade_Command;
        bool Send_Load_Version_Command;
        bool Send_Read_Lusn_Command;
        bool Send_Update_PODs_Command;
        bool Send_Load_PODs_Command;
        bool Send_Update_Global_Parameters_Command;
        bool Send_Load_Global_Parameters_Command;
        bool Send_Delete_POD_Command;
        bool Send_Set_To_Defaults_Command;
        bool Send_Do_Reset_Command;

        /// <summary>
        /// Set true in On_Load, so the first connection after start-up can be told apart from later
        /// ones.
        /// </summary>
        bool First_Connection;

        /// <summary>
        /// Taken from the combo box text once a valid version file lists its sections. If a later
        /// file is invalid or has no sections, the combo box is cleared but this field keeps the
        /// previous section name.
        /// </summary>
        string Vesrion_Upgrade_Section_Name;
        string Vesrion_Upgrade_File_Name;
        /// <summary>
        /// Opening a settings file sets both names to the same path, so a later plain Save writes
        /// back to that file without showing a dialog.
        /// </summary>
        string OpenFileName;
        string SaveFileName;


        #endregion Private Variables Define.

        #region Controls Define.

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem MnuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem MenuItemOpenCamerasFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnuItemSave;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem CreateServerCommandsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel Status_Label;
        private System.Windows.Forms.ToolStripProgressBar Progress_Status_Bar;
        private System.Windows.Forms.ToolStripStatusLabel Version_Status_Label;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox ComComboBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Page1;
        private System.Windows.Forms.Label Total_Valid_PODS_Label;
        private System.Windows.Forms.TabPage Page5;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.NumericUpDown LUSN_Numeric;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox Version_Id_Combo_Box;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown Speed_Exceeding_Percent_Numeric;
        private System.Windows.Forms.CheckBox Send_Event_When_Car_Exceeded_Speed_CheckBox;
        private System.Windows.Forms.GroupBox Driver_Notifications_GroupBox;
        private System.Windows.Forms.CheckBox DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Become_Close_To_POD_Normal_Speed_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Report_New_Pod_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Volume_Changed_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Turn_Off_The_System_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Turn_On_The_System_CheckBox;
        private System.Windows.Forms.CheckBox DN_When_Turn_On_Ignition_CheckBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown Stays_In_POD_Area_Debounce_Time_Numeric;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox Send_Event_When_Car_Stays_In_POD_Area_CheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown Exit_From_POD_Area_Debounce_Time_Numeric;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox Send_Event_When_Car_Exit_From_POD_Area_CheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown Enter_Into_POD_Area_Debounce_Time_Numeric;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox Send_Event_When_Car_Enter_Into_POD_Area_CheckBox;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label Total_PODs_Event_Count_Label;
        private System.Windows.Forms.DataGridView PODs_Events_Grid;
        private System.Windows.Forms.Panel Led_TX;
        private System.Windows.Forms.Panel Led_RX;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog Open_File_Dlg;
        private System.Windows.Forms.SaveFileDialog Save_File_Dlg;
        private System.Windows.Forms.Timer Communication_Timer;
        private System.IO.Ports.SerialPort PortConection;
        private System.Windows.Forms.ContextMenuStrip PODs_Grid_Right_Click_Menu;
        private System.Windows.Forms.ToolStripMenuItem Add_POD_To_List;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem Remove_POD_From_List;
        private System.Windows.Forms.ToolStripMenuItem Remove_POD_From_Device;
        private System.Windows.Forms.ToolStripMenuItem Remove_POD_From_List_And_Device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem Send_POD_To_Device;
        private System.Windows.Forms.ToolStripMenuItem Load_POD_From_Device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem Send_All_PODs_To_Device;
        private System.Windows.Forms.ToolStripMenuItem Load_All_PODs_From_Device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem Delete_All_PODs_Local_Only;
        private System.Windows.Forms.ToolStripMenuItem Delete_All_PODs_In_Device;
        private System.Windows.Forms.ToolStripMenuItem Delete_All_PODs_In_Device_And_Application;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.CheckBox Send_POD_Type_Inside_Event_CheckBox;
        private System.Windows.Forms.CheckBox Keyboard_In_Opposite_State_CheckBox;
        private System.Windows.Forms.Label Led_Intensity_Label;
        private System.Windows.Forms.NumericUpDown Led_Intesity_Level_Numeric;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown POD_Range_Angle_Numeric;
        private System.Windows.Forms.Label Alert_Volume_Label;
        private System.Windows.Forms.NumericUpDown Alert_Volume_Numeric;
        private System.Windows.Forms.CheckBox Send_Event_When_Car_Start_Moving_CheckBox;
        private System.Windows.Forms.CheckBox System_Active_CheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown Max_Message_Size_Numeric;
        private System.Windows.Forms.CheckBox Send_Data_Binary_CheckBox;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox GPS_Longitude_TextBox;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox GPS_Latitude_TextBox;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox GPS_Time_TextBox;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox GPS_Heading_TextBox;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox GPS_Date_TextBox;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox GPS_Speed_TextBox;
        private LorveVel.LorveVel lorveVel1;
        private System.Windows.Forms.Button Delete_All_PODs_From_Device_Button;
        private System.Windows.Forms.Button Load_PODS_Button;
        private System.Windows.Forms.Button Send_PODS_Button;
        private System.Windows.Forms.Button Do_Reset_Button;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.Button Add_New_POD_Button;
        private System.Windows.Forms.Button Set_Globals_Params_To_Defult;
        private System.Windows.Forms.Button Load_Global_Parameters;
        private System.Windows.Forms.Button Send_Global_Parameters;
        private System.Windows.Forms.Button Read_Lusn_Button;
        private System.Windows.Forms.Button Open_Version_File_Button;
        private System.Windows.Forms.Button Start_Burn_Button;
        private System.Windows.Forms.Button Clear_PODs_Events_History_Button;
        private System.Windows.Forms.Button Save_PODs_Events_History_Button;
        private System.Windows.Forms.ImageList Image_List;
        private System.Windows.Forms.CheckBox Map_Fallow_After_Car_CheckBox;
        public System.Windows.Forms.DataGridView PODS_Grid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox Draw_PODs_Radius_If_Need_CheckBox;
        private System.Windows.Forms.ToolStripMenuItem Create_All_Data_Commands_File_Button;
        private System.Windows.Forms.ToolStripMenuItem Create_Only_Changes_Commands_File_Button;
        private System.Windows.Forms.ToolStripMenuItem Export_To_CSV_MenuItem;
        private System.Windows.Forms.CheckBox Send_Speed_Limit_Statistics_Event_CheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Latitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Longitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Heading;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_POD_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Area;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Alert_Radios_1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Alert_Radios_2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_POD_Experition_Date_Year;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.CheckBox Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox;

        #endregion Controls Define.

        /// <summary>
        /// Only builds the controls. All runtime state is set up later in On_Load, so the fields
        /// stay at their defaults until the Load event runs.
        /// </summary>
        public Form1()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Passing false lets Save_Settings reuse SaveFileName and skip the dialog when a file name
        /// is already known.
        /// </summary>
        private void Save_Button_Click(object sender, EventArgs e) { Save_Settings(false); }

        /// <summary>
        /// Passing true makes Save_Settings show the save dialog even when SaveFileName is already
        /// set.
        /// </summary>
        private void Save_As_Button_Click(object sender, EventArgs e) { Save_Settings(true); }

        private void Exit_Button_Click(object sender, EventArgs e) { Application.Exit(); }

        /// <summary>
        /// Uses the LOCAL_AND_DEVICE option, so the PODs are removed both from this application and
        /// from the connected device in one step.
        /// </summary>
        private void Delete_All_PODs_From_Device_Button_Click(object sender, EventArgs e) { Delete_All_PODs(Delete_POD_Option.LOCAL_AND_DEVICE); }

        /// <summary>
        /// Copies the checkbox state straight into the lorveVel1 control each time it changes;
        /// nothing is stored on the form.
        /// </summary>
        private void Map_Fallow_After_Car_CheckBox_CheckedChanged(object sender, EventArgs e) { lorveVel1.Map_Fallow_After_Car = Map_Fallow_After_Car_CheckBox.Checked; }

        /// <summary>
        /// Same pattern as above: the checkbox state is pushed into lorveVel1 on every change.
        /// </summary>
        private void Draw_PODs_Radius_If_Need_CheckBox_CheckedChanged(object sender, EventArgs e) { lorveVel1.Draw_POD_Radius_If_Needed = Draw_PODs_Radius_If_Need_CheckBox.Checked; }

        /// <summary>
        /// Handler with no body; it does nothing when raised.
        /// </summary>
        private void On_Finish_Add_Icons_To_Map(object sender, EventArgs e)
        {                       
        }

        /// <summary>
        /// Runs once when the form loads. Registry settings are loaded first, then the
        /// communication details and the Enet3 manager are started, so those managers exist before
        /// the GUI update at the end asks about the connected device.
        /// </summary>
        private void On_Load(object sender, EventArgs e)
        {

            Registry_Manager.Load_Application_Settings_From_Registry();
            Communication_Details_Manager.Init_Communication_Details_Manager();
            Enet3_Manager.Start_Enet3_Manager();

            // Both collections are created here rather than in the constructor, so they exist only
            // after the Load event.
            Long_Messages_Data_Buffer = new List<byte>();
            Commands_List = new List<Command_To_Send_To_Device_Object>();

            Is_Connected_To_Device = false;

            // File and port controls stay usable without a device, so a version file or a port can
            // be picked before connecting.
            ComComboBox.Enabled = true;
            Open_Version_File_Button.Enabled = true;
            Version_Id_Combo_Box.Enabled = true;
            First_Connection = true;


            // Every action that sends to or reads from the device starts disabled, because no
            // device is connected at this point.
            Send_PODS_Button.Enabled = false;
            Delete_All_PODs_From_Device_Button.Enabled = false;
            Send_Global_Parameters.Enabled = false;
            Start_Burn_Button.Enabled = false;
            Load_Global_Parameters.Enabled = false;
            Load_PODS_Button.Enabled = false;
            Start_Burn_Button.Enabled = false;            
            Do_Reset_Button.Enabled = false;
            Set_Globals_Params_To_Defult.Enabled = false;
            Read_Lusn_Button.Enabled = false;


            Searching_Dialog = null;
            Last_GPS_Data = new GPS_DATA_STRUCT();

            // With the constants above this yields "IFlash Monitor Version: 2.04"; opening a
            // settings file later adds the file name to this title.
            this.Text = "IFlash Monitor Version: " + SOFTWARE_MAJOR_VERSION.ToString() + "." + SOFTWARE_MINOR_VERSION.ToString("00");

            // Ports are listed first, then the communication counters and flags are reset, and
            // only then is the GUI adjusted for the connected device type.
            GetAvailableComPorts();
            Reset_Communication_Variabels();
            Update_GUI_According_To_Connected_Device();

        }

        /// <summary>
        /// Loads a settings file into the GUI. The paths are recorded, the map and both grids are
        /// cleared, then global parameters and PODs are filled from the loaded object.
        /// </summary>
        private void Open_Settings_Button_Click(object sender, EventArgs e)
        {
            
            Open_File_Dlg.Title = "Open Settings File";
            Open_File_Dlg.DefaultExt = "DB";
            // Three file kinds can be opened here: .DB, .IP4 and .ini;
            // Application_Settings_Manager decides how each one is read.
            Open_File_Dlg.Filter = "DB File(*.DB)|*.DB|Binary File(*.IP4)|*.IP4|Settings File(*.ini)|*.ini";
            Open_File_Dlg.FileName = "*.DB";

            Open_File_Dlg.FilterIndex = 0;
            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Both names are set before the load is attempted, so even a failed load
                    // leaves Save pointing at this file.
                    OpenFileName = Open_File_Dlg.FileName;
                    SaveFileName = Open_File_Dlg.FileName;

                    // The existing map icons, PODs and event history are removed before loading.
                    // If loading then throws, these stay empty and only the error box appears.
                    lorveVel1.Remove_All_PODs_From_Map();
                    PODS_Grid.Rows.Clear();
                    PODs_Events_Grid.Rows.Clear();
                    

                    GUI_Settings_Object Settings = new GUI_Settings_Object();
                   
                    bool Was_Loaded_Without_Errors;

                    // A false result means some of the file could not be read. The values that
                    // were read are still applied to the GUI below whatever the result; only the
                    // message differs.
                    Was_Loaded_Without_Errors = Application_Settings_Manager.Load_Application_Settings(ref Settings, OpenFileName);
                    Set_Global_Parameters_Values_On_Gui_From_Object(Settings.Global_Parameters, true);

                    // The PODs go to the grid and map after the global parameters are set.
                    ADD_PODs_To_GUI(Settings);

                    if(Was_Loaded_Without_Errors == true)
                    {

                        // The file name is added to the title only after a load with no errors; a
                        // load with errors leaves the title as it was.
                        this.Text = "IFlash Monitor Version: " + SOFTWARE_MAJOR_VERSION.ToString() + "." + SOFTWARE_MINOR_VERSION.ToString("00") + "    Current Settings File ==> " + OpenFileName;
                        MessageBox.Show("Finished loading settings.", "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    else
                    {

                        MessageBox.Show("The settings were loaded from the file with errors.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }

                }
                catch
                {

                    // Any exception from the load or the GUI fill ends up here.
                    MessageBox.Show(" The settings cannot be loaded due to a file error.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } // end try catch
            } // end if

        } // end function

        /// <summary>
        /// Picks a version upgrade file, builds a Version_Upgrade_Manager for it and lists the
        /// file's sections in Version_Id_Combo_Box.
        /// </summary>
        private void Open_Version_File_Button_Click(object sender, EventArgs e)
        {
            Open_File_Dlg.Title = "Open Version Upgrad File";
            Open_File_Dlg.DefaultExt = "ncr";
            Open_File_Dlg.Filter = "Version Upgrad File(*.ini)|*.ini|Encrypted Version Upgrad File (*.ncr)|*.ncr";
            Open_File_Dlg.FileName = "*.ncr";
            // FilterIndex is one-based, so 1 selects the first entry in the filter string, the
            // .ini filter.
            Open_File_Dlg.FilterIndex = 1;

            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                // The combo box is emptied before the new file is checked, so an invalid file
                // leaves it empty.
                Version_Id_Combo_Box.Items.Clear();
                Vesrion_Upgrade_File_Name = Open_File_Dlg.FileName;

                // The previous manager is dropped before a new one is built for the chosen file.
                if (VERSION_UPGRADE != null) { VERSION_UPGRADE = null; }

                VERSION_UPGRADE = new Version_Upgrade_Manager(Vesrion_Upgrade_File_Name);

                // Sections are listed only when the manager reports the file as valid; a null or
                // empty section list adds nothing.
                if (VERSION_UPGRADE.Is_File_Valid == true)
                {
                    List<string> Sections_List = VERSION_UPGRADE.Get_Sections_Names_List();
                    if ((Sections_List != null) && (Sections_List.Count > 0))
                    {
                        for (int i = 0; i < Sections_List.Count; i++)
                        {
                            Version_Id_Combo_Box.Items.Add(Sections_List[i]);
                        } // end for

                        if (Version_Id_Combo_Box.Items.Count > 0)
                        {
                            // The first section is selected by default and its text is copied into
                            // Vesrion_Upgrade_Section_Name.
                            Version_Id_Combo_Box.SelectedIndex = 0; // Select The First Version.
                            Vesrion_Upgrade_Section_Name = Version_Id_Combo_Box.Text;
                        } // end if
                    } // end if
                } // end if
            } // end if

        } // end function

        /// <summary>
        /// Imports PODs from a CSV file. The current map, POD grid and event grid are cleared
        /// first. Each line is then parsed into a POD_Struct using the column positions found by
        /// Get_CSV_Columns_Details, and all accepted PODs are added to the GUI in one call at the
        /// end.
        /// </summary>
        private void Open_Cameras_File(object sender, EventArgs e)
        {

            Open_File_Dlg.Title = "Import CSV File";
            Open_File_Dlg.DefaultExt = "csv";
            Open_File_Dlg.Filter = "CSV File (*.csv)|*.csv";
            Open_File_Dlg.FilterIndex = 1;
            Open_File_Dlg.FileName = "*.csv";

            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    lorveVel1.Remove_All_PODs_From_Map();
                    PODS_Grid.Rows.Clear();
                    PODs_Events_Grid.Rows.Clear();

                   
                    // A null result means no usable column layout was found, and the import stops
                    // with an error message. The grids have already been cleared by then.
                    CSV_COLUMNS_DETAILS_OBJECT Columns_Object = Global_Functions.Get_CSV_Columns_Details(Open_File_Dlg.FileName);
                    if(Columns_Object != null)
                    {

                        // Collects the accepted PODs, their grid rows and their map icons so they
                        // can be added to the GUI together.
                        GUI_Settings_Object Gui_Settings_Object = new GUI_Settings_Object();

                        StreamReader FileReader;
                        FileReader = new StreamReader(Open_File_Dlg.FileName);
                        int line_num = 0;

                        // Reading starts from the very first line. A header line passes the
                        // column-count test, but its text fails to convert and the inner catch
                        // skips it; it still uses up line number 1.
                        FileReader.BaseStream.Position = 0;

                        while (FileReader.EndOfStream == false)
                        {

                            string line_txt = FileReader.ReadLine().Trim();
                            string[] line_items;

                            line_items = line_txt.Split(new char[] { ',' } );
                            // Lines with fewer fields than Columns_Object.minColumns are skipped
                            // before line_num is incremented, so they do not use up an ID.
                            if (line_items.Length >= Columns_Object.minColumns)
                            {

                                try
                                {

                                    POD_Struct POD_Object = new POD_Struct();

                                    double Temp_Double = 0;
                                    byte Type;

                                    // Counts only lines that reach parsing and becomes the
                                    // fallback POD_Id. With a header line first, the first data
                                    // row gets ID 2 when the file has no ID column.
                                    line_num++;

                                    POD_Object.POD_Id = Convert.ToUInt32(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_ID, line_num.ToString()));

                                    Temp_Double = Convert.ToDouble(line_items[Columns_Object.Col_Longitude]);
                                    // Degrees are stored as integer millionths: 32.123456 becomes
                                    // 32123456. Convert.ToInt32 rounds any remaining fraction to
                                    // the nearest integer.
                                    POD_Object.POD_Longitude = Convert.ToInt32(Temp_Double * 1000000);

                                    Temp_Double = Convert.ToDouble(line_items[Columns_Object.Col_Latitude]);
                                    POD_Object.POD_Latitude = Convert.ToInt32(Temp_Double * 1000000);

                                    // Convert.ToByte throws for values above 255, so such a line
                                    // is skipped by the catch instead of being clamped.
                                    Type = Convert.ToByte(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Type, "0"));

                                    // Only types 0 to 3 are kept. Any other byte value, for
                                    // example 7, is stored as type 0.
                                    if (Type < 4) { 
                                        POD_Object.POD_Type = Type; 
                                    }
                                    else { POD_Object.POD_Type = 0; }

                                    POD_Object.POD_Name = Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Description, "");

                                    // When no direction column is given, the fallback 9999 is
                                    // used; the acceptance test below lets 9999 through alongside
                                    // 0 to 359.
                                    POD_Object.POD_Heading = Convert.ToUInt16(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Direction, "9999"));
                                    // Fallbacks for missing columns: speed 10 here, radius 0 for
                                    // the area, far radius 15 and near radius 5.
                                    POD_Object.POD_Speed = Convert.ToByte(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Speed, "10"));
                                    Global_Functions.Set_POD_Area(ref POD_Object, Convert.ToUInt32(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Radius, "0")));
                                    POD_Object.POD_Far_Alert_Radios = Convert.ToByte(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Far_Radius, "15"));
                                    POD_Object.POD_Near_Alert_Radios = Convert.ToByte(Global_Functions.GetValueDefault(line_items, Columns_Object.Col_Near_Radius, "5"));

                                    
                                    // A POD is kept only if at least one coordinate is non-zero
                                    // and its heading is 0 to 359 or exactly 9999. A line at 0,0
                                    // or with heading 360 is dropped without any message.
                                    if( (POD_Object.POD_Latitude != 0 || POD_Object.POD_Longitude != 0) &&
                                        ((POD_Object.POD_Heading >= 0 && POD_Object.POD_Heading <= 359) || POD_Object.POD_Heading == 9999))
                                    {
                                        // The POD, its grid row and its map icon are added
                                        // together, so the three lists keep the same length and
                                        // order.
                                        Gui_Settings_Object.PODs_List.Add(POD_Object);
                                        Gui_Settings_Object.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(POD_Object));
                                        Gui_Settings_Object.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(POD_Object));
                                    } // end if


                                }
                                catch
                                {
                                    // Any parse or range failure skips just this line and import
                                    // continues with the next one.
                                } // end try

                            } // end if
                        } // end while
                        // The reader is closed only after the last line; an exception that escapes
                        // the loop goes to the outer catch.
                        FileReader.Close();

                        // All accepted PODs reach the grid and map in this one call. A file in
                        // which no line is accepted still calls it with empty lists.
                        ADD_PODs_To_GUI(Gui_Settings_Object);
                    }
                    else
                    {

                        MessageBox.Show("The settings cannot be loaded due to a file error.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } // end if

                }
                catch
                {

                    MessageBox.Show("The settings cannot be loaded due to a file error.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } // end try catch

            } // end if 
            

        } // end function

        /// <summary>
        /// Writes the POD grid and global parameters to SaveFileName. It first asks for a path when
        /// there is none yet or when Save_As is true.
        /// </summary>
        private void Save_Settings(bool Save_As)
        {

            // A null or empty SaveFileName forces the dialog even for a plain Save.
            if((SaveFileName == null) || (SaveFileName == "") || (Save_As == true))
            {
                Save_File_Dlg.Title = "Create Configuration file";
                Save_File_Dlg.DefaultExt = "DB";
                Save_File_Dlg.FileName = "*.DB";
                Save_File_Dlg.Filter = "Binary File(*.IP4)|*.IP4| DB File(*.DB)|*.DB";

                // Any result other than Cancel is taken as a chosen file. Cancel returns here
                // without saving or showing a message.
                if (Save_File_Dlg.ShowDialog() != DialogResult.Cancel)
                {
                    SaveFileName = Save_File_Dlg.FileName;
                }
                else
                {
                    return;
                } // end if
            } // end if 

            try
            {

                // Application_Settings_Manager gets the POD list from the grid, the global
                // parameters from the controls and whether the current device is an IPoly device.
                // A false result and an exception both lead to the same error text.
                if (Application_Settings_Manager.Save_Application_Settings(Get_PODs_List_From_GUI(true), Get_Global_Parameters_Object_From_GUI(), Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device() , SaveFileName) == true)
                {
                    MessageBox.Show("Finished saving settings.", "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Have Error In File Can't Save Settings.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch
            {

                MessageBox.Show("Have Error In File Can't Save Settings.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            } // end try catch


        } // end function

        /// <summary>
        /// Writes the POD grid to a CSV file, one line per row that converts to a POD. Nothing
        /// happens, not even a dialog, when the grid has no rows.
        /// </summary>
        private void Export_To_CSV_MenuItem_Click(object sender, EventArgs e)
        {

            if (PODS_Grid.RowCount > 0)
            {
                try
                {
                    Save_File_Dlg.Title = "Create PODs Settings File";
                    Save_File_Dlg.DefaultExt = "csv";
                    Save_File_Dlg.FileName = "*.csv";
                    Save_File_Dlg.Filter = "PODs Settings File(*.csv)|*.csv";

                    if (Save_File_Dlg.ShowDialog() == DialogResult.OK)
                    {

                        StreamWriter file_writer;


                        // Opening the StreamWriter on a path creates the file or overwrites an
                        // existing one from the start.
                        file_writer = new StreamWriter(Save_File_Dlg.FileName);
                        file_writer.AutoFlush = true;
                        file_writer.BaseStream.Position = 0;

                        // Header of ten fields. Each data line below writes the same fields in the
                        // same order.
                        file_writer.WriteLine("ID," + "LATITUDE," + "LONGITUDE," + "TYPE," + "SPEED," + "HEADING," + "AREA," + "FAR RADIUS," + "NEAR RADIUS," + "DESCRIPTION");

                        foreach (DataGridViewRow Row in PODS_Grid.Rows)
                        {

                            try
                            {

                                // A row that gives null or throws while converting is skipped, and
                                // the export goes on with the next row.
                                POD_Struct POD_Object = Global_Functions.Get_POD_From_DataGrid_Row(Row);
                                string line_txt = "";

                                if (POD_Object != null)
                                {

                                    line_txt += POD_Object.POD_Id.ToString() + ",";
                                    // Coordinates are turned back into text by
                                    // Get_Lat_Or_Long_As_string, while type and area use their own
                                    // string helpers.
                                    line_txt += Global_Functions.Get_Lat_Or_Long_As_string(POD_Object.POD_Latitude) + ",";
                                    line_txt += Global_Functions.Get_Lat_Or_Long_As_string(POD_Object.POD_Longitude) + ",";
                                    line_txt += Global_Functions.Get_PODs_Type_As_String(POD_Object) + ",";
                                    line_txt += POD_Object.POD_Speed.ToString() + ",";
                                    line_txt += POD_Object.POD_Heading.ToString() + ",";
                                    line_txt += Global_Functions.Get_POD_Area_As_String(POD_Object) + ",";
                                    line_txt += POD_Object.POD_Far_Alert_Radios.ToString() + ",";
                                    line_txt += POD_Object.POD_Near_Alert_Radios.ToString() + ",";
                                    // Each line also ends with a comma after the description, so
                                    // data lines have one more separator than the header.
                                    line_txt += POD_Object.POD_Name + ",";

                                    file_writer.WriteLine(line_txt);

                                } // end if
                            }
                            catch
                            {

                                // No valid POD.

                            } // end try catch

                        } // end for
                        file_writer.Close();
                        file_writer.Dispose();

                        // This success message also appears when every row was skipped and only
                        // the header was written.
                        MessageBox.Show("Settings were exported to a CSV file.", "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                    } // end if

                }
                catch
                {

                    MessageBox.Show("The Parameter Values Report cannot be saved due to an error in the file.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                } // end try catch

            } // end if
        } // end function

        /// <summary>
        /// Saves the event history grid as a four-column CSV file. Nothing happens when the grid is
        /// empty.
        /// </summary>
        private void Save_PODs_Events_History_Button_Click(object sender, EventArgs e)
        {
            if (PODs_Events_Grid.RowCount > 0)
            {
                try
                {
                    Save_File_Dlg.Title = "Create PODs Data Report Log file";
                    Save_File_Dlg.DefaultExt = "Csv";
                    Save_File_Dlg.FileName = "*.Csv";
                    Save_File_Dlg.Filter = "PODs Data Report Log file(*.Csv)|*.Csv";

                    if (Save_File_Dlg.ShowDialog() == DialogResult.OK)
                    {

                        StreamWriter file_writer;

                        file_writer = new StreamWriter(Save_File_Dlg.FileName);
                        file_writer.AutoFlush = true;
                        file_writer.BaseStream.Position = 0;

                        // Four header fields, matching the first four cells written for each row
                        // below.
                        file_writer.WriteLine("POD ID,Event Type,Update Time,Event Details");

                        foreach(DataGridViewRow Row in PODs_Events_Grid.Rows)
                        {
                            // Cell values are joined exactly as they are. A null value becomes
                            // empty text in the concatenation, and a comma inside a value adds an
                            // extra field to that line.
                            file_writer.WriteLine(Row.Cells[0].Value + "," + Row.Cells[1].Value + "," + Row.Cells[2].Value + "," + Row.Cells[3].Value);
                        } // end for
                        file_writer.Close();


                        
                        // Shown after the file is closed. Any failure in opening or writing goes
                        // to the catch below instead.
                        MessageBox.Show("The Events Report History was saved..", "IFlash Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


                    }

                }
                catch
                {

                    MessageBox.Show("The Parameter Values Report cannot be saved due to an error in the file.", "IFlash Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                } // end try catch
            } // end if
        } // end function

    } // end clas 
} // end namespace
