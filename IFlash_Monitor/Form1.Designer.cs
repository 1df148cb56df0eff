namespace IFlash_Monitor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(IFlash_Monitor.Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 =
                new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 =
                new System.Windows.Forms.DataGridViewCellStyle();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemOpenCamerasFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Export_To_CSV_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateServerCommandsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Create_All_Data_Commands_File_Button =
                new System.Windows.Forms.ToolStripMenuItem();
            this.Create_Only_Changes_Commands_File_Button =
                new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Status_Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.Progress_Status_Bar = new System.Windows.Forms.ToolStripProgressBar();
            this.Version_Status_Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.Total_Valid_PODS_Label = new System.Windows.Forms.Label();
            this.Add_New_POD_Button = new System.Windows.Forms.Button();
            this.Delete_All_PODs_From_Device_Button = new System.Windows.Forms.Button();
            this.Load_PODS_Button = new System.Windows.Forms.Button();
            this.Send_PODS_Button = new System.Windows.Forms.Button();
            this.Do_Reset_Button = new System.Windows.Forms.Button();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.ComComboBox = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Page1 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Draw_PODs_Radius_If_Need_CheckBox = new System.Windows.Forms.CheckBox();
            this.Map_Fallow_After_Car_CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.GPS_Longitude_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.GPS_Latitude_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.GPS_Time_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.GPS_Heading_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.GPS_Date_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.GPS_Speed_TextBox = new System.Windows.Forms.TextBox();
            this.lorveVel1 = new LorveVel.LorveVel();
            this.PODS_Grid = new System.Windows.Forms.DataGridView();
            this.Column_POD_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Latitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Longitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Heading = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_POD_Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Alert_Radios_1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Alert_Radios_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_POD_Experition_Date_Year =
                new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PODs_Grid_Right_Click_Menu = new System.Windows.Forms.ContextMenuStrip(
                this.components);
            this.Add_POD_To_List = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Remove_POD_From_List = new System.Windows.Forms.ToolStripMenuItem();
            this.Remove_POD_From_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.Remove_POD_From_List_And_Device =
                new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Send_POD_To_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.Load_POD_From_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Send_All_PODs_To_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.Load_All_PODs_From_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Delete_All_PODs_Local_Only = new System.Windows.Forms.ToolStripMenuItem();
            this.Delete_All_PODs_In_Device = new System.Windows.Forms.ToolStripMenuItem();
            this.Delete_All_PODs_In_Device_And_Application =
                new System.Windows.Forms.ToolStripMenuItem();
            this.Page5 = new System.Windows.Forms.TabPage();
            this.Set_Globals_Params_To_Defult = new System.Windows.Forms.Button();
            this.Load_Global_Parameters = new System.Windows.Forms.Button();
            this.Send_Global_Parameters = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.Read_Lusn_Button = new System.Windows.Forms.Button();
            this.LUSN_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.Send_Speed_Limit_Statistics_Event_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.Send_POD_Type_Inside_Event_CheckBox = new System.Windows.Forms.CheckBox();
            this.Keyboard_In_Opposite_State_CheckBox = new System.Windows.Forms.CheckBox();
            this.Led_Intensity_Label = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Led_Intesity_Level_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.POD_Range_Angle_Numeric = new System.Windows.Forms.NumericUpDown();
            this.Alert_Volume_Label = new System.Windows.Forms.Label();
            this.Alert_Volume_Numeric = new System.Windows.Forms.NumericUpDown();
            this.Send_Event_When_Car_Start_Moving_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.System_Active_CheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Max_Message_Size_Numeric = new System.Windows.Forms.NumericUpDown();
            this.Send_Data_Binary_CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Open_Version_File_Button = new System.Windows.Forms.Button();
            this.Start_Burn_Button = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.Version_Id_Combo_Box = new System.Windows.Forms.ComboBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.Speed_Exceeding_Percent_Numeric = new System.Windows.Forms.NumericUpDown();
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Stays_In_POD_Area_Debounce_Time_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Exit_From_POD_Area_Debounce_Time_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Enter_Into_POD_Area_Debounce_Time_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.Driver_Notifications_GroupBox = new System.Windows.Forms.GroupBox();
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox =
                new System.Windows.Forms.CheckBox();
            this.DN_When_Report_New_Pod_CheckBox = new System.Windows.Forms.CheckBox();
            this.DN_When_Volume_Changed_CheckBox = new System.Windows.Forms.CheckBox();
            this.DN_When_Turn_Off_The_System_CheckBox = new System.Windows.Forms.CheckBox();
            this.DN_When_Turn_On_The_System_CheckBox = new System.Windows.Forms.CheckBox();
            this.DN_When_Turn_On_Ignition_CheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.Clear_PODs_Events_History_Button = new System.Windows.Forms.Button();
            this.Save_PODs_Events_History_Button = new System.Windows.Forms.Button();
            this.Total_PODs_Event_Count_Label = new System.Windows.Forms.Label();
            this.PODs_Events_Grid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Led_TX = new System.Windows.Forms.Panel();
            this.Led_RX = new System.Windows.Forms.Panel();
            this.Open_File_Dlg = new System.Windows.Forms.OpenFileDialog();
            this.Save_File_Dlg = new System.Windows.Forms.SaveFileDialog();
            this.Communication_Timer = new System.Windows.Forms.Timer(this.components);
            this.PortConection = new System.IO.Ports.SerialPort(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Image_List = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.Page1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PODS_Grid)).BeginInit();
            this.PODs_Grid_Right_Click_Menu.SuspendLayout();
            this.Page5.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LUSN_Numeric)).BeginInit();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Led_Intesity_Level_Numeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.POD_Range_Angle_Numeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alert_Volume_Numeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Max_Message_Size_Numeric)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Speed_Exceeding_Percent_Numeric)).
            BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Stays_In_POD_Area_Debounce_Time_Numeric)).
            BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Exit_From_POD_Area_Debounce_Time_Numeric)).
            BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enter_Into_POD_Area_Debounce_Time_Numeric)).
            BeginInit();
            this.Driver_Notifications_GroupBox.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PODs_Events_Grid)).BeginInit();
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                          this.fileToolStripMenuItem1,
                          this.helpToolStripMenuItem });
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1284, 24);
            this.mainMenu.TabIndex = 28;
            //
            // fileToolStripMenuItem1
            //
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.
                                                               ToolStripItem[] {
                          this.MnuItemOpen,
                          this.toolStripSeparator6,
                          this.MenuItemOpenCamerasFile,
                          this.toolStripSeparator12,
                          this.mnuItemSave,
                          this.saveAsToolStripMenuItem,
                          this.Export_To_CSV_MenuItem,
                          this.toolStripSeparator1,
                          this.CreateServerCommandsMenuItem,
                          this.toolStripSeparator13,
                          this.exitToolStripMenuItem
                          });
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem1.Text = "&File";
            //
            // MnuItemOpen
            //
            this.MnuItemOpen.Name = "MnuItemOpen";
            this.MnuItemOpen.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control |
                                              System.Windows.Forms.Keys.O)));
            this.MnuItemOpen.Size = new System.Drawing.Size(221, 22);
            this.MnuItemOpen.Text = "&Open Settings File...";
            this.MnuItemOpen.Click += new System.EventHandler(this.Open_Settings_Button_Click);
            //
            // toolStripSeparator6
            //
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(218, 6);
            //
            // MenuItemOpenCamerasFile
            //
            this.MenuItemOpenCamerasFile.Name = "MenuItemOpenCamerasFile";
            this.MenuItemOpenCamerasFile.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control |
                                              System.Windows.Forms.Keys.I)));
            this.MenuItemOpenCamerasFile.Size = new System.Drawing.Size(221, 22);
            this.MenuItemOpenCamerasFile.Text = "Import CSV file";
            this.MenuItemOpenCamerasFile.Click += new System.EventHandler(this.Open_Cameras_File);
            //
            // toolStripSeparator12
            //
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(218, 6);
            //
            // mnuItemSave
            //
            this.mnuItemSave.Name = "mnuItemSave";
            this.mnuItemSave.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control |
                                              System.Windows.Forms.Keys.S)));
            this.mnuItemSave.Size = new System.Drawing.Size(221, 22);
            this.mnuItemSave.Text = "&Save";
            this.mnuItemSave.Click += new System.EventHandler(this.Save_Button_Click);
            //
            // saveAsToolStripMenuItem
            //
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control |
                                               System.Windows.Forms.Keys.Alt)
                                              | System.Windows.Forms.Keys.S)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.Save_As_Button_Click);
            //
            // Export_To_CSV_MenuItem
            //
            this.Export_To_CSV_MenuItem.Name = "Export_To_CSV_MenuItem";
            this.Export_To_CSV_MenuItem.ShortcutKeys =
                ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control |
                                              System.Windows.Forms.Keys.E)));
            this.Export_To_CSV_MenuItem.Size = new System.Drawing.Size(221, 22);
            this.Export_To_CSV_MenuItem.Text = "Export To CSV";
            this.Export_To_CSV_MenuItem.Click += new System.EventHandler(this.
                                                                         Export_To_CSV_MenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(218, 6);
            //
            // CreateServerCommandsMenuItem
            //
            this.CreateServerCommandsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.
                                                                     ToolStripItem[] {
                          this.Create_All_Data_Commands_File_Button,
                          this.Create_Only_Changes_Commands_File_Button
                          });
            this.CreateServerCommandsMenuItem.Name = "CreateServerCommandsMenuItem";
            this.CreateServerCommandsMenuItem.Size = new System.Drawing.Size(221, 22);
            this.CreateServerCommandsMenuItem.Text = "&Create Server Commands...";
            //
            // Create_All_Data_Commands_File_Button
            //
            this.Create_All_Data_Commands_File_Button.Name =
                "Create_All_Data_Commands_File_Button";
            this.Create_All_Data_Commands_File_Button.Size = new System.Drawing.Size(271, 22);
            this.Create_All_Data_Commands_File_Button.Text = "Create All Data Commands File";
            this.Create_All_Data_Commands_File_Button.Click += new System.EventHandler(this.
                                                                                       Create_Server_Commands_Click);
            //
            // Create_Only_Changes_Commands_File_Button
            //
            this.Create_Only_Changes_Commands_File_Button.Name =
                "Create_Only_Changes_Commands_File_Button";
            this.Create_Only_Changes_Commands_File_Button.Size = new System.Drawing.Size(271, 22);
            this.Create_Only_Changes_Commands_File_Button.Text =
                "Create Only Changes Commands File";
            this.Create_Only_Changes_Commands_File_Button.Click += new System.EventHandler(this.
                                                                                           Create_Server_Commands_Click);
            //
            // toolStripSeparator13
            //
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(218, 6);
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.Exit_Button_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.
                                                              ToolStripItem[] { this.
                                                                                aboutToolStripMenuItem
                                                                                });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.About_Button_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.AllowItemReorder = true;
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                          this.Status_Label,
                          this.Progress_Status_Bar,
                          this.Version_Status_Label });
            this.statusStrip1.Location = new System.Drawing.Point(0, 759);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1284, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "statusStrip1";
            //
            // Status_Label
            //
            this.Status_Label.AutoToolTip = true;
            this.Status_Label.BackColor = System.Drawing.Color.Transparent;
            this.Status_Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Status_Label.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status_Label.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Status_Label.Name = "Status_Label";
            this.Status_Label.Size = new System.Drawing.Size(634, 17);
            this.Status_Label.Spring = true;
            this.Status_Label.Text = "The Unit Is Disconnected";
            this.Status_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Status_Label.ToolTipText = "Device Connection Status";
            //
            // Progress_Status_Bar
            //
            this.Progress_Status_Bar.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Progress_Status_Bar.Name = "Progress_Status_Bar";
            this.Progress_Status_Bar.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.Progress_Status_Bar.Size = new System.Drawing.Size(650, 18);
            this.Progress_Status_Bar.Visible = false;
            //
            // Version_Status_Label
            //
            this.Version_Status_Label.AutoToolTip = true;
            this.Version_Status_Label.BackColor = System.Drawing.Color.Transparent;
            this.Version_Status_Label.DisplayStyle =
                System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Version_Status_Label.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Version_Status_Label.ForeColor = System.Drawing.Color.Blue;
            this.Version_Status_Label.ImageScaling =
                System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Version_Status_Label.Name = "Version_Status_Label";
            this.Version_Status_Label.Size = new System.Drawing.Size(634, 17);
            this.Version_Status_Label.Spring = true;
            this.Version_Status_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // splitContainer1
            //
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.Total_Valid_PODS_Label);
            this.splitContainer1.Panel1.Controls.Add(this.Add_New_POD_Button);
            this.splitContainer1.Panel1.Controls.Add(this.Delete_All_PODs_From_Device_Button);
            this.splitContainer1.Panel1.Controls.Add(this.Load_PODS_Button);
            this.splitContainer1.Panel1.Controls.Add(this.Send_PODS_Button);
            this.splitContainer1.Panel1.Controls.Add(this.Do_Reset_Button);
            this.splitContainer1.Panel1.Controls.Add(this.ConnectButton);
            this.splitContainer1.Panel1.Controls.Add(this.ComComboBox);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1284, 735);
            this.splitContainer1.SplitterDistance = 178;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 31;
            //
            // label2
            //
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                        AnchorStyles.Bottom
                                                                        | System.Windows.Forms.AnchorStyles.Left)
                                                                       )));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 709);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 59;
            this.label2.Text = "Total PODs :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // Total_Valid_PODS_Label
            //
            this.Total_Valid_PODS_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                                        AnchorStyles.
                                                                                        Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                                       )));
            this.Total_Valid_PODS_Label.AutoSize = true;
            this.Total_Valid_PODS_Label.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.Total_Valid_PODS_Label.ForeColor = System.Drawing.Color.Black;
            this.Total_Valid_PODS_Label.Location = new System.Drawing.Point(108, 709);
            this.Total_Valid_PODS_Label.Name = "Total_Valid_PODS_Label";
            this.Total_Valid_PODS_Label.Size = new System.Drawing.Size(16, 16);
            this.Total_Valid_PODS_Label.TabIndex = 26;
            this.Total_Valid_PODS_Label.Text = "0";
            this.Total_Valid_PODS_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Total_Valid_PODS_Label.Click += new System.EventHandler(this.Fill_PODs_For_Debug);
            //
            // Add_New_POD_Button
            //
            this.Add_New_POD_Button.AutoSize = true;
            this.Add_New_POD_Button.BackColor = System.Drawing.Color.Silver;
            this.Add_New_POD_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Add_New_POD_Button.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Add_New_POD_Button.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Add_New_POD_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Add_New_POD_Button.ForeColor = System.Drawing.Color.Black;
            this.Add_New_POD_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                         "Add_New_POD_Button.Image")));
            this.Add_New_POD_Button.Location = new System.Drawing.Point(2, 114);
            this.Add_New_POD_Button.Name = "Add_New_POD_Button";
            this.Add_New_POD_Button.Size = new System.Drawing.Size(171, 84);
            this.Add_New_POD_Button.TabIndex = 58;
            this.Add_New_POD_Button.TabStop = false;
            this.Add_New_POD_Button.Text = "Add New POD";
            this.Add_New_POD_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Add_New_POD_Button.UseCompatibleTextRendering = true;
            this.Add_New_POD_Button.UseVisualStyleBackColor = false;
            this.Add_New_POD_Button.Click += new System.EventHandler(this.Add_New_POD_Button_Click);
            //
            // Delete_All_PODs_From_Device_Button
            //
            this.Delete_All_PODs_From_Device_Button.AutoSize = true;
            this.Delete_All_PODs_From_Device_Button.BackColor = System.Drawing.Color.Silver;
            this.Delete_All_PODs_From_Device_Button.Enabled = false;
            this.Delete_All_PODs_From_Device_Button.FlatAppearance.BorderColor =
                System.Drawing.Color.White;
            this.Delete_All_PODs_From_Device_Button.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Delete_All_PODs_From_Device_Button.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Delete_All_PODs_From_Device_Button.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Delete_All_PODs_From_Device_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Delete_All_PODs_From_Device_Button.ForeColor = System.Drawing.Color.Black;
            this.Delete_All_PODs_From_Device_Button.Image = ((System.Drawing.Image)(resources.
                                                                                    GetObject(
                                                                                        "Delete_All_PODs_From_Device_Button.Image")));
            this.Delete_All_PODs_From_Device_Button.Location = new System.Drawing.Point(2, 373);
            this.Delete_All_PODs_From_Device_Button.Name = "Delete_All_PODs_From_Device_Button";
            this.Delete_All_PODs_From_Device_Button.Size = new System.Drawing.Size(171, 84);
            this.Delete_All_PODs_From_Device_Button.TabIndex = 57;
            this.Delete_All_PODs_From_Device_Button.TabStop = false;
            this.Delete_All_PODs_From_Device_Button.Text = "Delete All PODs From Device";
            this.Delete_All_PODs_From_Device_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Delete_All_PODs_From_Device_Button.UseCompatibleTextRendering = true;
            this.Delete_All_PODs_From_Device_Button.UseVisualStyleBackColor = false;
            this.Delete_All_PODs_From_Device_Button.Click += new System.EventHandler(this.
                                                                                     Delete_All_PODs_From_Device_Button_Click);
            //
            // Load_PODS_Button
            //
            this.Load_PODS_Button.AutoSize = true;
            this.Load_PODS_Button.BackColor = System.Drawing.Color.Silver;
            this.Load_PODS_Button.Enabled = false;
            this.Load_PODS_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Load_PODS_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.Load_PODS_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Load_PODS_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Load_PODS_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Load_PODS_Button.ForeColor = System.Drawing.Color.Black;
            this.Load_PODS_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                       "Load_PODS_Button.Image")));
            this.Load_PODS_Button.Location = new System.Drawing.Point(2, 286);
            this.Load_PODS_Button.Name = "Load_PODS_Button";
            this.Load_PODS_Button.Size = new System.Drawing.Size(171, 84);
            this.Load_PODS_Button.TabIndex = 56;
            this.Load_PODS_Button.TabStop = false;
            this.Load_PODS_Button.Text = "Get All PODs From Device";
            this.Load_PODS_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Load_PODS_Button.UseCompatibleTextRendering = true;
            this.Load_PODS_Button.UseVisualStyleBackColor = false;
            this.Load_PODS_Button.Click += new System.EventHandler(this.Load_PODS_Button_Click);
            //
            // Send_PODS_Button
            //
            this.Send_PODS_Button.AutoSize = true;
            this.Send_PODS_Button.BackColor = System.Drawing.Color.Silver;
            this.Send_PODS_Button.Enabled = false;
            this.Send_PODS_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Send_PODS_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.Send_PODS_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Send_PODS_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Send_PODS_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Send_PODS_Button.ForeColor = System.Drawing.Color.Black;
            this.Send_PODS_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                       "Send_PODS_Button.Image")));
            this.Send_PODS_Button.Location = new System.Drawing.Point(2, 200);
            this.Send_PODS_Button.Name = "Send_PODS_Button";
            this.Send_PODS_Button.Size = new System.Drawing.Size(171, 84);
            this.Send_PODS_Button.TabIndex = 55;
            this.Send_PODS_Button.TabStop = false;
            this.Send_PODS_Button.Text = "Send All PODs to Device";
            this.Send_PODS_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Send_PODS_Button.UseCompatibleTextRendering = true;
            this.Send_PODS_Button.UseVisualStyleBackColor = false;
            this.Send_PODS_Button.Click += new System.EventHandler(this.Send_PODS_Button_Click);
            //
            // Do_Reset_Button
            //
            this.Do_Reset_Button.AutoSize = true;
            this.Do_Reset_Button.BackColor = System.Drawing.Color.Silver;
            this.Do_Reset_Button.Enabled = false;
            this.Do_Reset_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Do_Reset_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.Do_Reset_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Do_Reset_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Do_Reset_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Do_Reset_Button.ForeColor = System.Drawing.Color.Black;
            this.Do_Reset_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                     "Do_Reset_Button.Image")));
            this.Do_Reset_Button.Location = new System.Drawing.Point(2, 459);
            this.Do_Reset_Button.Name = "Do_Reset_Button";
            this.Do_Reset_Button.Size = new System.Drawing.Size(171, 84);
            this.Do_Reset_Button.TabIndex = 54;
            this.Do_Reset_Button.TabStop = false;
            this.Do_Reset_Button.Text = "Reset To Unit";
            this.Do_Reset_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Do_Reset_Button.UseCompatibleTextRendering = true;
            this.Do_Reset_Button.UseVisualStyleBackColor = false;
            this.Do_Reset_Button.Click += new System.EventHandler(this.Do_Reset_Button_Click);
            //
            // ConnectButton
            //
            this.ConnectButton.AutoSize = true;
            this.ConnectButton.BackColor = System.Drawing.Color.Silver;
            this.ConnectButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ConnectButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.ConnectButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.ConnectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.ConnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConnectButton.ForeColor = System.Drawing.Color.Black;
            this.ConnectButton.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                    "ConnectButton.Image")));
            this.ConnectButton.Location = new System.Drawing.Point(2, 28);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(171, 84);
            this.ConnectButton.TabIndex = 53;
            this.ConnectButton.TabStop = false;
            this.ConnectButton.Text = "Connect...";
            this.ConnectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ConnectButton.UseCompatibleTextRendering = true;
            this.ConnectButton.UseVisualStyleBackColor = false;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            //
            // ComComboBox
            //
            this.ComComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComComboBox.FormattingEnabled = true;
            this.ComComboBox.Location = new System.Drawing.Point(2, 3);
            this.ComComboBox.Name = "ComComboBox";
            this.ComComboBox.Size = new System.Drawing.Size(171, 22);
            this.ComComboBox.TabIndex = 26;
            this.ComComboBox.TabStop = false;
            this.ComComboBox.SelectedIndexChanged += new System.EventHandler(this.ComComboBox_SelectedIndexChanged);
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.Page1);
            this.tabControl1.Controls.Add(this.Page5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.MinimumSize = new System.Drawing.Size(977, 585);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(1102, 733);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            //
            // Page1
            //
            this.Page1.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.Page1.Controls.Add(this.splitContainer2);
            this.Page1.Location = new System.Drawing.Point(4, 23);
            this.Page1.Name = "Page1";
            this.Page1.Padding = new System.Windows.Forms.Padding(3);
            this.Page1.Size = new System.Drawing.Size(1094, 706);
            this.Page1.TabIndex = 0;
            this.Page1.Text = "Manage POD\'s";
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.Draw_PODs_Radius_If_Need_CheckBox);
            this.splitContainer2.Panel1.Controls.Add(this.Map_Fallow_After_Car_CheckBox);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox6);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox8);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox9);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox10);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox11);
            this.splitContainer2.Panel1.Controls.Add(this.lorveVel1);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.PODS_Grid);
            this.splitContainer2.Size = new System.Drawing.Size(1088, 700);
            this.splitContainer2.SplitterDistance = 526;
            this.splitContainer2.TabIndex = 327;
            this.splitContainer2.TabStop = false;
            //
            // Draw_PODs_Radius_If_Need_CheckBox
            //
            this.Draw_PODs_Radius_If_Need_CheckBox.AutoSize = true;
            this.Draw_PODs_Radius_If_Need_CheckBox.Checked = true;
            this.Draw_PODs_Radius_If_Need_CheckBox.CheckState = System.Windows.Forms.CheckState.
                                                                Checked;
            this.Draw_PODs_Radius_If_Need_CheckBox.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.Draw_PODs_Radius_If_Need_CheckBox.Location = new System.Drawing.Point(6, 32);
            this.Draw_PODs_Radius_If_Need_CheckBox.Name = "Draw_PODs_Radius_If_Need_CheckBox";
            this.Draw_PODs_Radius_If_Need_CheckBox.Size = new System.Drawing.Size(124, 18);
            this.Draw_PODs_Radius_If_Need_CheckBox.TabIndex = 334;
            this.Draw_PODs_Radius_If_Need_CheckBox.Text = "Draw POD\'s Radius ";
            this.Draw_PODs_Radius_If_Need_CheckBox.UseVisualStyleBackColor = true;
            this.Draw_PODs_Radius_If_Need_CheckBox.CheckedChanged += new System.EventHandler(this.
                                                                                             Draw_PODs_Radius_If_Need_CheckBox_CheckedChanged);
            //
            // Map_Fallow_After_Car_CheckBox
            //
            this.Map_Fallow_After_Car_CheckBox.AutoSize = true;
            this.Map_Fallow_After_Car_CheckBox.Checked = true;
            this.Map_Fallow_After_Car_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Map_Fallow_After_Car_CheckBox.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.Map_Fallow_After_Car_CheckBox.Location = new System.Drawing.Point(6, 9);
            this.Map_Fallow_After_Car_CheckBox.Name = "Map_Fallow_After_Car_CheckBox";
            this.Map_Fallow_After_Car_CheckBox.Size = new System.Drawing.Size(143, 18);
            this.Map_Fallow_After_Car_CheckBox.TabIndex = 333;
            this.Map_Fallow_After_Car_CheckBox.Text = "Map Follows the Vehicle";
            this.Map_Fallow_After_Car_CheckBox.UseVisualStyleBackColor = true;
            this.Map_Fallow_After_Car_CheckBox.CheckedChanged += new System.EventHandler(this.
                                                                                         Map_Fallow_After_Car_CheckBox_CheckedChanged);
            //
            // groupBox4
            //
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                          AnchorStyles.
                                                                          Top)));
            this.groupBox4.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox4.Controls.Add(this.GPS_Longitude_TextBox);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox4.Location = new System.Drawing.Point(797, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(114, 50);
            this.groupBox4.TabIndex = 332;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GPS Longitude";
            this.groupBox4.Visible = false;
            //
            // GPS_Longitude_TextBox
            //
            this.GPS_Longitude_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Longitude_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Longitude_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Longitude_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Longitude_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Longitude_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Longitude_TextBox.Multiline = true;
            this.GPS_Longitude_TextBox.Name = "GPS_Longitude_TextBox";
            this.GPS_Longitude_TextBox.ReadOnly = true;
            this.GPS_Longitude_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Longitude_TextBox.TabIndex = 0;
            this.GPS_Longitude_TextBox.TabStop = false;
            this.GPS_Longitude_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // groupBox6
            //
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                          AnchorStyles.
                                                                          Top)));
            this.groupBox6.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox6.Controls.Add(this.GPS_Latitude_TextBox);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox6.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox6.Location = new System.Drawing.Point(677, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(114, 50);
            this.groupBox6.TabIndex = 331;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "GPS Latitude";
            this.groupBox6.Visible = false;
            //
            // GPS_Latitude_TextBox
            //
            this.GPS_Latitude_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Latitude_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Latitude_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Latitude_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Latitude_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Latitude_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Latitude_TextBox.Multiline = true;
            this.GPS_Latitude_TextBox.Name = "GPS_Latitude_TextBox";
            this.GPS_Latitude_TextBox.ReadOnly = true;
            this.GPS_Latitude_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Latitude_TextBox.TabIndex = 0;
            this.GPS_Latitude_TextBox.TabStop = false;
            this.GPS_Latitude_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // groupBox8
            //
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                          AnchorStyles.
                                                                          Top)));
            this.groupBox8.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox8.Controls.Add(this.GPS_Time_TextBox);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox8.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox8.Location = new System.Drawing.Point(557, 4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(114, 50);
            this.groupBox8.TabIndex = 330;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "GPS Time";
            this.groupBox8.Visible = false;
            //
            // GPS_Time_TextBox
            //
            this.GPS_Time_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Time_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Time_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Time_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Time_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Time_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Time_TextBox.Multiline = true;
            this.GPS_Time_TextBox.Name = "GPS_Time_TextBox";
            this.GPS_Time_TextBox.ReadOnly = true;
            this.GPS_Time_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Time_TextBox.TabIndex = 0;
            this.GPS_Time_TextBox.TabStop = false;
            this.GPS_Time_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // groupBox9
            //
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                          AnchorStyles.
                                                                          Top)));
            this.groupBox9.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox9.Controls.Add(this.GPS_Heading_TextBox);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox9.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox9.Location = new System.Drawing.Point(317, 4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(114, 50);
            this.groupBox9.TabIndex = 328;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "GPS Heading";
            this.groupBox9.Visible = false;
            //
            // GPS_Heading_TextBox
            //
            this.GPS_Heading_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Heading_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Heading_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Heading_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Heading_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Heading_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Heading_TextBox.Multiline = true;
            this.GPS_Heading_TextBox.Name = "GPS_Heading_TextBox";
            this.GPS_Heading_TextBox.ReadOnly = true;
            this.GPS_Heading_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Heading_TextBox.TabIndex = 0;
            this.GPS_Heading_TextBox.TabStop = false;
            this.GPS_Heading_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // groupBox10
            //
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                           AnchorStyles.
                                                                           Top)));
            this.groupBox10.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox10.Controls.Add(this.GPS_Date_TextBox);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox10.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox10.Location = new System.Drawing.Point(437, 4);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(114, 50);
            this.groupBox10.TabIndex = 329;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "GPS Date";
            this.groupBox10.Visible = false;
            //
            // GPS_Date_TextBox
            //
            this.GPS_Date_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Date_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Date_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Date_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Date_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Date_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Date_TextBox.Multiline = true;
            this.GPS_Date_TextBox.Name = "GPS_Date_TextBox";
            this.GPS_Date_TextBox.ReadOnly = true;
            this.GPS_Date_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Date_TextBox.TabIndex = 0;
            this.GPS_Date_TextBox.TabStop = false;
            this.GPS_Date_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // groupBox11
            //
            this.groupBox11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.
                                                                           AnchorStyles.
                                                                           Top)));
            this.groupBox11.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox11.Controls.Add(this.GPS_Speed_TextBox);
            this.groupBox11.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox11.Location = new System.Drawing.Point(197, 4);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(114, 50);
            this.groupBox11.TabIndex = 327;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "GPS Speed";
            this.groupBox11.UseCompatibleTextRendering = true;
            this.groupBox11.Visible = false;
            //
            // GPS_Speed_TextBox
            //
            this.GPS_Speed_TextBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.GPS_Speed_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GPS_Speed_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPS_Speed_TextBox.Font =
                new System.Drawing.Font(
                    "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.GPS_Speed_TextBox.ForeColor = System.Drawing.Color.Lime;
            this.GPS_Speed_TextBox.Location = new System.Drawing.Point(3, 16);
            this.GPS_Speed_TextBox.Multiline = true;
            this.GPS_Speed_TextBox.Name = "GPS_Speed_TextBox";
            this.GPS_Speed_TextBox.ReadOnly = true;
            this.GPS_Speed_TextBox.Size = new System.Drawing.Size(108, 31);
            this.GPS_Speed_TextBox.TabIndex = 0;
            this.GPS_Speed_TextBox.TabStop = false;
            this.GPS_Speed_TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // lorveVel1
            //
            this.lorveVel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.
                                                                               AnchorStyles.
                                                                               Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                              | System.Windows.Forms.AnchorStyles.Left)
                                                                             | System.Windows.Forms.
                                                                             AnchorStyles.
                                                                             Right)));
            this.lorveVel1.BackColor = System.Drawing.Color.LightSlateGray;
            this.lorveVel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lorveVel1.Draw_POD_Radius_If_Needed = true;
            this.lorveVel1.Location = new System.Drawing.Point(3, 56);
            this.lorveVel1.Map_Fallow_After_Car = true;
            this.lorveVel1.Name = "lorveVel1";
            this.lorveVel1.Size = new System.Drawing.Size(1082, 468);
            this.lorveVel1.TabIndex = 326;
            this.lorveVel1.On_Add_New_POD_Event += new LorveVel.LorveVel.On_Add_New_POD(this.
                                                                                                    On_Add_New_POD_From_Map);
            this.lorveVel1.On_Update_POD_Event += new LorveVel.LorveVel.On_Update_POD(this.
                                                                                                   On_Update_POD_From_Map);
            this.lorveVel1.On_Delete_POD_Event += new LorveVel.LorveVel.On_Delete_POD(this.
                                                                                                   On_Delete_POD_From_Map);
            //
            // PODS_Grid
            //
            this.PODS_Grid.AllowUserToAddRows = false;
            this.PODS_Grid.AllowUserToDeleteRows = false;
            this.PODS_Grid.AllowUserToResizeColumns = false;
            this.PODS_Grid.AllowUserToResizeRows = false;
            this.PODS_Grid.BackgroundColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.PODS_Grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PODS_Grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.
                                               Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.
                                               MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSlateGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                  System.Drawing.FontStyle.Regular,
                                                                  System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.GreenYellow;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.DarkOrange;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PODS_Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.PODS_Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.
                                                         DataGridViewColumnHeadersHeightSizeMode.
                                                         AutoSize;
            this.PODS_Grid.Columns.AddRange(
                new System.Windows.Forms.DataGridViewColumn[] { this.Column_POD_Id, this.Column1,
                                                                this.Column_POD_Latitude, this.
                                                                Column_POD_Longitude,
                                                                this.Column_POD_Heading,
                                                                this.Column_POD_Type, this.
                                                                Column_POD_Speed, this.Column_POD_Area,
                                                                this.Column_POD_Alert_Radios_1, this.
                                                                Column_POD_Alert_Radios_2,
                                                                this.Column_POD_Experition_Date_Year,
                                                                this.Column2, this.Column3 });
            this.PODS_Grid.ContextMenuStrip = this.PODs_Grid_Right_Click_Menu;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.
                                               MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                  System.Drawing.FontStyle.Regular,
                                                                  System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PODS_Grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.PODS_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PODS_Grid.Enabled = false;
            this.PODS_Grid.GridColor = System.Drawing.Color.Black;
            this.PODS_Grid.Location = new System.Drawing.Point(0, 0);
            this.PODS_Grid.MultiSelect = false;
            this.PODS_Grid.Name = "PODS_Grid";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.
                                               MiddleLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PODS_Grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.PODS_Grid.RowHeadersVisible = false;
            this.PODS_Grid.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.
                                                                    FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.PODS_Grid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F);
            this.PODS_Grid.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.PODS_Grid.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.
                                                                             DeepSkyBlue;
            this.PODS_Grid.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.
                                                                             Color.Black;
            this.PODS_Grid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PODS_Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PODS_Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.
                                           FullRowSelect;
            this.PODS_Grid.Size = new System.Drawing.Size(1088, 170);
            this.PODS_Grid.TabIndex = 2;
            this.PODS_Grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.
                                                                                              On_PODs_Grid_Cell_Click);
            this.PODS_Grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.
                                                                                                    On_PODs_Grid_Cell_Double_Click);
            this.PODS_Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.
                                                                                               On_Params_Grid_End_Edit);
            //
            // Column_POD_Id
            //
            this.Column_POD_Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.
                                              Fill;
            this.Column_POD_Id.FillWeight = 104.7332F;
            this.Column_POD_Id.HeaderText = "ID";
            this.Column_POD_Id.MaxInputLength = 5;
            this.Column_POD_Id.MinimumWidth = 50;
            this.Column_POD_Id.Name = "Column_POD_Id";
            this.Column_POD_Id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                          NotSortable;
            this.Column_POD_Id.ToolTipText = "POD ID Number";
            //
            // Column1
            //
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Description";
            this.Column1.MinimumWidth = 150;
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.ToolTipText = "POD Description (Not saved in device)";
            //
            // Column_POD_Latitude
            //
            this.Column_POD_Latitude.AutoSizeMode = System.Windows.Forms.
                                                    DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Latitude.FillWeight = 93.47199F;
            this.Column_POD_Latitude.HeaderText = "Latitude";
            this.Column_POD_Latitude.MaxInputLength = 9;
            this.Column_POD_Latitude.MinimumWidth = 50;
            this.Column_POD_Latitude.Name = "Column_POD_Latitude";
            this.Column_POD_Latitude.Resizable =
                System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Latitude.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                NotSortable;
            this.Column_POD_Latitude.ToolTipText = "The POD latitude in decimal degrees (dd.dddddd)";
            //
            // Column_POD_Longitude
            //
            this.Column_POD_Longitude.AutoSizeMode = System.Windows.Forms.
                                                     DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Longitude.FillWeight = 93.47199F;
            this.Column_POD_Longitude.HeaderText = "Longitude";
            this.Column_POD_Longitude.MaxInputLength = 10;
            this.Column_POD_Longitude.MinimumWidth = 50;
            this.Column_POD_Longitude.Name = "Column_POD_Longitude";
            this.Column_POD_Longitude.Resizable =
                System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Longitude.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                 NotSortable;
            this.Column_POD_Longitude.ToolTipText = "The POD longitude in decimal degrees (dd.dddddd)";
            //
            // Column_POD_Heading
            //
            this.Column_POD_Heading.AutoSizeMode = System.Windows.Forms.
                                                   DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Heading.FillWeight = 93.47199F;
            this.Column_POD_Heading.HeaderText = "Heading";
            this.Column_POD_Heading.MaxInputLength = 4;
            this.Column_POD_Heading.MinimumWidth = 35;
            this.Column_POD_Heading.Name = "Column_POD_Heading";
            this.Column_POD_Heading.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Heading.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                               NotSortable;
            this.Column_POD_Heading.ToolTipText = "The POD Heading (0 - 359, 9999 = Ignore)";
            //
            // Column_POD_Type
            //
            this.Column_POD_Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.
                                                Fill;
            this.Column_POD_Type.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.
                                                ComboBox;
            this.Column_POD_Type.DropDownWidth = 100;
            this.Column_POD_Type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column_POD_Type.HeaderText = "Type";
            this.Column_POD_Type.Items.AddRange(new object[] { "Fixed Camera",
                                                                "Traffic Light Camera",
                                                                "Road Danger", "Speed Limit" });
            this.Column_POD_Type.MinimumWidth = 130;
            this.Column_POD_Type.Name = "Column_POD_Type";
            this.Column_POD_Type.Resizable =
                System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Type.ToolTipText = "Defines the POD\'s type";
            //
            // Column_POD_Speed
            //
            this.Column_POD_Speed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.
                                                 Fill;
            this.Column_POD_Speed.FillWeight = 93.47199F;
            this.Column_POD_Speed.HeaderText = "Speed";
            this.Column_POD_Speed.MaxInputLength = 3;
            this.Column_POD_Speed.MinimumWidth = 50;
            this.Column_POD_Speed.Name = "Column_POD_Speed";
            this.Column_POD_Speed.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                             NotSortable;
            this.Column_POD_Speed.ToolTipText = "Defines the POD\'s speed (Alert if the car\'s speed is greater than this speed)";
            //
            // Column_POD_Area
            //
            this.Column_POD_Area.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.
                                                Fill;
            this.Column_POD_Area.HeaderText = "POD Area (meters)";
            this.Column_POD_Area.MaxInputLength = 5;
            this.Column_POD_Area.MinimumWidth = 80;
            this.Column_POD_Area.Name = "Column_POD_Area";
            this.Column_POD_Area.Resizable =
                System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Area.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                            NotSortable;
            this.Column_POD_Area.ToolTipText = "Define the POD area (meters)";
            //
            // Column_POD_Alert_Radios_1
            //
            this.Column_POD_Alert_Radios_1.AutoSizeMode = System.Windows.Forms.
                                                          DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Alert_Radios_1.HeaderText = "Far radius (seconds)";
            this.Column_POD_Alert_Radios_1.MaxInputLength = 3;
            this.Column_POD_Alert_Radios_1.MinimumWidth = 90;
            this.Column_POD_Alert_Radios_1.Name = "Column_POD_Alert_Radios_1";
            this.Column_POD_Alert_Radios_1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Alert_Radios_1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                      NotSortable;
            this.Column_POD_Alert_Radios_1.ToolTipText =
                "Defines the first alert radius for the POD (seconds)";
            //
            // Column_POD_Alert_Radios_2
            //
            this.Column_POD_Alert_Radios_2.AutoSizeMode = System.Windows.Forms.
                                                          DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Alert_Radios_2.HeaderText = "Near radius (seconds)";
            this.Column_POD_Alert_Radios_2.MaxInputLength = 3;
            this.Column_POD_Alert_Radios_2.MinimumWidth = 90;
            this.Column_POD_Alert_Radios_2.Name = "Column_POD_Alert_Radios_2";
            this.Column_POD_Alert_Radios_2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Alert_Radios_2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                      NotSortable;
            this.Column_POD_Alert_Radios_2.ToolTipText =
                "Defines the near alert radius for the POD (seconds)";
            //
            // Column_POD_Experition_Date_Year
            //
            this.Column_POD_Experition_Date_Year.AutoSizeMode = System.Windows.Forms.
                                                                DataGridViewAutoSizeColumnMode.Fill;
            this.Column_POD_Experition_Date_Year.HeaderText = "Expiration date";
            this.Column_POD_Experition_Date_Year.MaxInputLength = 20;
            this.Column_POD_Experition_Date_Year.MinimumWidth = 50;
            this.Column_POD_Experition_Date_Year.Name = "Column_POD_Experition_Date_Year";
            this.Column_POD_Experition_Date_Year.Resizable =
                System.Windows.Forms.DataGridViewTriState.False;
            this.Column_POD_Experition_Date_Year.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                            NotSortable;
            this.Column_POD_Experition_Date_Year.ToolTipText = "Defines the POD\'s expiration date";
            //
            // Column2
            //
            this.Column2.HeaderText = "Last_Update_Time";
            this.Column2.Name = "Column2";
            this.Column2.Visible = false;
            //
            // Column3
            //
            this.Column3.HeaderText = "Is_Updated";
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            //
            // PODs_Grid_Right_Click_Menu
            //
            this.PODs_Grid_Right_Click_Menu.BackColor = System.Drawing.Color.White;
            this.PODs_Grid_Right_Click_Menu.Items.AddRange(new System.Windows.Forms.
                                                           ToolStripItem[] {
                          this.Add_POD_To_List,
                          this.toolStripSeparator2,
                          this.Remove_POD_From_List,
                          this.Remove_POD_From_Device,
                          this.Remove_POD_From_List_And_Device,
                          this.toolStripSeparator3,
                          this.Send_POD_To_Device,
                          this.Load_POD_From_Device,
                          this.toolStripSeparator4,
                          this.Send_All_PODs_To_Device,
                          this.Load_All_PODs_From_Device,
                          this.toolStripSeparator5,
                          this.Delete_All_PODs_Local_Only,
                          this.Delete_All_PODs_In_Device,
                          this.Delete_All_PODs_In_Device_And_Application
                          });
            this.PODs_Grid_Right_Click_Menu.Name = "Params_Grid_Right_Click_Menu";
            this.PODs_Grid_Right_Click_Menu.Size = new System.Drawing.Size(306, 270);
            this.PODs_Grid_Right_Click_Menu.Opening += new System.ComponentModel.CancelEventHandler(this.
                                                                                                    On_PODs_Grid_Right_Click_Menu_Opening);
            //
            // Add_POD_To_List
            //
            this.Add_POD_To_List.Name = "Add_POD_To_List";
            this.Add_POD_To_List.Size = new System.Drawing.Size(305, 22);
            this.Add_POD_To_List.Text = "Add POD to list";
            this.Add_POD_To_List.Click += new System.EventHandler(this.On_PODs_Grid_Right_Click_Selected);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(302, 6);
            //
            // Remove_POD_From_List
            //
            this.Remove_POD_From_List.Name = "Remove_POD_From_List";
            this.Remove_POD_From_List.Size = new System.Drawing.Size(305, 22);
            this.Remove_POD_From_List.Text = "Remove POD from list";
            this.Remove_POD_From_List.Click += new System.EventHandler(this.On_PODs_Grid_Right_Click_Selected);
            //
            // Remove_POD_From_Device
            //
            this.Remove_POD_From_Device.Name = "Remove_POD_From_Device";
            this.Remove_POD_From_Device.Size = new System.Drawing.Size(305, 22);
            this.Remove_POD_From_Device.Text = "Remove POD from device";
            this.Remove_POD_From_Device.Click += new System.EventHandler(this.On_PODs_Grid_Right_Click_Selected);
            //
            // Remove_POD_From_List_And_Device
            //
            this.Remove_POD_From_List_And_Device.Name = "Remove_POD_From_List_And_Device";
            this.Remove_POD_From_List_And_Device.Size = new System.Drawing.Size(305, 22);
            this.Remove_POD_From_List_And_Device.Text = "Remove POD from both list and device";
            this.Remove_POD_From_List_And_Device.Click += new System.EventHandler(this.
                                                                                  On_PODs_Grid_Right_Click_Selected);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(302, 6);
            //
            // Send_POD_To_Device
            //
            this.Send_POD_To_Device.Name = "Send_POD_To_Device";
            this.Send_POD_To_Device.Size = new System.Drawing.Size(305, 22);
            this.Send_POD_To_Device.Text = "Send POD to device";
            this.Send_POD_To_Device.Click += new System.EventHandler(this.
                                                                     On_PODs_Grid_Right_Click_Selected);
            //
            // Load_POD_From_Device
            //
            this.Load_POD_From_Device.Name = "Load_POD_From_Device";
            this.Load_POD_From_Device.Size = new System.Drawing.Size(305, 22);
            this.Load_POD_From_Device.Text = "Load POD from device";
            this.Load_POD_From_Device.Click += new System.EventHandler(this.
                                                                       On_PODs_Grid_Right_Click_Selected);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(302, 6);
            //
            // Send_All_PODs_To_Device
            //
            this.Send_All_PODs_To_Device.Name = "Send_All_PODs_To_Device";
            this.Send_All_PODs_To_Device.Size = new System.Drawing.Size(305, 22);
            this.Send_All_PODs_To_Device.Text = "Send all PODs to device";
            this.Send_All_PODs_To_Device.Click += new System.EventHandler(this.
                                                                          On_PODs_Grid_Right_Click_Selected);
            //
            // Load_All_PODs_From_Device
            //
            this.Load_All_PODs_From_Device.Name = "Load_All_PODs_From_Device";
            this.Load_All_PODs_From_Device.Size = new System.Drawing.Size(305, 22);
            this.Load_All_PODs_From_Device.Text = "Load all PODs from device";
            this.Load_All_PODs_From_Device.Click += new System.EventHandler(this.
                                                                            On_PODs_Grid_Right_Click_Selected);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(302, 6);
            //
            // Delete_All_PODs_Local_Only
            //
            this.Delete_All_PODs_Local_Only.Name = "Delete_All_PODs_Local_Only";
            this.Delete_All_PODs_Local_Only.Size = new System.Drawing.Size(305, 22);
            this.Delete_All_PODs_Local_Only.Text = "Delete all PODs (in application only)";
            this.Delete_All_PODs_Local_Only.Click += new System.EventHandler(this.
                                                                             On_PODs_Grid_Right_Click_Selected);
            //
            // Delete_All_PODs_In_Device
            //
            this.Delete_All_PODs_In_Device.Name = "Delete_All_PODs_In_Device";
            this.Delete_All_PODs_In_Device.Size = new System.Drawing.Size(305, 22);
            this.Delete_All_PODs_In_Device.Text = "Delete all PODs from device";
            this.Delete_All_PODs_In_Device.Click += new System.EventHandler(this.
                                                                            On_PODs_Grid_Right_Click_Selected);
            //
            // Delete_All_PODs_In_Device_And_Application
            //
            this.Delete_All_PODs_In_Device_And_Application.Name =
                "Delete_All_PODs_In_Device_And_Application";
            this.Delete_All_PODs_In_Device_And_Application.Size = new System.Drawing.Size(305, 22);
            this.Delete_All_PODs_In_Device_And_Application.Text =
                "Delete all PODs from device and application";
            this.Delete_All_PODs_In_Device_And_Application.Click += new System.EventHandler(this.
                                                                                            On_PODs_Grid_Right_Click_Selected);
            //
            // Page5
            //
            this.Page5.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.Page5.Controls.Add(this.Set_Globals_Params_To_Defult);
            this.Page5.Controls.Add(this.Load_Global_Parameters);
            this.Page5.Controls.Add(this.Send_Global_Parameters);
            this.Page5.Controls.Add(this.groupBox13);
            this.Page5.Controls.Add(this.groupBox14);
            this.Page5.Controls.Add(this.groupBox5);
            this.Page5.Controls.Add(this.groupBox12);
            this.Page5.Controls.Add(this.groupBox3);
            this.Page5.Controls.Add(this.groupBox2);
            this.Page5.Controls.Add(this.groupBox1);
            this.Page5.Controls.Add(this.Driver_Notifications_GroupBox);
            this.Page5.Location = new System.Drawing.Point(4, 23);
            this.Page5.Name = "Page5";
            this.Page5.Padding = new System.Windows.Forms.Padding(3);
            this.Page5.Size = new System.Drawing.Size(1094, 706);
            this.Page5.TabIndex = 1;
            this.Page5.Text = "Global settings";
            //
            // Set_Globals_Params_To_Defult
            //
            this.Set_Globals_Params_To_Defult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.
                                                                                             Windows.
                                                                                             Forms.
                                                                                             AnchorStyles
                                                                                             .Top)));
            this.Set_Globals_Params_To_Defult.AutoSize = true;
            this.Set_Globals_Params_To_Defult.BackColor = System.Drawing.Color.Silver;
            this.Set_Globals_Params_To_Defult.Enabled = false;
            this.Set_Globals_Params_To_Defult.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Set_Globals_Params_To_Defult.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Set_Globals_Params_To_Defult.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Set_Globals_Params_To_Defult.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Set_Globals_Params_To_Defult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Set_Globals_Params_To_Defult.ForeColor = System.Drawing.Color.Black;
            this.Set_Globals_Params_To_Defult.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                                  "Set_Globals_Params_To_Defult.Image")));
            this.Set_Globals_Params_To_Defult.Location = new System.Drawing.Point(659, 11);
            this.Set_Globals_Params_To_Defult.Name = "Set_Globals_Params_To_Defult";
            this.Set_Globals_Params_To_Defult.Size = new System.Drawing.Size(181, 84);
            this.Set_Globals_Params_To_Defult.TabIndex = 76;
            this.Set_Globals_Params_To_Defult.TabStop = false;
            this.Set_Globals_Params_To_Defult.Text = "Set global settings to defaults";
            this.Set_Globals_Params_To_Defult.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Set_Globals_Params_To_Defult.UseCompatibleTextRendering = true;
            this.Set_Globals_Params_To_Defult.UseVisualStyleBackColor = false;
            this.Set_Globals_Params_To_Defult.Click += new System.EventHandler(this.
                                                                               Set_Globals_Params_To_Defult_Click);
            //
            // Load_Global_Parameters
            //
            this.Load_Global_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.
                                                                                       Forms.AnchorStyles
                                                                                       .Top)));
            this.Load_Global_Parameters.AutoSize = true;
            this.Load_Global_Parameters.BackColor = System.Drawing.Color.Silver;
            this.Load_Global_Parameters.Enabled = false;
            this.Load_Global_Parameters.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Load_Global_Parameters.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Load_Global_Parameters.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Load_Global_Parameters.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Load_Global_Parameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Load_Global_Parameters.ForeColor = System.Drawing.Color.Black;
            this.Load_Global_Parameters.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                             "Load_Global_Parameters.Image")));
            this.Load_Global_Parameters.Location = new System.Drawing.Point(472, 11);
            this.Load_Global_Parameters.Name = "Load_Global_Parameters";
            this.Load_Global_Parameters.Size = new System.Drawing.Size(181, 84);
            this.Load_Global_Parameters.TabIndex = 75;
            this.Load_Global_Parameters.TabStop = false;
            this.Load_Global_Parameters.Text = "Get global settings from device";
            this.Load_Global_Parameters.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Load_Global_Parameters.UseCompatibleTextRendering = true;
            this.Load_Global_Parameters.UseVisualStyleBackColor = false;
            this.Load_Global_Parameters.Click += new System.EventHandler(this.Load_Global_Parameters_Click);
            //
            // Send_Global_Parameters
            //
            this.Send_Global_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.
                                                                                       Forms.AnchorStyles
                                                                                       .Top)));
            this.Send_Global_Parameters.AutoSize = true;
            this.Send_Global_Parameters.BackColor = System.Drawing.Color.Silver;
            this.Send_Global_Parameters.Enabled = false;
            this.Send_Global_Parameters.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Send_Global_Parameters.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Send_Global_Parameters.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Send_Global_Parameters.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Send_Global_Parameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Send_Global_Parameters.ForeColor = System.Drawing.Color.Black;
            this.Send_Global_Parameters.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                             "Send_Global_Parameters.Image")));
            this.Send_Global_Parameters.Location = new System.Drawing.Point(285, 11);
            this.Send_Global_Parameters.Name = "Send_Global_Parameters";
            this.Send_Global_Parameters.Size = new System.Drawing.Size(181, 84);
            this.Send_Global_Parameters.TabIndex = 74;
            this.Send_Global_Parameters.TabStop = false;
            this.Send_Global_Parameters.Text = "Send global settings to device";
            this.Send_Global_Parameters.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Send_Global_Parameters.UseCompatibleTextRendering = true;
            this.Send_Global_Parameters.UseVisualStyleBackColor = false;
            this.Send_Global_Parameters.Click += new System.EventHandler(this.Send_Global_Parameters_Click);
            //
            // groupBox13
            //
            this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                             AnchorStyles.
                                                                             Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.
                                                                            AnchorStyles.Right)));
            this.groupBox13.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox13.Controls.Add(this.Read_Lusn_Button);
            this.groupBox13.Controls.Add(this.LUSN_Numeric);
            this.groupBox13.Controls.Add(this.label14);
            this.groupBox13.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox13.Location = new System.Drawing.Point(8, 545);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(645, 62);
            this.groupBox13.TabIndex = 71;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Last update serial number (LUSN)";
            //
            // Read_Lusn_Button
            //
            this.Read_Lusn_Button.AutoSize = true;
            this.Read_Lusn_Button.BackColor = System.Drawing.Color.Silver;
            this.Read_Lusn_Button.Enabled = false;
            this.Read_Lusn_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Read_Lusn_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.Read_Lusn_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Read_Lusn_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Read_Lusn_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Read_Lusn_Button.ForeColor = System.Drawing.Color.Black;
            this.Read_Lusn_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                       "Read_Lusn_Button.Image")));
            this.Read_Lusn_Button.Location = new System.Drawing.Point(280, 17);
            this.Read_Lusn_Button.Name = "Read_Lusn_Button";
            this.Read_Lusn_Button.Size = new System.Drawing.Size(101, 34);
            this.Read_Lusn_Button.TabIndex = 77;
            this.Read_Lusn_Button.TabStop = false;
            this.Read_Lusn_Button.Text = "Read LUSN";
            this.Read_Lusn_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.Read_Lusn_Button.UseCompatibleTextRendering = true;
            this.Read_Lusn_Button.UseVisualStyleBackColor = false;
            this.Read_Lusn_Button.Click += new System.EventHandler(this.Read_Lusn_Button_Click);
            //
            // LUSN_Numeric
            //
            this.LUSN_Numeric.Location = new System.Drawing.Point(130, 26);
            this.LUSN_Numeric.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0 });
            this.LUSN_Numeric.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0 });
            this.LUSN_Numeric.Name = "LUSN_Numeric";
            this.LUSN_Numeric.Size = new System.Drawing.Size(144, 20);
            this.LUSN_Numeric.TabIndex = 2;
            this.LUSN_Numeric.Value = new decimal(new int[] {
                1,
                0,
                0,
                0 });
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(25, 28);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 14);
            this.label14.TabIndex = 7;
            this.label14.Text = "LUSN";
            //
            // groupBox14
            //
            this.groupBox14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.
                                                                             AnchorStyles.
                                                                             Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                            | System.Windows.Forms.
                                                                            AnchorStyles.Left)
                                                                           | System.Windows.Forms.
                                                                           AnchorStyles.Right)));
            this.groupBox14.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox14.Controls.Add(this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox);
            this.groupBox14.Controls.Add(this.Send_Speed_Limit_Statistics_Event_CheckBox);
            this.groupBox14.Controls.Add(this.Send_POD_Type_Inside_Event_CheckBox);
            this.groupBox14.Controls.Add(this.Keyboard_In_Opposite_State_CheckBox);
            this.groupBox14.Controls.Add(this.Led_Intensity_Label);
            this.groupBox14.Controls.Add(this.label17);
            this.groupBox14.Controls.Add(this.label16);
            this.groupBox14.Controls.Add(this.Led_Intesity_Level_Numeric);
            this.groupBox14.Controls.Add(this.label15);
            this.groupBox14.Controls.Add(this.POD_Range_Angle_Numeric);
            this.groupBox14.Controls.Add(this.Alert_Volume_Label);
            this.groupBox14.Controls.Add(this.Alert_Volume_Numeric);
            this.groupBox14.Controls.Add(this.Send_Event_When_Car_Start_Moving_CheckBox);
            this.groupBox14.Controls.Add(this.System_Active_CheckBox);
            this.groupBox14.Controls.Add(this.label1);
            this.groupBox14.Controls.Add(this.Max_Message_Size_Numeric);
            this.groupBox14.Controls.Add(this.Send_Data_Binary_CheckBox);
            this.groupBox14.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox14.Location = new System.Drawing.Point(7, 100);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(646, 182);
            this.groupBox14.TabIndex = 73;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Global settings";
            //
            // Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox
            //
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.AutoSize = true;
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.ForeColor =
                System.Drawing.Color.White;
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Location =
                new System.Drawing.Point(278, 126);
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Name =
                "Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox";
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Size = new System.
                                                                                           Drawing.
                                                                                           Size(
                362, 18);
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.TabIndex = 89;
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.Text =
                "Send a \"speed limit exceeded\" statistics event at the end of exception";
            this.Send_Speed_Limit_Statistics_Event_At_The_End_Of_Exception_CheckBox.UseVisualStyleBackColor =
                true;
            //
            // Send_Speed_Limit_Statistics_Event_CheckBox
            //
            this.Send_Speed_Limit_Statistics_Event_CheckBox.AutoSize = true;
            this.Send_Speed_Limit_Statistics_Event_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Send_Speed_Limit_Statistics_Event_CheckBox.Location = new System.Drawing.Point(278,
                                                                                               104);
            this.Send_Speed_Limit_Statistics_Event_CheckBox.Name =
                "Send_Speed_Limit_Statistics_Event_CheckBox";
            this.Send_Speed_Limit_Statistics_Event_CheckBox.Size = new System.Drawing.Size(358, 18);
            this.Send_Speed_Limit_Statistics_Event_CheckBox.TabIndex = 88;
            this.Send_Speed_Limit_Statistics_Event_CheckBox.Text =
                "Send a \"speed limit exceeded\" statistics event while POD Is Changed";
            this.Send_Speed_Limit_Statistics_Event_CheckBox.UseVisualStyleBackColor = true;
            //
            // Send_POD_Type_Inside_Event_CheckBox
            //
            this.Send_POD_Type_Inside_Event_CheckBox.AutoSize = true;
            this.Send_POD_Type_Inside_Event_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Send_POD_Type_Inside_Event_CheckBox.Location = new System.Drawing.Point(278, 82);
            this.Send_POD_Type_Inside_Event_CheckBox.Name = "Send_POD_Type_Inside_Event_CheckBox";
            this.Send_POD_Type_Inside_Event_CheckBox.Size = new System.Drawing.Size(153, 18);
            this.Send_POD_Type_Inside_Event_CheckBox.TabIndex = 87;
            this.Send_POD_Type_Inside_Event_CheckBox.Text = "Send POD type with event";
            this.Send_POD_Type_Inside_Event_CheckBox.UseVisualStyleBackColor = true;
            //
            // Keyboard_In_Opposite_State_CheckBox
            //
            this.Keyboard_In_Opposite_State_CheckBox.AutoSize = true;
            this.Keyboard_In_Opposite_State_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Keyboard_In_Opposite_State_CheckBox.Location = new System.Drawing.Point(278, 148);
            this.Keyboard_In_Opposite_State_CheckBox.Name = "Keyboard_In_Opposite_State_CheckBox";
            this.Keyboard_In_Opposite_State_CheckBox.Size = new System.Drawing.Size(151, 18);
            this.Keyboard_In_Opposite_State_CheckBox.TabIndex = 86;
            this.Keyboard_In_Opposite_State_CheckBox.Text = "Keyboard is upside-down";
            this.Keyboard_In_Opposite_State_CheckBox.UseVisualStyleBackColor = true;
            //
            // Led_Intensity_Label
            //
            this.Led_Intensity_Label.AutoSize = true;
            this.Led_Intensity_Label.ForeColor = System.Drawing.Color.White;
            this.Led_Intensity_Label.Location = new System.Drawing.Point(22, 114);
            this.Led_Intensity_Label.Name = "Led_Intensity_Label";
            this.Led_Intensity_Label.Size = new System.Drawing.Size(100, 14);
            this.Led_Intensity_Label.TabIndex = 85;
            this.Led_Intensity_Label.Text = "LEDs intensity level";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(247, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(14, 13);
            this.label17.TabIndex = 83;
            this.label17.Text = "o";
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(137, 54);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 13);
            this.label16.TabIndex = 82;
            this.label16.Text = "+\\-";
            //
            // Led_Intesity_Level_Numeric
            //
            this.Led_Intesity_Level_Numeric.Location = new System.Drawing.Point(164, 112);
            this.Led_Intesity_Level_Numeric.Maximum = new decimal(new int[] {
                6,
                0,
                0,
                0 });
            this.Led_Intesity_Level_Numeric.Name = "Led_Intesity_Level_Numeric";
            this.Led_Intesity_Level_Numeric.Size = new System.Drawing.Size(83, 20);
            this.Led_Intesity_Level_Numeric.TabIndex = 84;
            this.Led_Intesity_Level_Numeric.Value = new decimal(new int[] {
                6,
                0,
                0,
                0 });
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(21, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(108, 14);
            this.label15.TabIndex = 81;
            this.label15.Text = "POD\'s heading range";
            //
            // POD_Range_Angle_Numeric
            //
            this.POD_Range_Angle_Numeric.Location = new System.Drawing.Point(164, 51);
            this.POD_Range_Angle_Numeric.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0 });
            this.POD_Range_Angle_Numeric.Name = "POD_Range_Angle_Numeric";
            this.POD_Range_Angle_Numeric.Size = new System.Drawing.Size(83, 20);
            this.POD_Range_Angle_Numeric.TabIndex = 80;
            this.POD_Range_Angle_Numeric.Value = new decimal(new int[] {
                45,
                0,
                0,
                0 });
            //
            // Alert_Volume_Label
            //
            this.Alert_Volume_Label.AutoSize = true;
            this.Alert_Volume_Label.ForeColor = System.Drawing.Color.White;
            this.Alert_Volume_Label.Location = new System.Drawing.Point(21, 83);
            this.Alert_Volume_Label.Name = "Alert_Volume_Label";
            this.Alert_Volume_Label.Size = new System.Drawing.Size(67, 14);
            this.Alert_Volume_Label.TabIndex = 79;
            this.Alert_Volume_Label.Text = "Alert volume";
            //
            // Alert_Volume_Numeric
            //
            this.Alert_Volume_Numeric.Location = new System.Drawing.Point(164, 81);
            this.Alert_Volume_Numeric.Maximum = new decimal(new int[] {
                6,
                0,
                0,
                0 });
            this.Alert_Volume_Numeric.Name = "Alert_Volume_Numeric";
            this.Alert_Volume_Numeric.Size = new System.Drawing.Size(83, 20);
            this.Alert_Volume_Numeric.TabIndex = 78;
            this.Alert_Volume_Numeric.Value = new decimal(new int[] {
                4,
                0,
                0,
                0 });
            //
            // Send_Event_When_Car_Start_Moving_CheckBox
            //
            this.Send_Event_When_Car_Start_Moving_CheckBox.AutoSize = true;
            this.Send_Event_When_Car_Start_Moving_CheckBox.Checked = true;
            this.Send_Event_When_Car_Start_Moving_CheckBox.CheckState = System.Windows.Forms.CheckState.
                                                                        Checked;
            this.Send_Event_When_Car_Start_Moving_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Send_Event_When_Car_Start_Moving_CheckBox.Location =
                new System.Drawing.Point(278, 60);
            this.Send_Event_When_Car_Start_Moving_CheckBox.Name =
                "Send_Event_When_Car_Start_Moving_CheckBox";
            this.Send_Event_When_Car_Start_Moving_CheckBox.Size = new System.Drawing.Size(217, 18);
            this.Send_Event_When_Car_Start_Moving_CheckBox.TabIndex = 77;
            this.Send_Event_When_Car_Start_Moving_CheckBox.Text =
                "Send event when the car starts moving";
            this.Send_Event_When_Car_Start_Moving_CheckBox.UseVisualStyleBackColor = true;
            //
            // System_Active_CheckBox
            //
            this.System_Active_CheckBox.AutoSize = true;
            this.System_Active_CheckBox.Checked = true;
            this.System_Active_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.System_Active_CheckBox.ForeColor = System.Drawing.Color.White;
            this.System_Active_CheckBox.Location = new System.Drawing.Point(278, 38);
            this.System_Active_CheckBox.Name = "System_Active_CheckBox";
            this.System_Active_CheckBox.Size = new System.Drawing.Size(105, 18);
            this.System_Active_CheckBox.TabIndex = 76;
            this.System_Active_CheckBox.Text = "System is active";
            this.System_Active_CheckBox.UseVisualStyleBackColor = true;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(21, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 14);
            this.label1.TabIndex = 75;
            this.label1.Text = "Max message size";
            //
            // Max_Message_Size_Numeric
            //
            this.Max_Message_Size_Numeric.Location = new System.Drawing.Point(164, 22);
            this.Max_Message_Size_Numeric.Maximum = new decimal(new int[] {
                1000,
                0,
                0,
                0 });
            this.Max_Message_Size_Numeric.Minimum = new decimal(new int[] {
                200,
                0,
                0,
                0 });
            this.Max_Message_Size_Numeric.Name = "Max_Message_Size_Numeric";
            this.Max_Message_Size_Numeric.Size = new System.Drawing.Size(83, 20);
            this.Max_Message_Size_Numeric.TabIndex = 74;
            this.Max_Message_Size_Numeric.Value = new decimal(new int[] {
                1000,
                0,
                0,
                0 });
            //
            // Send_Data_Binary_CheckBox
            //
            this.Send_Data_Binary_CheckBox.AutoSize = true;
            this.Send_Data_Binary_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Send_Data_Binary_CheckBox.Location = new System.Drawing.Point(278, 16);
            this.Send_Data_Binary_CheckBox.Name = "Send_Data_Binary_CheckBox";
            this.Send_Data_Binary_CheckBox.Size = new System.Drawing.Size(120, 18);
            this.Send_Data_Binary_CheckBox.TabIndex = 73;
            this.Send_Data_Binary_CheckBox.Text = "Use binary protocol";
            this.Send_Data_Binary_CheckBox.UseVisualStyleBackColor = true;
            //
            // groupBox5
            //
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                            AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                           | System.Windows.Forms.
                                                                           AnchorStyles.Right)));
            this.groupBox5.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox5.Controls.Add(this.Open_Version_File_Button);
            this.groupBox5.Controls.Add(this.Start_Burn_Button);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.Version_Id_Combo_Box);
            this.groupBox5.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox5.Location = new System.Drawing.Point(8, 614);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(645, 62);
            this.groupBox5.TabIndex = 70;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Version upgrade";
            //
            // Open_Version_File_Button
            //
            this.Open_Version_File_Button.AutoSize = true;
            this.Open_Version_File_Button.BackColor = System.Drawing.Color.Silver;
            this.Open_Version_File_Button.Enabled = false;
            this.Open_Version_File_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Open_Version_File_Button.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Open_Version_File_Button.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Open_Version_File_Button.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Open_Version_File_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Open_Version_File_Button.ForeColor = System.Drawing.Color.Black;
            this.Open_Version_File_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                               "Open_Version_File_Button.Image")));
            this.Open_Version_File_Button.Location = new System.Drawing.Point(98, 23);
            this.Open_Version_File_Button.Name = "Open_Version_File_Button";
            this.Open_Version_File_Button.Size = new System.Drawing.Size(29, 26);
            this.Open_Version_File_Button.TabIndex = 78;
            this.Open_Version_File_Button.TabStop = false;
            this.Open_Version_File_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.Open_Version_File_Button.UseCompatibleTextRendering = true;
            this.Open_Version_File_Button.UseVisualStyleBackColor = false;
            this.Open_Version_File_Button.Click += new System.EventHandler(this.
                                                                           Open_Version_File_Button_Click);
            //
            // Start_Burn_Button
            //
            this.Start_Burn_Button.AutoSize = true;
            this.Start_Burn_Button.BackColor = System.Drawing.Color.Silver;
            this.Start_Burn_Button.Enabled = false;
            this.Start_Burn_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Start_Burn_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.Start_Burn_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Start_Burn_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Start_Burn_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Start_Burn_Button.ForeColor = System.Drawing.Color.Black;
            this.Start_Burn_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                        "Start_Burn_Button.Image")));
            this.Start_Burn_Button.Location = new System.Drawing.Point(280, 18);
            this.Start_Burn_Button.Name = "Start_Burn_Button";
            this.Start_Burn_Button.Size = new System.Drawing.Size(100, 34);
            this.Start_Burn_Button.TabIndex = 78;
            this.Start_Burn_Button.TabStop = false;
            this.Start_Burn_Button.Text = "Program";
            this.Start_Burn_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.Start_Burn_Button.UseCompatibleTextRendering = true;
            this.Start_Burn_Button.UseVisualStyleBackColor = false;
            this.Start_Burn_Button.Click += new System.EventHandler(this.Start_Burn_Button_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(25, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Version";
            //
            // Version_Id_Combo_Box
            //
            this.Version_Id_Combo_Box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Version_Id_Combo_Box.FormattingEnabled = true;
            this.Version_Id_Combo_Box.Location = new System.Drawing.Point(130, 26);
            this.Version_Id_Combo_Box.Name = "Version_Id_Combo_Box";
            this.Version_Id_Combo_Box.Size = new System.Drawing.Size(144, 22);
            this.Version_Id_Combo_Box.TabIndex = 7;
            this.Version_Id_Combo_Box.TabStop = false;
            //
            // groupBox12
            //
            this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                             AnchorStyles.
                                                                             Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.
                                                                            AnchorStyles.Right)));
            this.groupBox12.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox12.Controls.Add(this.label12);
            this.groupBox12.Controls.Add(this.Speed_Exceeding_Percent_Numeric);
            this.groupBox12.Controls.Add(this.Send_Event_When_Car_Exceeded_Speed_CheckBox);
            this.groupBox12.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox12.Location = new System.Drawing.Point(7, 483);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(646, 56);
            this.groupBox12.TabIndex = 45;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Event when the car\'s speed exceeds the allowed speed(Inside POD\'s Area)";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 12F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(515, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(24, 20);
            this.label12.TabIndex = 44;
            this.label12.Text = "%";
            //
            // Speed_Exceeding_Percent_Numeric
            //
            this.Speed_Exceeding_Percent_Numeric.Location = new System.Drawing.Point(442, 23);
            this.Speed_Exceeding_Percent_Numeric.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0 });
            this.Speed_Exceeding_Percent_Numeric.Name = "Speed_Exceeding_Percent_Numeric";
            this.Speed_Exceeding_Percent_Numeric.Size = new System.Drawing.Size(70, 20);
            this.Speed_Exceeding_Percent_Numeric.TabIndex = 43;
            this.Speed_Exceeding_Percent_Numeric.Value = new decimal(new int[] {
                20,
                0,
                0,
                0 });
            //
            // Send_Event_When_Car_Exceeded_Speed_CheckBox
            //
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.AutoSize = true;
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Checked = true;
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.CheckState = System.Windows.Forms.
                                                                          CheckState.Checked;
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.ForeColor = System.Drawing.Color.White;
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Location = new System.Drawing.Point(29,
                                                                                                24);
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Name =
                "Send_Event_When_Car_Exceeded_Speed_CheckBox";
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Size = new System.Drawing.Size(208, 18);
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.TabIndex = 38;
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.Text =
                "Send event when the speed exceeds";
            this.Send_Event_When_Car_Exceeded_Speed_CheckBox.UseVisualStyleBackColor = true;
            //
            // groupBox3
            //
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                            AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                           | System.Windows.Forms.
                                                                           AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.Stays_In_POD_Area_Debounce_Time_Numeric);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox);
            this.groupBox3.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox3.Location = new System.Drawing.Point(7, 419);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(646, 56);
            this.groupBox3.TabIndex = 44;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Event when the car exits the POD\'s area";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(515, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 14);
            this.label10.TabIndex = 44;
            this.label10.Text = "Seconds";
            //
            // Stays_In_POD_Area_Debounce_Time_Numeric
            //
            this.Stays_In_POD_Area_Debounce_Time_Numeric.Location = new System.Drawing.Point(442, 23);
            this.Stays_In_POD_Area_Debounce_Time_Numeric.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0 });
            this.Stays_In_POD_Area_Debounce_Time_Numeric.Name = "Stays_In_POD_Area_Debounce_Time_Numeric";
            this.Stays_In_POD_Area_Debounce_Time_Numeric.Size = new System.Drawing.Size(70, 20);
            this.Stays_In_POD_Area_Debounce_Time_Numeric.TabIndex = 43;
            this.Stays_In_POD_Area_Debounce_Time_Numeric.Value = new decimal(new int[] {
                300,
                0,
                0,
                0 });
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(357, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 14);
            this.label11.TabIndex = 42;
            this.label11.Text = "Debounce time";
            //
            // Send_Event_When_Car_Stays_In_POD_Area_CheckBox
            //
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.AutoSize = true;
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Checked = true;
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.CheckState = System.Windows.Forms.
                                                                             CheckState.Checked;
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.ForeColor = System.Drawing.Color.
                                                                            White;
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Location = new System.Drawing.Point(29,
                                                                                                   24);
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Name =
                "Send_Event_When_Car_Stays_In_POD_Area_CheckBox";
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Size = new System.Drawing.Size(239,
                                                                                              18);
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.TabIndex = 38;
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.Text =
                "Send event when the car stays in POD area";
            this.Send_Event_When_Car_Stays_In_POD_Area_CheckBox.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                            AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                           | System.Windows.Forms.
                                                                           AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.Exit_From_POD_Area_Debounce_Time_Numeric);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox);
            this.groupBox2.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox2.Location = new System.Drawing.Point(7, 355);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(646, 56);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Event when the car exits POD area";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(515, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 14);
            this.label8.TabIndex = 44;
            this.label8.Text = "Seconds";
            //
            // Exit_From_POD_Area_Debounce_Time_Numeric
            //
            this.Exit_From_POD_Area_Debounce_Time_Numeric.Location = new System.Drawing.Point(442, 23);
            this.Exit_From_POD_Area_Debounce_Time_Numeric.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0 });
            this.Exit_From_POD_Area_Debounce_Time_Numeric.Name =
                "Exit_From_POD_Area_Debounce_Time_Numeric";
            this.Exit_From_POD_Area_Debounce_Time_Numeric.Size = new System.Drawing.Size(70, 20);
            this.Exit_From_POD_Area_Debounce_Time_Numeric.TabIndex = 43;
            this.Exit_From_POD_Area_Debounce_Time_Numeric.Value = new decimal(new int[] {
                2,
                0,
                0,
                0 });
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(357, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 14);
            this.label9.TabIndex = 42;
            this.label9.Text = "Debounce time";
            //
            // Send_Event_When_Car_Exit_From_POD_Area_CheckBox
            //
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.AutoSize = true;
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Checked = true;
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.CheckState = System.Windows.Forms.
                                                                              CheckState.Checked;
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.ForeColor = System.Drawing.Color.
                                                                             White;
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Location = new System.Drawing.Point
                (29, 24);
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Name =
                "Send_Event_When_Car_Exit_From_POD_Area_CheckBox";
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Size = new System.Drawing.Size(233, 18);
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.TabIndex = 38;
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.Text =
                "Send event when the car leaves POD area";
            this.Send_Event_When_Car_Exit_From_POD_Area_CheckBox.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.
                                                                            AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                           | System.Windows.Forms.
                                                                           AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.Enter_Into_POD_Area_Debounce_Time_Numeric);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox);
            this.groupBox1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox1.Location = new System.Drawing.Point(7, 292);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(646, 56);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Event when car enters POD area";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(515, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 14);
            this.label6.TabIndex = 44;
            this.label6.Text = "Seconds";
            //
            // Enter_Into_POD_Area_Debounce_Time_Numeric
            //
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.Location = new System.Drawing.Point(442, 23);
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0 });
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.Name =
                "Enter_Into_POD_Area_Debounce_Time_Numeric";
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.Size = new System.Drawing.Size(70, 20);
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.TabIndex = 43;
            this.Enter_Into_POD_Area_Debounce_Time_Numeric.Value = new decimal(new int[] {
                2,
                0,
                0,
                0 });
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(357, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 14);
            this.label7.TabIndex = 42;
            this.label7.Text = "Debounce time";
            //
            // Send_Event_When_Car_Enter_Into_POD_Area_CheckBox
            //
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.AutoSize = true;
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Checked = true;
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.CheckState = System.Windows.Forms.
                                                                              CheckState.Checked;
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.ForeColor = System.Drawing.Color.
                                                                             White;
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Location = new System.Drawing.Point
                (29, 24);
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Name =
                "Send_Event_When_Car_Enter_Into_POD_Area_CheckBox";
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Size = new System.Drawing.Size(214, 18);
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.TabIndex = 35;
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.Text =
                "Send event when car enters POD area";
            this.Send_Event_When_Car_Enter_Into_POD_Area_CheckBox.UseVisualStyleBackColor = true;
            //
            // Driver_Notifications_GroupBox
            //
            this.Driver_Notifications_GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.
                                                                                                Windows.
                                                                                                Forms.
                                                                                                AnchorStyles
                                                                                                .
                                                                                                Top
                                                                                                |
                                                                                                System.
                                                                                                Windows.
                                                                                                Forms.
                                                                                                AnchorStyles
                                                                                                .
                                                                                                Bottom)
                                                                                               |
                                                                                               System.
                                                                                               Windows.
                                                                                               Forms.
                                                                                               AnchorStyles
                                                                                               .
                                                                                               Right)))
            ;
            this.Driver_Notifications_GroupBox.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Report_New_Pod_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Volume_Changed_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Turn_Off_The_System_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Turn_On_The_System_CheckBox);
            this.Driver_Notifications_GroupBox.Controls.Add(this.DN_When_Turn_On_Ignition_CheckBox);
            this.Driver_Notifications_GroupBox.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.Driver_Notifications_GroupBox.Location = new System.Drawing.Point(659, 100);
            this.Driver_Notifications_GroupBox.Name =
                "Driver_Notifications_GroupBox";
            this.Driver_Notifications_GroupBox.Size = new System.Drawing.Size(417, 576);
            this.Driver_Notifications_GroupBox.TabIndex = 38;
            this.Driver_Notifications_GroupBox.TabStop = false;
            this.Driver_Notifications_GroupBox.Text = "Driver notifications";
            //
            // DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox
            //
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.AutoSize = true;
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Checked = true;
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.CheckState = System.Windows.
                                                                                   Forms.
                                                                                   CheckState.Checked;
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.ForeColor =
                System.Drawing.Color.White;
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Location =
                new System.Drawing.Point(21, 191);
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Name =
                "DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox";
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Size =
                new System.Drawing.Size(217, 18);
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.TabIndex = 6;
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.Text =
                "Entering POD area in exceessive speed";
            this.DN_When_Become_Close_To_POD_Dangerous_Speed_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Become_Close_To_POD_Normal_Speed_CheckBox
            //
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.AutoSize = true;
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Checked = true;
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.CheckState = System.Windows.Forms.
                                                                                CheckState.Checked;
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.ForeColor =
                System.Drawing.Color.White;
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Location =
                new System.Drawing.Point(21, 164);
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Name =
                "DN_When_Become_Close_To_POD_Normal_Speed_CheckBox";
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Size =
                new System.Drawing.Size(193, 18);
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.TabIndex = 5;
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.Text =
                "Entering POD area in normal speed";
            this.DN_When_Become_Close_To_POD_Normal_Speed_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Report_New_Pod_CheckBox
            //
            this.DN_When_Report_New_Pod_CheckBox.AutoSize = true;
            this.DN_When_Report_New_Pod_CheckBox.Checked = true;
            this.DN_When_Report_New_Pod_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DN_When_Report_New_Pod_CheckBox.ForeColor = System.Drawing.Color.White;
            this.DN_When_Report_New_Pod_CheckBox.Location = new System.Drawing.Point(21, 139);
            this.DN_When_Report_New_Pod_CheckBox.Name = "DN_When_Report_New_Pod_CheckBox";
            this.DN_When_Report_New_Pod_CheckBox.Size = new System.Drawing.Size(125, 18);
            this.DN_When_Report_New_Pod_CheckBox.TabIndex = 4;
            this.DN_When_Report_New_Pod_CheckBox.Text = "Report On New POD";
            this.DN_When_Report_New_Pod_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Volume_Changed_CheckBox
            //
            this.DN_When_Volume_Changed_CheckBox.AutoSize = true;
            this.DN_When_Volume_Changed_CheckBox.Checked = true;
            this.DN_When_Volume_Changed_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DN_When_Volume_Changed_CheckBox.ForeColor = System.Drawing.Color.White;
            this.DN_When_Volume_Changed_CheckBox.Location = new System.Drawing.Point(21, 112);
            this.DN_When_Volume_Changed_CheckBox.Name = "DN_When_Volume_Changed_CheckBox";
            this.DN_When_Volume_Changed_CheckBox.Size = new System.Drawing.Size(101, 18);
            this.DN_When_Volume_Changed_CheckBox.TabIndex = 3;
            this.DN_When_Volume_Changed_CheckBox.Text = "Volume Change";
            this.DN_When_Volume_Changed_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Turn_Off_The_System_CheckBox
            //
            this.DN_When_Turn_Off_The_System_CheckBox.AutoSize = true;
            this.DN_When_Turn_Off_The_System_CheckBox.Checked = true;
            this.DN_When_Turn_Off_The_System_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DN_When_Turn_Off_The_System_CheckBox.ForeColor = System.Drawing.Color.White;
            this.DN_When_Turn_Off_The_System_CheckBox.Location =
                new System.Drawing.Point(21, 85);
            this.DN_When_Turn_Off_The_System_CheckBox.Name =
                "DN_When_Turn_Off_The_System_CheckBox";
            this.DN_When_Turn_Off_The_System_CheckBox.Size = new System.Drawing.Size(158, 18);
            this.DN_When_Turn_Off_The_System_CheckBox.TabIndex = 2;
            this.DN_When_Turn_Off_The_System_CheckBox.Text = "When Turn Off The System";
            this.DN_When_Turn_Off_The_System_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Turn_On_The_System_CheckBox
            //
            this.DN_When_Turn_On_The_System_CheckBox.AutoSize = true;
            this.DN_When_Turn_On_The_System_CheckBox.Checked = true;
            this.DN_When_Turn_On_The_System_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DN_When_Turn_On_The_System_CheckBox.ForeColor = System.Drawing.Color.White;
            this.DN_When_Turn_On_The_System_CheckBox.Location =
                new System.Drawing.Point(21, 58);
            this.DN_When_Turn_On_The_System_CheckBox.Name =
                "DN_When_Turn_On_The_System_CheckBox";
            this.DN_When_Turn_On_The_System_CheckBox.Size = new System.Drawing.Size(156, 18);
            this.DN_When_Turn_On_The_System_CheckBox.TabIndex = 1;
            this.DN_When_Turn_On_The_System_CheckBox.Text = "When Turn On The System";
            this.DN_When_Turn_On_The_System_CheckBox.UseVisualStyleBackColor = true;
            //
            // DN_When_Turn_On_Ignition_CheckBox
            //
            this.DN_When_Turn_On_Ignition_CheckBox.AutoSize = true;
            this.DN_When_Turn_On_Ignition_CheckBox.Checked = true;
            this.DN_When_Turn_On_Ignition_CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DN_When_Turn_On_Ignition_CheckBox.ForeColor = System.Drawing.Color.White;
            this.DN_When_Turn_On_Ignition_CheckBox.Location =
                new System.Drawing.Point(21, 31);
            this.DN_When_Turn_On_Ignition_CheckBox.Name =
                "DN_When_Turn_On_Ignition_CheckBox";
            this.DN_When_Turn_On_Ignition_CheckBox.Size = new System.Drawing.Size(132, 18);
            this.DN_When_Turn_On_Ignition_CheckBox.TabIndex = 0;
            this.DN_When_Turn_On_Ignition_CheckBox.Text = "When Turn On Ignition";
            this.DN_When_Turn_On_Ignition_CheckBox.UseVisualStyleBackColor = true;
            //
            // tabPage1
            //
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.tabPage1.Controls.Add(this.Clear_PODs_Events_History_Button);
            this.tabPage1.Controls.Add(this.Save_PODs_Events_History_Button);
            this.tabPage1.Controls.Add(this.Total_PODs_Event_Count_Label);
            this.tabPage1.Controls.Add(this.PODs_Events_Grid);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1094, 692);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "View Events";
            //
            // Clear_PODs_Events_History_Button
            //
            this.Clear_PODs_Events_History_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.
                                                                                                  Windows.
                                                                                                  Forms
                                                                                                  .
                                                                                                  AnchorStyles
                                                                                                  .
                                                                                                  Top)));
            this.Clear_PODs_Events_History_Button.AutoSize = true;
            this.Clear_PODs_Events_History_Button.BackColor = System.Drawing.Color.Silver;
            this.Clear_PODs_Events_History_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Clear_PODs_Events_History_Button.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Clear_PODs_Events_History_Button.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Clear_PODs_Events_History_Button.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Clear_PODs_Events_History_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Clear_PODs_Events_History_Button.ForeColor = System.Drawing.Color.Black;
            this.Clear_PODs_Events_History_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                                      "Clear_PODs_Events_History_Button.Image")));
            this.Clear_PODs_Events_History_Button.Location = new System.Drawing.Point(569, 5);
            this.Clear_PODs_Events_History_Button.Name = "Clear_PODs_Events_History_Button";
            this.Clear_PODs_Events_History_Button.Size = new System.Drawing.Size(171, 84);
            this.Clear_PODs_Events_History_Button.TabIndex = 322;
            this.Clear_PODs_Events_History_Button.TabStop = false;
            this.Clear_PODs_Events_History_Button.Text = "Clear Events History";
            this.Clear_PODs_Events_History_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Clear_PODs_Events_History_Button.UseCompatibleTextRendering = true;
            this.Clear_PODs_Events_History_Button.UseVisualStyleBackColor = false;
            this.Clear_PODs_Events_History_Button.Click += new System.EventHandler(this.
                                                                                   Clear_PODs_Events_History_Button_Click);
            //
            // Save_PODs_Events_History_Button
            //
            this.Save_PODs_Events_History_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.
                                                                                                 Windows.
                                                                                                 Forms
                                                                                                 .
                                                                                                 AnchorStyles
                                                                                                 .
                                                                                                 Top)));
            this.Save_PODs_Events_History_Button.AutoSize = true;
            this.Save_PODs_Events_History_Button.BackColor = System.Drawing.Color.Silver;
            this.Save_PODs_Events_History_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Save_PODs_Events_History_Button.FlatAppearance.CheckedBackColor =
                System.Drawing.Color.Silver;
            this.Save_PODs_Events_History_Button.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Lime;
            this.Save_PODs_Events_History_Button.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Lime;
            this.Save_PODs_Events_History_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Save_PODs_Events_History_Button.ForeColor = System.Drawing.Color.Black;
            this.Save_PODs_Events_History_Button.Image = ((System.Drawing.Image)(resources.GetObject(
                                                                                      "Save_PODs_Events_History_Button.Image")));
            this.Save_PODs_Events_History_Button.Location = new System.Drawing.Point(392, 5);
            this.Save_PODs_Events_History_Button.Name = "Save_PODs_Events_History_Button";
            this.Save_PODs_Events_History_Button.Size = new System.Drawing.Size(171, 84);
            this.Save_PODs_Events_History_Button.TabIndex = 321;
            this.Save_PODs_Events_History_Button.TabStop = false;
            this.Save_PODs_Events_History_Button.Text = "Save Events History";
            this.Save_PODs_Events_History_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Save_PODs_Events_History_Button.UseCompatibleTextRendering = true;
            this.Save_PODs_Events_History_Button.UseVisualStyleBackColor = false;
            this.Save_PODs_Events_History_Button.Click += new System.EventHandler(this.
                                                                                  Save_PODs_Events_History_Button_Click);
            //
            // Total_PODs_Event_Count_Label
            //
            this.Total_PODs_Event_Count_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.
                                                                                             Windows.
                                                                                             Forms.
                                                                                             AnchorStyles
                                                                                             .
                                                                                             Top)));
            this.Total_PODs_Event_Count_Label.AutoSize = true;
            this.Total_PODs_Event_Count_Label.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            this.Total_PODs_Event_Count_Label.ForeColor = System.Drawing.Color.Lime;
            this.Total_PODs_Event_Count_Label.Location = new System.Drawing.Point(746, 72);
            this.Total_PODs_Event_Count_Label.Name = "Total_PODs_Event_Count_Label";
            this.Total_PODs_Event_Count_Label.Size = new System.Drawing.Size(16, 16);
            this.Total_PODs_Event_Count_Label.TabIndex = 320;
            this.Total_PODs_Event_Count_Label.Text = "0";
            //
            // PODs_Events_Grid
            //
            this.PODs_Events_Grid.AllowUserToAddRows = false;
            this.PODs_Events_Grid.AllowUserToDeleteRows = false;
            this.PODs_Events_Grid.AllowUserToResizeColumns = false;
            this.PODs_Events_Grid.AllowUserToResizeRows = false;
            this.PODs_Events_Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.
                                                                                    Forms.AnchorStyles
                                                                                    .Top
                                                                                    | System.Windows.
                                                                                    Forms.
                                                                                    AnchorStyles.
                                                                                    Bottom) | System.Windows.
                                                                                   Forms.AnchorStyles
                                                                                   .Left)
                                                                                  | System.Windows.
                                                                                  Forms.AnchorStyles
                                                                                  .Right)));
            this.PODs_Events_Grid.BackgroundColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.PODs_Events_Grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.
                                                      EnableAlwaysIncludeHeaderText;
            this.PODs_Events_Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.
                                                                DataGridViewColumnHeadersHeightSizeMode.
                                                                AutoSize;
            this.PODs_Events_Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                          this.dataGridViewTextBoxColumn4, this.dataGridViewTextBoxColumn6,
                          this.         dataGridViewTextBoxColumn10, this.Column7 });
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.
                                               MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                  System.Drawing.FontStyle.Bold,
                                                                  System.Drawing.GraphicsUnit.Point,
                                                                  ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PODs_Events_Grid.DefaultCellStyle = dataGridViewCellStyle4;
            this.PODs_Events_Grid.GridColor = System.Drawing.Color.Black;
            this.PODs_Events_Grid.Location = new System.Drawing.Point(6, 95);
            this.PODs_Events_Grid.MultiSelect = false;
            this.PODs_Events_Grid.Name = "PODs_Events_Grid";
            this.PODs_Events_Grid.ReadOnly = true;
            this.PODs_Events_Grid.RowHeadersVisible = false;
            this.PODs_Events_Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PODs_Events_Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.
                                                  FullRowSelect;
            this.PODs_Events_Grid.Size = new System.Drawing.Size(1088, 604);
            this.PODs_Events_Grid.TabIndex = 317;
            //
            // dataGridViewTextBoxColumn4
            //
            this.dataGridViewTextBoxColumn4.HeaderText = "POD ID";
            this.dataGridViewTextBoxColumn4.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn4.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.
                                                        False;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                       NotSortable;
            this.dataGridViewTextBoxColumn4.ToolTipText =
                "The POD\'s  Id That Create The Event";
            this.dataGridViewTextBoxColumn4.Width = 60;
            //
            // dataGridViewTextBoxColumn6
            //
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.
                                                           DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.HeaderText = "Event Type";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.
                                                        False;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                       NotSortable;
            this.dataGridViewTextBoxColumn6.ToolTipText = "The Event Type Description";
            //
            // dataGridViewTextBoxColumn10
            //
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.
                                                            DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn10.HeaderText = "Update Time";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 85;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.
                                                         False;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.
                                                        NotSortable;
            this.dataGridViewTextBoxColumn10.ToolTipText = "The Event Update Time";
            //
            // Column7
            //
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.HeaderText = "Event Details";
            this.Column7.MinimumWidth = 85;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.ToolTipText = "The Event\'s Details";
            //
            // Led_TX
            //
            this.Led_TX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.
                                                                       Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Led_TX.BackColor = System.Drawing.Color.Gray;
            this.Led_TX.Location = new System.Drawing.Point(1256, 4);
            this.Led_TX.Name = "Led_TX";
            this.Led_TX.Size = new System.Drawing.Size(23, 17);
            this.Led_TX.TabIndex = 33;
            //
            // Led_RX
            //
            this.Led_RX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.
                                                                       Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Led_RX.BackColor = System.Drawing.Color.Gray;
            this.Led_RX.Location = new System.Drawing.Point(1229, 4);
            this.Led_RX.Name = "Led_RX";
            this.Led_RX.Size = new System.Drawing.Size(23, 17);
            this.Led_RX.TabIndex = 32;
            //
            // Open_File_Dlg
            //
            this.Open_File_Dlg.FileName = "openFileDialog1";
            //
            // Communication_Timer
            //
            this.Communication_Timer.Interval = 1;
            this.Communication_Timer.Tick += new System.EventHandler(this.On_Communication_Timer_Tick);
            //
            // Image_List
            //
            this.Image_List.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.
                                                                                    GetObject(
                                                                                        "Image_List.ImageStream")));
            this.Image_List.TransparentColor = System.Drawing.Color.Transparent;
            this.Image_List.Images.SetKeyName(0, "Loading.png");
            this.Image_List.Images.SetKeyName(1, "Exit.png");
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
                );
            this.ClientSize = new System.Drawing.Size(1284, 781);
            this.Controls.Add(this.Led_TX);
            this.Controls.Add(this.Led_RX);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1300, 820);
            this.Name = "Form1";
            this.Text = "IFlash Monitor";
            this.Load += new System.EventHandler(this.On_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.Page1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PODS_Grid)).EndInit();
            this.PODs_Grid_Right_Click_Menu.ResumeLayout(false);
            this.Page5.ResumeLayout(false);
            this.Page5.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LUSN_Numeric)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Led_Intesity_Level_Numeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.POD_Range_Angle_Numeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alert_Volume_Numeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Max_Message_Size_Numeric)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Speed_Exceeding_Percent_Numeric)).
            EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Stays_In_POD_Area_Debounce_Time_Numeric)).
            EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Exit_From_POD_Area_Debounce_Time_Numeric)).
            EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Enter_Into_POD_Area_Debounce_Time_Numeric)).
            EndInit();
            this.Driver_Notifications_GroupBox.ResumeLayout(false);
            this.Driver_Notifications_GroupBox.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PODs_Events_Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
