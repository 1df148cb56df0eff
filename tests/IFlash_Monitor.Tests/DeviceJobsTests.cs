/*
 * Runs the monitor form's device jobs end to end against a separate unit process on a pair of
 * pseudo-terminals made by socat. Unit_Line starts socat, waits for both link files, and starts
 * the unit executable under mono on one end. Background threads collect every line the unit
 * prints, and Send feeds event lines to its standard input. Each test calls Connect, which opens a
 * form, points its port box at the other end and runs the connect handler. The test then invokes
 * form handlers by name through Ui and waits for both the form's message and the unit's printed
 * trace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IFlash_Monitor.Tests
{
    /// <summary>
    /// A socat pair of pseudo-terminals with the unit stand-in (stubs/IFlash_Device) on its _b
    /// end, or nothing there when no unit arguments are given. Lines written with Send go to the
    /// unit's standard input (events, GPS); the lines it prints are kept. Both processes are
    /// killed at Dispose.
    /// </summary>
    public sealed class Unit_Line : IDisposable
    {
        /// <summary>
        /// Shared by every Unit_Line in the process and raised with Interlocked, so lines built by
        /// tests running in parallel still get distinct numbers.
        /// </summary>
        static int Count;
        public readonly string Program_Port, Unit_Port;
        readonly Process Socat, Unit;
        readonly List<string> Output = new List<string>();

        public Unit_Line(params string[] Unit_Args)
        {
            // The process id keeps link names apart between test processes, and the counter keeps
            // them apart within one process; process 4321 opening its third line gives 432103, so
            // the links are /tmp/iflash_test_432103_a and _b.
            int N = Process.GetCurrentProcess().Id * 100 + Interlocked.Increment(ref Count);
            Program_Port = "/tmp/iflash_test_" + N + "_a";
            Unit_Port = "/tmp/iflash_test_" + N + "_b";
            try
            {
                // raw and echo=0 on both ends pass bytes through unchanged and echo nothing
                // written back to the writer, so the form and the unit see only each other's
                // frames.
                Socat = Start("socat", "pty,link=" + Program_Port + ",raw,echo=0 pty,link=" + Unit_Port + ",raw,echo=0");
                // socat creates the links after it starts, so they are polled for rather than
                // assumed to exist.
                Assert.True(Wait(() => File.Exists(Program_Port) && File.Exists(Unit_Port)), "socat made no pair");
                // The unit takes its own end of the pair as its first argument, followed by any
                // extra words such as "ipoly generic".
                Unit = Start("mono", "\"" + Unit_Exe() + "\" " + Unit_Port + " " + string.Join(" ", Unit_Args));
                // The banner line shows the unit is up before any form tries to connect; Text goes
                // into the failure message so a crash in the unit is visible.
                Assert.True(Wait(() => Has("IFlash unit stand-in")), "The unit did not start: " + Text);
            }
            catch
            {
                // The caller never receives a half-built object to dispose, so any process already
                // started is killed here; Dispose skips the ones still null.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// All three streams are redirected: input carries Send, and output and error are drained
        /// by reader threads so a full pipe cannot stall the child.
        /// </summary>
        Process Start(string File_Name, string Arguments)
        {
            ProcessStartInfo Info = new ProcessStartInfo(File_Name, Arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The test host's serial stand-in is for its own SerialPort, not for these.
            Info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process P = Process.Start(Info);
            // One background reader per stream, so the threads never keep the test host alive;
            // each iteration's Reader is its own captured variable, so each thread reads its own
            // stream.
            foreach (StreamReader Reader in new[] { P.StandardOutput, P.StandardError })
                new Thread(() => Keep_Lines(Reader)) { IsBackground = true }.Start();
            return P;
        }

        /// <summary>
        /// Reads until the stream ends when the process exits; the lock is needed because two
        /// threads append while tests read, and errors from a stream closed at Dispose are
        /// swallowed.
        /// </summary>
        void Keep_Lines(StreamReader Reader)
        {
            try
            {
                string Line;
                while ((Line = Reader.ReadLine()) != null)
                    lock (Output) Output.Add(Line);
            }
            catch { }
        }

        /// <summary>
        /// The base directory is the test project's bin/&lt;Configuration&gt;/net48, so its
        /// parent's name is the configuration; the loop climbs until it reaches the folder holding
        /// the solution file, and the unit is looked up under the same configuration.
        /// </summary>
        static string Unit_Exe()
        {
            // The unit is built beside the tests: .../bin/<Configuration>/net48 of stubs/IFlash_Device.
            DirectoryInfo Bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string Configuration = Bin.Parent.Name;
            DirectoryInfo Root = Bin;
            while (!File.Exists(Path.Combine(Root.FullName, "IFlash_Monitor.sln")))
                Root = Root.Parent;
            return Path.Combine(Root.FullName, "stubs", "IFlash_Device", "bin", Configuration, "net48", "IFlash_Device.exe");
        }

        /// <summary>
        /// Checks up to 200 times, 50 ms apart, which is about ten seconds, then checks once more
        /// so a condition that turns true on the last sleep still counts.
        /// </summary>
        static bool Wait(Func<bool> Condition)
        {
            for (int i = 0; i < 200 && !Condition(); i++)
                Thread.Sleep(50);
            return Condition();
        }

        /// <summary>One event line on the unit's standard input.</summary>
        public void Send(string Line)
        {
            Unit.StandardInput.WriteLine(Line);
            // The redirected input is buffered, so without the flush the event line could sit
            // unsent and the unit would never react.
            Unit.StandardInput.Flush();
        }

        /// <summary>Whether one printed line holds all the parts.</summary>
        public bool Has(params string[] Parts)
        {
            // True only when a single printed line contains every part; Has("508 read version",
            // "SV 2.05, HV 1.00") fails if the two pieces are printed on separate lines.
            lock (Output) return Output.Any(l => Parts.All(l.Contains));
        }

        /// <summary>
        /// Counts matching lines, which lets a test check that the unit handled the same command a
        /// second time.
        /// </summary>
        public int Lines_With(string Part)
        {
            lock (Output) return Output.Count(l => l.Contains(Part));
        }

        public string Text
        {
            // Joined snapshot of everything printed so far, used in failure messages.
            get { lock (Output) return string.Join("\n", Output); }
        }

        /// <summary>
        /// Kills the unit before socat, waits at most three seconds for each, ignores errors so the
        /// other process and both links are still cleaned up, and then removes the link files.
        /// </summary>
        public void Dispose()
        {
            foreach (Process P in new[] { Unit, Socat })
            {
                if (P == null)
                    continue;
                try
                {
                    if (!P.HasExited)
                        P.Kill();
                    P.WaitForExit(3000);
                }
                catch { }
                P.Dispose();
            }
            foreach (string Link in new[] { Program_Port, Unit_Port })
            {
                try { File.Delete(Link); } catch { }
            }
        }
    }

    /// <summary>
    /// The jobs that talk to the unit, each through Form1's own handlers against
    /// the unit stand-in on a socat pair. Each form starts as on a first run (Ui.Open_Form).
    /// </summary>
    public class DeviceJobsTests : IDisposable
    {
        /// <summary>
        /// The form saves the found communication type and port under this key; the connect test
        /// reads them back from here.
        /// </summary>
        const string Key = @"HKEY_CURRENT_USER\SOFTWARE\VELRADOR\IFlash Monitor";
        /// <summary>
        /// Run compares whole messages, so these must match the form's text exactly, spelling
        /// included.
        /// </summary>
        const string Update_Done = "Succsessfully Finished To Update PODs In Device.";
        const string Load_Done = "Succsessfully Finished To Load PODs Details From Device.";
        const string Delete_Done = "Succsessfully Finished To Delete POD/s.";

        /// <summary>
        /// Every line a test opens; all are disposed after the form so the port closes before its
        /// far end disappears.
        /// </summary>
        readonly List<Unit_Line> Lines = new List<Unit_Line>();
        /// <summary>
        /// Per-test folder for the version file and the CSV written during a test; Dispose deletes
        /// it recursively.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "iflash_device_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Connect; it stays null if a test fails before the form opens, and Dispose then
        /// skips the form cleanup.
        /// </summary>
        Form1 Form;

        public DeviceJobsTests()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            if (Form != null)
            {
                // The timer is stopped first so no tick touches the port while it is being closed
                // and the form disposed.
                Ui.Get<System.Windows.Forms.Timer>(Form, "Communication_Timer").Stop();
                if (Port.IsOpen)
                    Port.Close();
                Form.Dispose();
            }
            foreach (Unit_Line Line in Lines)
                Line.Dispose();
            Directory.Delete(Dir, true);
        }

        #region Helpers

        /// <summary>
        /// The form's private controls are fetched by name on each access, so these helpers always
        /// see the current form.
        /// </summary>
        SerialPort Port { get { return Ui.Get<SerialPort>(Form, "PortConection"); } }
        DataGridView Grid { get { return Form.PODS_Grid; } }
        ContextMenuStrip Menu { get { return Ui.Get<ContextMenuStrip>(Form, "PODs_Grid_Right_Click_Menu"); } }
        NumericUpDown Numeric(string Name) { return Ui.Get<NumericUpDown>(Form, Name); }
        string Text_Of(string Name) { return Ui.Get<TextBox>(Form, Name).Text; }

        /// <summary>
        /// Buttons that the form enables only while connected; the first test checks them after
        /// connect and again after disconnect.
        /// </summary>
        static readonly string[] Device_Buttons = { "Send_PODS_Button", "Load_PODS_Button", "Delete_All_PODs_From_Device_Button",
            "Send_Global_Parameters", "Load_Global_Parameters", "Set_Globals_Params_To_Defult", "Read_Lusn_Button", "Do_Reset_Button", "Start_Burn_Button" };

        /// <summary>Picks the port in the port box; its SelectedIndexChanged handler names the port.</summary>
        void Use_Port(string Name)
        {
            // The link path is added as an item so it can be selected; the selection fires the
            // handler that sets the port name, which the assert confirms.
            ComboBox Box = Ui.Get<ComboBox>(Form, "ComComboBox");
            Box.Items.Add(Name);
            Box.SelectedItem = Name;
            Assert.Equal(Name, Port.PortName);
        }

        /// <summary>A unit on a new line, the form on its other end, Connect pressed until it is found.</summary>
        Unit_Line Connect(params string[] Unit_Args)
        {
            // The line and the unit start before the form, so the unit is already listening when
            // Connect is pressed.
            Unit_Line Line = New_Line(Unit_Args);
            Form = Ui.Open_Form();
            Use_Port(Line.Program_Port);
            Run("ConnectButton_Click", "The Device Is Connected");
            Assert.True(Port.IsOpen);
            return Line;
        }

        Unit_Line New_Line(string[] Unit_Args)
        {
            Unit_Line Line = new Unit_Line(Unit_Args);

            Lines.Add(Line);
            return Line;
        }

        /// <summary>Runs a handler and pumps the message loop until it ends in the message.</summary>
        void Run(string Handler, string Message, object Sender = null, int Seconds = 30)
        {
            // Only messages raised after this point are searched, so the same message left by an
            // earlier step cannot satisfy this one.
            int Before = Ui.Messages.Count;
            Ui.Call(Form, Handler, Sender, EventArgs.Empty);
            // Ui.Wait_For pumps the message loop while waiting, which lets the form's timer and
            // serial handlers run; on failure the new messages are listed.
            Assert.True(Ui.Wait_For(() => Ui.Messages.Skip(Before).Contains(Message), Seconds),
                        "No \"" + Message + "\" after " + Handler + "; messages: " + string.Join(" | ", Ui.Messages.Skip(Before)));
        }

        void Menu_Item(string Item, string Message)
        {
            // The menu item is passed as the sender, so the shared click handler picks its job
            // from the item.
            Run("On_PODs_Grid_Right_Click_Selected", Message, Menu.Items[Item]);
        }

        void Wait_Unit(Unit_Line Line, params string[] Parts)
        {
            // Waits for one printed line holding every part, with the unit's full output in the
            // failure message.
            Assert.True(Ui.Wait_For(() => Line.Has(Parts)), "The unit printed no \"" + string.Join("...", Parts) + "\":\n" + Line.Text);
        }

        DataGridViewRow Row_Of(uint Id)
        {
            // Matches on the id in the first column and returns null when no row has it, so Select
            // on a missing id throws.
            return Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToUInt32(r.Cells[0].Value) == Id);
        }

        void Select(uint Id)
        {
            // Setting CurrentCell makes that row the one the grid's menu items act on.
            Grid.CurrentCell = Row_Of(Id).Cells[0];
        }

        /// <summary>
        /// Ids in grid order, used to check which rows local or device deletes left behind.
        /// </summary>
        uint[] Ids { get { return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToUInt32(r.Cells[0].Value)).ToArray(); } }

        #endregion

        [Fact]
        public void Connect_Finds_The_Unit_Saves_It_Unlocks_The_Buttons_And_Disconnect_Closes_The_Port()
        {
            // Connect already waited for "The Device Is Connected"; the checks below cover the
            // labels, buttons, saved registry values and the version read the unit printed.
            Unit_Line Line = Connect();

            Assert.Equal("Zaltazo IFlash SV: 2.05 , HV: 1.00", Ui.Get<ToolStripStatusLabel>(Form, "Version_Status_Label").Text);
            Assert.Equal("The Unit Is Connected", Ui.Get<ToolStripStatusLabel>(Form, "Status_Label").Text);
            Assert.Equal("Disconnect", Ui.Get<Button>(Form, "ConnectButton").Text);
            Assert.All(Device_Buttons, b => Assert.True(Ui.Get<Button>(Form, b).Enabled, b));
            Assert.Equal((int)Search_Communication_Type_Options.I_FLASH_ZALTAZO, Registry.GetValue(Key, "CommType", null));
            Assert.Equal(Line.Program_Port, Registry.GetValue(Key, "CommNumber", null));
            Wait_Unit(Line, "508 read version", "SV 2.05, HV 1.00");

            // The same handler disconnects, because after connecting the button reads Disconnect.
            Ui.Call(Form, "ConnectButton_Click", null, null);
            Assert.False(Port.IsOpen);
            Assert.Equal("The Unit Is Disconnected", Ui.Get<ToolStripStatusLabel>(Form, "Status_Label").Text);
            Assert.All(Device_Buttons, b => Assert.False(Ui.Get<Button>(Form, b).Enabled, b));

        }

        [Fact]
        public void Connect_Finds_An_IPoly_Generic_Unit_And_Sends_Its_PODs_With_750_And_751()
        {
            // With these arguments the unit answers as the other model, so the form shows another
            // name, saves another CommType, and sends PODs with 750 and 751 rather than 500 and
            // 501.
            Unit_Line Line = Connect("ipoly", "generic");
            Assert.Equal("Generic IPoly 40K SV: 2.05 , HV: 1.00", Ui.Get<ToolStripStatusLabel>(Form, "Version_Status_Label").Text);
            Assert.Equal((int)Search_Communication_Type_Options.I_POLY_40K_GENERIC, Registry.GetValue(Key, "CommType", null));

            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "-32.200000");
            Run("Send_PODS_Button_Click", Update_Done);
            Wait_Unit(Line, "750 send PODs: 2 records", "-> 2 PODs stored, special ACK 1");

            Ui.Add_POD(Form, "Gamma", "32.300000");
            Select(3);
            Menu_Item("Send_POD_To_Device", Update_Done);
            // The single send adds Gamma to the two PODs already stored, so the unit reports 3.
            Wait_Unit(Line, "751 send PODs: 1 records -> 3 PODs stored, special ACK 1");
        }

        [Fact]
        public void Send_PODs_All_And_One_With_A_LUSN_Above_255_And_A_Full_Unit()
        {
            Unit_Line Line = Connect();
            // 300 is more than one byte can hold, so the unit printing LUSN 300 shows the whole
            // value reached it rather than 300 mod 256, which is 44.
            Numeric("LUSN_Numeric").Value = 300;
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Ui.Add_POD(Form, "Beta", "32.200000");
            Run("Send_PODS_Button_Click", Update_Done);
            Wait_Unit(Line, "500 send PODs: 2 records, LUSN 300 -> 2 PODs stored, special ACK 1");

            Ui.Add_POD(Form, "Gamma", "32.300000");
            Select(3);
            Menu_Item("Send_POD_To_Device", Update_Done);
            Wait_Unit(Line, "501 send PODs: 1 records -> 3 PODs stored, special ACK 1");

            // The unit holds 500; one more new POD does not fit.
            Ui.Call(Form, "Fill_PODs_For_Debug", null, null);
            Run("Send_PODS_Button_Click", Update_Done);
            Wait_Unit(Line, "-> 500 PODs stored, special ACK 1");
            // Answers Yes to the confirmation that the removal below asks for.
            Ui.Reply = DialogResult.Yes;
            Select(1);
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Remove_POD_From_List"], EventArgs.Empty);
            Ui.Add_POD(Form, "One too many", "32.400000");
            // The new POD gets id 501 although row 1 is gone locally; the unit still holds 500
            // others, so it refuses with ACK 0 and the form shows the no-room message.
            Select(501);
            Menu_Item("Send_POD_To_Device", "Have Not Enough Room In Flash To Save All PODs.");
            Wait_Unit(Line, "501 send PODs: 1 records -> more than 500 PODs, nothing stored, special ACK 0");
        }

        [Fact]
        public void Load_PODs_All_In_Frames_With_Local_Names_One_And_None()
        {
            Unit_Line Line = Connect();
            // Loading from an empty unit ends in its own message rather than the load-done one.
            Run("Load_PODS_Button_Click", "Have No PODs Stored In Device.");

            Ui.Call(Form, "Fill_PODs_For_Debug", null, null);
            // A random suffix keeps a name left over from another run from making the later check
            // pass.
            string Name = "Gate " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Row_Of(45).Cells[1].Value = Name;
            // The end-edit handler is called by hand because setting Value in code raises no edit
            // event, and the form may not otherwise take the new name.
            Ui.Call(Form, "On_Params_Grid_End_Edit", null, new DataGridViewCellEventArgs(1, Row_Of(45).Index));
            Run("Send_PODS_Button_Click", Update_Done);

            Run("Load_PODS_Button_Click", Load_Done);
            Wait_Unit(Line, "504 load all PODs", "-> 500 PODs in 13 frame(s)");
            Assert.Equal(500, Grid.RowCount);
            // The grid is refilled from the unit, yet the edited name for POD 45 is still shown.
            Assert.Equal(Name, Row_Of(45).Cells[1].Value);

            string Latitude = (string)Row_Of(7).Cells[2].Value;
            // The latitude is changed only locally; loading POD 7 alone must bring back the unit's
            // value without adding or dropping rows.
            Row_Of(7).Cells[2].Value = "10.000000";
            Select(7);
            Menu_Item("Load_POD_From_Device", Load_Done);
            Wait_Unit(Line, "506 load POD 7", "-> sent");
            Assert.Equal(Latitude, Row_Of(7).Cells[2].Value);
            Assert.Equal(500, Grid.RowCount);
        }

        [Fact]
        public void Delete_PODs_One_Or_All_Locally_In_The_Unit_Or_Both()
        {
            Unit_Line Line = Connect();
            Ui.Reply = DialogResult.Yes;
            foreach (string Name in new[] { "A", "B", "C", "D" })
                Ui.Add_POD(Form, Name, "32.100000");
            Run("Send_PODS_Button_Click", Update_Done);

            Select(1);
            // A local-only removal: the grid keeps 2, 3 and 4 while the unit still holds all four.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Remove_POD_From_List"], EventArgs.Empty);
            Assert.Equal(new uint[] { 2, 3, 4 }, Ids);

            Select(2);
            // A device-only delete: the unit goes from 4 to 3 PODs and the grid is unchanged.
            Menu_Item("Remove_POD_From_Device", Delete_Done);
            Wait_Unit(Line, "510 delete POD 2", "deleted, special ACK 1, 3 PODs stored");
            Assert.Equal(new uint[] { 2, 3, 4 }, Ids);

            Select(3);
            // Deletes from both sides: the unit goes from 3 to 2 and row 3 leaves the grid.
            Menu_Item("Remove_POD_From_List_And_Device", Delete_Done);
            Wait_Unit(Line, "510 delete POD 3", "deleted, special ACK 1, 2 PODs stored");
            Assert.Equal(new uint[] { 2, 4 }, Ids);

            Menu_Item("Delete_All_PODs_In_Device", Delete_Done);
            Wait_Unit(Line, "509 delete all PODs");
            Assert.Equal(new uint[] { 2, 4 }, Ids);
            // Deleting all in the device leaves the grid alone; the load confirms that the unit is
            // empty.
            Run("Load_PODS_Button_Click", "Have No PODs Stored In Device.");

            Ui.Add_POD(Form, "E", "32.100000");
            Run("Send_PODS_Button_Click", Update_Done);
            // Clears only the grid, without a command to the unit, which still holds E.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Delete_All_PODs_Local_Only"], EventArgs.Empty);
            Assert.Equal(0, Grid.RowCount);
            Ui.Add_POD(Form, "F", "32.100000");
            Menu_Item("Delete_All_PODs_In_Device_And_Application", Delete_Done);
            Assert.Equal(0, Grid.RowCount);
            // Clearing both sides sends the delete-all command a second time, so the unit has now
            // printed it twice.
            Assert.True(Ui.Wait_For(() => Line.Lines_With("509 delete all PODs") == 2));
            Run("Load_PODS_Button_Click", "Have No PODs Stored In Device.");
        }

        [Fact]
        public void Global_Parameters_Send_Load_And_Set_To_Defaults()
        {
            Unit_Line Line = Connect();
            // Answers Yes to any confirmation the parameter jobs ask for, such as setting
            // defaults.
            Ui.Reply = DialogResult.Yes;
            Numeric("Alert_Volume_Numeric").Value = 6;
            Numeric("POD_Range_Angle_Numeric").Value = 30;
            Run("Send_Global_Parameters_Click", "Succsessfully Finished To Send Global Parameters.");
            Wait_Unit(Line, "502 send global parameters: 28 bytes kept -> special ACK 1");

            // The local values are changed after sending so the load must restore 6 and 30 from
            // the unit.
            Numeric("Alert_Volume_Numeric").Value = 2;
            Numeric("POD_Range_Angle_Numeric").Value = 10;
            Run("Load_Global_Parameters_Click", "Succsessfully Finished To Load Global Parameters From Device.");
            Assert.Equal(6, Numeric("Alert_Volume_Numeric").Value);
            Assert.Equal(30, Numeric("POD_Range_Angle_Numeric").Value);

            Run("Set_Globals_Params_To_Defult_Click", "Succsessfully Finished To Set Global Parameters To There Defaults.");
            Run("Load_Global_Parameters_Click", "Succsessfully Finished To Load Global Parameters From Device.");
            // After setting defaults, the load brings back the unit's defaults of 4 and 45.
            Assert.Equal(4, Numeric("Alert_Volume_Numeric").Value);
            Assert.Equal(45, Numeric("POD_Range_Angle_Numeric").Value);
        }

        [Fact]
        public void Read_LUSN_Puts_The_Units_Value_In_The_LUSN_Box()
        {
            Unit_Line Line = Connect();
            Numeric("LUSN_Numeric").Value = 300;
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Run("Send_PODS_Button_Click", Update_Done);
            Numeric("LUSN_Numeric").Value = 5;

            // The form joins the text and the number with no space, and Run needs that exact text.
            Run("Read_Lusn_Button_Click", "The most recently updated serial number in the device is300");
            Assert.Equal(300, Numeric("LUSN_Numeric").Value);
            Wait_Unit(Line, "507 read LUSN", "-> 300");
        }

        [Fact]
        public void Reset_Is_Acknowledged_By_The_Unit()
        {
            Unit_Line Line = Connect();
            Run("Do_Reset_Button_Click", "Succsessfully Finished To Preform Reset To Device.");
            Wait_Unit(Line, "512 reset", "-> ACK");
            // The button is enabled again once the reset job has finished.
            Assert.True(Ui.Get<Button>(Form, "Do_Reset_Button").Enabled);
        }

        [Fact]
        public void Version_Upgrade_Sends_Every_Block_And_Closes_The_Port()
        {
            Unit_Line Line = Connect();
            Ui.File = Path.Combine(Dir, "version.ini");
            // The three block lines hold 32, 32 and 16 hex digits, that is 16 + 16 + 8 = 40 bytes,
            // which matches the unit's "3 blocks, 40 bytes".
            File.WriteAllLines(Ui.File, new[] { "[VERSION_2.06]", "Blocks=0003", "CRC=1A2B3C4D", "HardwareID=1",
                "0=00112233445566778899AABBCCDDEEFF", "1=3C3E10101010FFFE3C3E000102030405", "2=0102030405060708" });
            // The open handler takes its path from Ui.File and lists the file's section name in
            // the version combo box.
            Ui.Call(Form, "Open_Version_File_Button_Click", null, null);
            Assert.Equal(new[] { "VERSION_2.06" }, Ui.Get<ComboBox>(Form, "Version_Id_Combo_Box").Items.Cast<string>());

            Run("Start_Burn_Button_Click", "The version upgrade is completed.");
            Wait_Unit(Line, "511 version upgrade done: 3 blocks, 40 bytes");
            // After an upgrade the form closes the port itself and shows the unit as disconnected.
            Assert.False(Port.IsOpen);
            Assert.Equal("The Unit Is Disconnected", Ui.Get<ToolStripStatusLabel>(Form, "Status_Label").Text);
        }

        [Fact]
        public void GPS_Fixes_Fill_The_Boxes_And_Show_The_Car_Until_They_Stop()
        {
            // The car overlay is static: no car left over from other tests.
            var Car = LorveVel.LorveVel.Car_Location_OverLay.Markers;
            // The markers list is shared by every form, so it is emptied before the count is
            // checked.
            Car.Clear();
            Unit_Line Line = Connect();
            // The unit stamps the fix with the current UTC time, so either today's date or the
            // date one minute later is accepted in case midnight passes.
            string[] Dates = { DateTime.UtcNow.ToString("dd/MM/yyyy"), DateTime.UtcNow.AddMinutes(1).ToString("dd/MM/yyyy") };

            // Unit input reads "gps <latitude> <longitude> <speed> <heading>".
            Line.Send("gps 32.08 34.78 60 90");
            Assert.True(Ui.Wait_For(() => Text_Of("GPS_Speed_TextBox") == "60"), Line.Text);
            Assert.Equal("90", Text_Of("GPS_Heading_TextBox"));
            Assert.Contains(Text_Of("GPS_Date_TextBox"), Dates);
            Assert.Matches(@"^\d\d:\d\d:\d\d$", Text_Of("GPS_Time_TextBox"));
            // Compared to four decimals because the box may show more digits than were sent.
            Assert.Equal(32.08, double.Parse(Text_Of("GPS_Latitude_TextBox")), 4);
            Assert.Equal(34.78, double.Parse(Text_Of("GPS_Longitude_TextBox")), 4);
            Assert.True(Ui.Get<GroupBox>(Form, "groupBox11").Visible);
            Assert.Single(Car);
            Assert.Equal(32.08, Car[0].Position.Lat, 4);

            // A fix south and west of zero; with "follow car" checked the map centres on it.
            Ui.Get<CheckBox>(Form, "Map_Fallow_After_Car_CheckBox").Checked = true;
            Line.Send("gps -33.9 -18.4 70 180");
            Assert.True(Ui.Wait_For(() => Text_Of("GPS_Speed_TextBox") == "70"), Line.Text);
            Assert.Equal(-33.9, double.Parse(Text_Of("GPS_Latitude_TextBox")), 4);
            Assert.Equal(-18.4, double.Parse(Text_Of("GPS_Longitude_TextBox")), 4);
            Assert.Equal(-33.9, Car[0].Position.Lat, 4);
            // The map is a private field of the nested lorveVel1 control, found through the form's
            // controls.
            GMap.NET.PointLatLng Centre = Ui.Get<GMap.NET.WindowsForms.GMapControl>(Form.Controls.Find("lorveVel1", true)[0], "Main_Map").Position;
            Assert.Equal(-33.9, Centre.Lat, 4);
            Assert.Equal(-18.4, Centre.Lng, 4);

            // No more fixes: about 200 timer ticks later all is hidden again, the port stays open.
            Assert.True(Ui.Wait_For(() => Text_Of("GPS_Speed_TextBox") == "", 30));
            Assert.Empty(Car);
            Assert.False(Ui.Get<GroupBox>(Form, "groupBox11").Visible);
            Assert.Equal("", Text_Of("GPS_Latitude_TextBox"));
            Assert.True(Port.IsOpen);
        }

        [Fact]
        public void POD_Events_Become_Coloured_Rows_A_Reported_POD_Is_Added_History_Is_Saved_And_Cleared()
        {
            Unit_Line Line = Connect();
            Ui.Reply = DialogResult.Yes;
            DataGridView Events = Ui.Get<DataGridView>(Form, "PODs_Events_Grid");
            // Each unit input line is an event word, a POD id and a value; stats 3725 seconds give
            // 3600 + 120 + 5, shown as 01:02:05, and 61 seconds show as 00:01:01.
            var Sent = new[]
            {
                new { Line = "enter 1 50", Type = Flash_Messages_Types.EVENT_CAR_ENTER_POD_AREA_MESSAGE_TYPE, Details = "50" },
                new { Line = "exit 2 60", Type = Flash_Messages_Types.EVENT_CAR_EXIT_POD_AREA_MESSAGE_TYPE, Details = "60" },
                new { Line = "stay 3 70", Type = Flash_Messages_Types.EVENT_CAR_STAY_IN_POD_AREA_MESSAGE_TYPE, Details = "70" },
                new { Line = "speed 4 80", Type = Flash_Messages_Types.EVENT_CAR_SPEED_EXCEEDED_MESSAGE_TYPES, Details = "80" },
                new { Line = "stats 5 90 3725 4000", Type = Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_WHILE_CHANGE_POD,
                      Details = "Total Time : 01:02:05 , Max Speed : 90 , Total All Seconds With Speed Limit 4000" },
                new { Line = "statsend 6 95 61", Type = Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_IN_EXCEPTION_END,
                      Details = "Total Time : 00:01:01 , Max Speed : 95" },
            };
            // Each event is sent only after the previous row appears, so the rows keep the order
            // of Sent.
            for (int i = 0; i < Sent.Length; i++)
            {
                Line.Send(Sent[i].Line);
                Assert.True(Ui.Wait_For(() => Events.RowCount == i + 1), "No row for " + Sent[i].Line + ":\n" + Line.Text);
            }
            Assert.Equal("6", Ui.Get<Label>(Form, "Total_PODs_Event_Count_Label").Text);
            for (int i = 0; i < Sent.Length; i++)
            {
                // The newest row comes first, so the i-th event sent is at index Sent.Length - 1 -
                // i; "enter 1 50" lands in row 5.
                DataGridViewRow Row = Events.Rows[Sent.Length - 1 - i];
                Assert.Equal((i + 1).ToString(), Row.Cells[0].Value);
                Assert.Equal(Global_Functions.Get_Event_Description(Sent[i].Type), Row.Cells[1].Value);
                Assert.Equal(Sent[i].Details, Row.Cells[3].Value);
                Assert.Equal(Global_Functions.Get_Event_Color(Sent[i].Type), Row.DefaultCellStyle.ForeColor);
            }

            // A POD the unit reports is added to the empty POD grid, with coordinates shown to six
            // decimals and 90 in the fifth column.
            Line.Send("newpod 1 90 -33.5 18.25");
            Assert.True(Ui.Wait_For(() => Grid.RowCount == 1), Line.Text);
            Assert.Equal("Automatic POD # 1 Added With Keyboard", Grid.Rows[0].Cells[1].Value);
            Assert.Equal("-33.500000", Grid.Rows[0].Cells[2].Value);
            Assert.Equal("18.250000", Grid.Rows[0].Cells[3].Value);
            Assert.Equal("90", Grid.Rows[0].Cells[4].Value);

            Ui.File = Path.Combine(Dir, "events.csv");
            Run("Save_PODs_Events_History_Button_Click", "The Events Report History was saved..");
            string[] Csv = File.ReadAllLines(Ui.File);
            Assert.Equal("POD ID,Event Type,Update Time,Event Details", Csv[0]);
            // A header plus one line per event: 1 + 6 = 7, with the newest event, POD 6, written
            // first.
            Assert.Equal(7, Csv.Length);
            Assert.StartsWith("6,Speed limit statistics in end of exception,", Csv[1]);

            // The confirmation is answered by the Yes reply set at the start, and its text is
            // checked through Ui.Last_Message.
            Ui.Call(Form, "Clear_PODs_Events_History_Button_Click", null, null);
            Assert.Equal("Are you sure you want to delete the All POD Events history?", Ui.Last_Message);
            Assert.Equal(0, Events.RowCount);
            Assert.Equal("0", Ui.Get<Label>(Form, "Total_PODs_Event_Count_Label").Text);
        }

        [Fact]
        public void Grid_Menu_While_Connected_Enables_The_Device_Items()
        {
            Unit_Line Line = Connect();
            Ui.Add_POD(Form, "Alpha", "32.100000");
            Select(1);
            // The opening handler builds the item text from the selected POD id and enables every
            // item while connected and idle.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Menu_Opening", null, new CancelEventArgs());
            Assert.Equal("Send POD 1 To Device", Menu.Items["Send_POD_To_Device"].Text);
            Assert.All(Menu.Items.OfType<ToolStripMenuItem>(), Item => Assert.True(Item.Enabled, Item.Name));

            // While a command waits for the unit, only the local items stay on.
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Selected", Menu.Items["Send_All_PODs_To_Device"], EventArgs.Empty);
            Ui.Call(Form, "On_PODs_Grid_Right_Click_Menu_Opening", null, new CancelEventArgs());
            Assert.False(Menu.Items["Send_POD_To_Device"].Enabled || Menu.Items["Load_All_PODs_From_Device"].Enabled);
            Assert.True(Menu.Items["Add_POD_To_List"].Enabled && Menu.Items["Delete_All_PODs_Local_Only"].Enabled);
            // Once the send finishes, the next opening enables every item again.
            Assert.True(Ui.Wait_For(() => Ui.Messages.Contains(Update_Done)));
            Wait_Unit(Line, "500 send PODs: 1 records");

            Ui.Call(Form, "On_PODs_Grid_Right_Click_Menu_Opening", null, new CancelEventArgs());
            Assert.All(Menu.Items.OfType<ToolStripMenuItem>(), Item => Assert.True(Item.Enabled, Item.Name));
        }
    }
}
