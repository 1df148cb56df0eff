/*
 * Drives the main monitor window's features that need no connected device through Form1's own
 * handlers: startup, settings save and load, CSV import and export, server command files, the POD
 * grid with its map markers, search, and the grid context menu. xUnit builds a new instance of
 * this class for each test, and each test opens its own Form1 before checking the grid, labels,
 * messages and files that are left behind. The constructor creates a temporary directory for that
 * instance, and Dispose removes it together with the form. Marker counts are read from a static
 * overlay on LorveVel, so they are not tied to one Form1 instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using Microsoft.Win32;
using Xunit;

namespace IFlash_Monitor.Tests
{
    /// <summary>
    /// The jobs of the main window that need no unit, each through Form1's own handlers.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Stays null until Open runs, so Dispose only disposes a form that was actually created.
        /// </summary>
        Form1 Form;
        /// <summary>
        /// The GUID in "N" format adds 32 hex digits with no hyphens, which gives each test
        /// instance its own folder for the files it writes.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "iflash_tests_" + Guid.NewGuid().ToString("N"));

        public Form1Tests()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            // The true argument deletes the files the tests wrote inside the folder; without it
            // Delete throws on a non-empty directory.
            Directory.Delete(Dir, true);
        }

        DataGridView Grid { get { return Form.PODS_Grid; } }

        /// <summary>
        /// The overlay is static on LorveVel, so this count reflects the shared overlay rather than
        /// a member of the current form.
        /// </summary>
        static int Markers { get { return LorveVel.LorveVel.PODs_Locations_OverLay.Markers.Count; } }

        void Open()
        {
            Form = Ui.Open_Form();
        }

        [Fact]
        public void Start_Shows_Title_And_Ports_And_Writes_Registry_Defaults()
        {
            Open();

            Assert.Equal("IFlash Monitor Version: 2.04", Form.Text);
            // The port combo box must list every name from GetPortNames, passed through
            // Get_Fixed_Port_Name and kept in the same order.
            Assert.Equal(SerialPort.GetPortNames().Select(Global_Functions.Get_Fixed_Port_Name),
                         Ui.Get<ComboBox>(Form, "ComComboBox").Items.Cast<string>());
            // The null default makes a missing registry value fail the comparison with 0 instead
            // of matching it.
            Assert.Equal(0, Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\VELRADOR\IFlash Monitor", "CommType", null));
        }

        [Fact]
        public void Saved_Settings_Open_With_The_Same_PODs_And_Parameters()
        {
            Open();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "-33.250000");
            NumericUpDown Max_Message_Size = Ui.Get<NumericUpDown>(Form, "Max_Message_Size_Numeric");

            // The same save and reload round trip runs once for each file format.
            foreach (string Ext in new[] { ".DB", ".IP4" })
            {
                // The value is set to 800 before saving and to 1000 before reloading, so reading
                // back 800 proves it came from the file.
                Max_Message_Size.Value = 800;
                Ui.File = Path.Combine(Dir, "settings" + Ext);
                Ui.Call(Form, "Save_As_Button_Click", null, null);
                Assert.Equal("Finished saving settings.", Ui.Last_Message);

                // Emptying the grid first proves that the two rows seen after loading were read
                // from the file.
                Grid.Rows.Clear();
                Max_Message_Size.Value = 1000;
                Ui.Call(Form, "Open_Settings_Button_Click", null, null);

                Assert.Equal("Finished loading settings.", Ui.Last_Message);
                Assert.Equal(800, Max_Message_Size.Value);
                Assert.Equal(2, Grid.RowCount);
                // Column 2 keeps the latitude as a six-decimal string, and the negative value
                // checks that the sign survives the round trip.
                Assert.Equal("-33.250000", Grid.Rows[1].Cells[2].Value);
                // The name is only checked for the .DB format; the .IP4 round trip is held to the
                // row count, latitude and message size.
                if (Ext == ".DB")
                    Assert.Equal("Beta", Grid.Rows[1].Cells[1].Value);
            }

            Ui.File = Path.Combine(Dir, "broken.DB");
            File.WriteAllText(Ui.File, "not a database");
            // A file that is not a database still produces a completion message, but the one that
            // reports errors.
            Ui.Call(Form, "Open_Settings_Button_Click", null, null);
            Assert.Equal("The settings were loaded from the file with errors.", Ui.Last_Message);
        }

        [Fact]
        public void Cameras_Csv_Import_Adds_PODs_And_Rejects_A_File_Without_Coordinates()
        {
            Open();
            Ui.File = Path.Combine(Dir, "cameras.csv");
            // A header plus two camera lines, where Description supplies the POD name shown in
            // column 1.
            File.WriteAllLines(Ui.File, new[] { "Id,Lat,Long,Type,Speed,Radius,Description",
                                                "7,32.5,34.9,1,80,100,Gate",
                                                "8,32.6,34.8,0,90,100,Bridge" });
            Ui.Call(Form, "Open_Cameras_File", null, null);

            Assert.Equal(2, Grid.RowCount);
            Assert.Equal("Gate", Grid.Rows[0].Cells[1].Value);
            Assert.Equal("9999", Convert.ToString(Grid.Rows[1].Cells[4].Value));
            // One marker is expected on the map for each imported line.
            Assert.True(Ui.Wait_For(() => Markers == 2));

            // The same file is written again, so the import must have closed it.
            File.WriteAllLines(Ui.File, new[] { "ID,NAME", "1,Nowhere" });
            // With no latitude or longitude columns the import is refused, and the grid that held
            // two rows ends empty.
            Ui.Call(Form, "Open_Cameras_File", null, null);
            Assert.Equal("The settings cannot be loaded due to a file error.", Ui.Last_Message);
            Assert.Equal(0, Grid.RowCount);
        }

        [Fact]
        public void Export_Writes_The_PODs_To_Csv()
        {
            Open();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.File = Path.Combine(Dir, "export.csv");
            Ui.Call(Form, "Export_To_CSV_MenuItem_Click", null, null);

            string[] Lines = File.ReadAllLines(Ui.File);
            // The export header has ten columns, from ID through DESCRIPTION.
            Assert.Equal("ID,LATITUDE,LONGITUDE,TYPE,SPEED,HEADING,AREA,FAR RADIUS,NEAR RADIUS,DESCRIPTION", Lines[0]);
            // A POD added with only a name and latitude exports id 1, the latitude with six
            // decimals and a longitude of 0.000000.
            Assert.StartsWith("1,32.100000,0.000000,", Lines[1]);
            // The line ends with the name followed by a trailing comma.
            Assert.EndsWith(",50,9999,0,15,5,Alpha,", Lines[1]);
        }

        [Fact]
        public void Server_Commands_File_Holds_All_Data_Or_Only_Changes()
        {
            Open();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "32.200000");
            // Changing column 12 of the first row makes the two rows differ before the command
            // files are written.
            Grid.Rows[0].Cells[12].Value = 0;

            Ui.File = Path.Combine(Dir, "all.txt");
            // A single handler serves both menu items and picks the mode from the sender that is
            // passed in.
            Ui.Call(Form, "Create_Server_Commands_Click", Ui.Get<ToolStripMenuItem>(Form, "Create_All_Data_Commands_File_Button"), null);
            Assert.Equal("The Server Commands file was created.", Ui.Last_Message);
            string All = File.ReadAllText(Ui.File);

            Ui.File = Path.Combine(Dir, "changes.txt");
            Ui.Call(Form, "Create_Server_Commands_Click", Ui.Get<ToolStripMenuItem>(Form, "Create_Only_Changes_Commands_File_Button"), null);
            string Changes = File.ReadAllText(Ui.File);

            // The changes-only file must hold something, yet be shorter than the file with all the
            // data.
            Assert.True(Changes.Length > 0 && Changes.Length < All.Length);
        }

        [Fact]
        public void About_Box_Shows_The_Version()
        {
            Open();
            Ui.Call(Form, "About_Button_Click", null, null);
            // The About text puts two spaces after each colon, and the minor version keeps its
            // leading zero as "04".
            Assert.Contains("Major Version Number :  2", Ui.Last_Message);
            Assert.Contains("Minor Version Number :  04", Ui.Last_Message);
        }

        [Fact]
        public void New_POD_Goes_To_Grid_And_Map_Up_To_The_Limit()
        {
            Open();
            Ui.Call(Form, "Add_New_POD_Button_Click", null, null);
            Assert.Equal(1, Grid.RowCount);
            Assert.Equal(1, Markers);

            // The debug fill brings the grid up to the 500 limit, so the next add is refused and
            // the row count stays at 500.
            Ui.Call(Form, "Fill_PODs_For_Debug", null, null);
            Ui.Call(Form, "Add_New_POD_Button_Click", null, null);
            Assert.Equal("There is a limit of 500 PODs", Ui.Last_Message);
            Assert.Equal(500, Grid.RowCount);
        }

        [Fact]
        public void Debug_Fill_Puts_The_Maximum_Of_PODs_On_Grid_And_Map()
        {
            Open();
            Ui.Call(Form, "Fill_PODs_For_Debug", null, null);
            Assert.Equal(500, Grid.RowCount);
            // The total-valid label counts all 500 filled PODs.
            Assert.Equal("500", Ui.Get<Label>(Form, "Total_Valid_PODS_Label").Text);
            Assert.True(Ui.Wait_For(() => Markers == 500));
        }

        [Fact]
        public void Grid_Edit_Updates_The_Map_The_Names_And_The_Expiration()
        {
            Open();
            Ui.Add_POD(Form, "Bridge", "31.500000");
            uint Id = Convert.ToUInt32(Grid.Rows[0].Cells[0].Value);
            Assert.Equal(31.5, LorveVel.LorveVel.PODs_Locations_OverLay.Markers[0].Position.Lat, 6);
            Assert.Equal("0", Grid.Rows[0].Cells[7].Value);

            // Only POD_Id is set, and Update_All_PODs_Names fills in the name for that id through
            // the ref list.
            var Names = new System.Collections.Generic.List<POD_Struct> { new POD_Struct { POD_Id = Id } };
            DataBase_Manage.Update_All_PODs_Names(ref Names);
            Assert.Equal("Bridge", Names[0].POD_Name);

            // Clicking row 0 centres the map control's Main_Map on that POD's latitude, compared
            // to six decimal places.
            Ui.Call(Form, "On_PODs_Grid_Cell_Click", null, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(31.5, Ui.Get<GMapControl>(Form.Controls.Find("lorveVel1", true)[0], "Main_Map").Position.Lat, 6);

            // The dialog opened by the double click is approved through its Approve_Button_Click
            // handler.
            Ui.Other = Dialog => Ui.Call(Dialog, "Approve_Button_Click", null, null);
            Grid.CurrentCell = Grid.Rows[0].Cells[10];
            Grid.BeginEdit(true);
            Ui.Call(Form, "On_PODs_Grid_Cell_Double_Click", null, new DataGridViewCellEventArgs(10, 0));
            // Moving the current cell away ends the edit on column 10, so its new value can be
            // read.
            Grid.CurrentCell = Grid.Rows[0].Cells[1];
            // The expiration written into column 10 must parse to today's date.
            Assert.Equal(DateTime.Now.Date, DateTime.Parse((string)Grid.Rows[0].Cells[10].Value).Date);

            Grid.Rows[0].Cells[4].Value = "400";
            // After column 4 is set to "400", the end-edit handler colours the row (255,192,192)
            // and the map is left with no marker.
            Ui.Call(Form, "On_Params_Grid_End_Edit", null, new DataGridViewCellEventArgs(4, 0));
            Assert.Equal(Color.FromArgb(255, 192, 192), Grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(0, Markers);
        }

        [Fact]
        public void Map_Add_Move_And_Delete_Reach_The_Grid()
        {
            Open();
            LorveVel.LorveVel Map = (LorveVel.LorveVel)Form.Controls.Find("lorveVel1", true)[0];
            // The arguments are boxed, so Add_Args[3] compares equal to the uint id that the grid
            // stores in column 0.
            object[] Add_Args = { 32.0, 35.0, 0, uint.MaxValue };
            // The map's event delegate is read and invoked directly, with latitude, longitude, 0
            // and the id, in the same way the map raises it.
            Ui.Get<Delegate>(Map, "On_Add_New_POD_Event").DynamicInvoke(Add_Args);
            Assert.Equal(1, Grid.RowCount);
            Assert.Equal(Add_Args[3], Grid.Rows[0].Cells[0].Value);

            // The update event passes the id, latitude 32.5, longitude 35.25 and 90, which the
            // grid stores as "32.500000", "35.250000" and "90".
            Ui.Get<Delegate>(Map, "On_Update_POD_Event").DynamicInvoke(Add_Args[3], 32.5, 35.25, 90);
            Assert.Equal("32.500000", Grid.Rows[0].Cells[2].Value);
            Assert.Equal("35.250000", Grid.Rows[0].Cells[3].Value);
            Assert.Equal("90", Grid.Rows[0].Cells[4].Value);

            Ui.Get<Delegate>(Map, "On_Delete_POD_Event").DynamicInvoke(Add_Args[3]);
            Assert.Equal(0, Grid.RowCount);
        }

        [Fact]
        public void Search_Dialog_Finds_Next_And_Previous_And_Closes_On_Escape()
        {
            Open();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "32.200000");
            Ui.Add_POD(Form, "Alphabet", "32.300000");
            Grid.CurrentCell = Grid.Rows[0].Cells[0];

            // Ctrl+F opens the search dialog and stores it in the Searching_Dialog field; an empty
            // Message is passed because only the keys matter here.
            Ui.Call(Form, "ProcessCmdKey", new Message(), Keys.Control | Keys.F);
            Search_Dialog Dialog = Ui.Get<Search_Dialog>(Form, "Searching_Dialog");
            // The lowercase query still matches "Alpha" and "Alphabet", so the search ignores
            // case.
            Ui.Get<TextBox>(Dialog, "Search_TextBox").Text = "alpha";

            // F3 from row 0 skips "Beta" and lands on index 2, which the label reports as row 3,
            // counted from 1.
            Ui.Call(Form, "ProcessCmdKey", new Message(), Keys.F3);
            Assert.Equal(2, Grid.CurrentRow.Index);
            Assert.Equal("Found In Row : 3", Ui.Get<Label>(Dialog, "Search_Result_Label").Text);

            // Shift+F3 searches backwards from row 2 and wraps or steps back to row 0.
            Ui.Call(Form, "ProcessCmdKey", new Message(), Keys.F3 | Keys.Shift);
            Assert.Equal(0, Grid.CurrentRow.Index);

            Ui.Call(Form, "ProcessCmdKey", new Message(), Keys.Escape);
            // Escape is handled first, and after that the Searching_Dialog field is expected to be
            // null.
            Ui.Pump(100);
            Assert.Null(Ui.Get<Search_Dialog>(Form, "Searching_Dialog"));
        }

        [Fact]
        public void Grid_Menu_While_Disconnected_Offers_Only_Local_Items()
        {
            Open();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "32.200000");
            ContextMenuStrip Menu = Ui.Get<ContextMenuStrip>(Form, "PODs_Grid_Right_Click_Menu");
            // Selecting the second row makes the menu text name POD 2.
            Grid.CurrentCell = Grid.Rows[1].Cells[0];

            Ui.Call(Form, "On_PODs_Grid_Right_Click_Menu_Opening", null, new CancelEventArgs());
            Assert.Equal("Remove POD 2 From List", Menu.Items["Remove_POD_From_List"].Text);
            Assert.True(Menu.Items["Add_POD_To_List"].Enabled && Menu.Items["Remove_POD_From_List"].Enabled && Menu.Items["Delete_All_PODs_Local_Only"].Enabled);
            // The items that need the device stay disabled while nothing is connected.
            Assert.False(Menu.Items["Send_POD_To_Device"].Enabled || Menu.Items["Load_All_PODs_From_Device"].Enabled || Menu.Items["Delete_All_PODs_In_Device"].Enabled);

            Ui.Reply = DialogResult.Yes;
            // Removing one POD from the list also removes its marker, leaving one row and one
            // marker.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Remove_POD_From_List"], EventArgs.Empty);
            Assert.Equal(1, Grid.RowCount);
            Assert.Equal(1, Markers);
            // The local-only delete empties the whole grid.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Delete_All_PODs_Local_Only"], EventArgs.Empty);
            Assert.Equal(0, Grid.RowCount);
        }
    }
}
