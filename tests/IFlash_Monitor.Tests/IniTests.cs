/*
 * Exercises the INI reading and writing of the settings and version-upgrade code inside a
 * temporary directory that belongs to one test instance. The settings test saves a file with
 * Save_Application_Settings and checks a few raw lines. It then reloads that text through
 * Load_Application_Settings, each time after a one-line edit, to cover defaults, bad values
 * confined to one section, and a missing file. The version test writes a plain INI and a
 * DES-encrypted copy of the same text. It runs one set of assertions over both through
 * Version_Upgrade_Manager, covering section names, block frames and progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace IFlash_Monitor.Tests
{
    /// <summary>
    /// The two jobs that read INI files through kernel32's profile functions (under Mono the
    /// stand-in libkernel32.so, mapped by IFlash_Monitor.exe.config): opening a settings file
    /// and opening a version upgrade file.
    /// </summary>
    public class IniTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits with no dashes, so each test instance gets a
        /// directory of its own under the temp path.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "iflash_ini_" + Guid.NewGuid().ToString("N"));

        public IniTests()
        {
            Directory.CreateDirectory(Dir);
        }

        /// <summary>
        /// The recursive delete removes everything a test wrote there, such as x.ini, version.ini
        /// and version.ncr.
        /// </summary>
        public void Dispose() { Directory.Delete(Dir, true); }

        /// <summary>
        /// Takes the fields as positional arguments so each test POD fits on one line. Several
        /// parameters are bytes in a row, so a swapped argument would still compile and only show
        /// up as a failed comparison.
        /// </summary>
        static POD_Struct Pod(uint Id, string Name, int Lon, int Lat, ushort Heading, byte Type, byte Speed,
                              byte Area, byte Far, byte Near, byte Year, byte Month, byte Day, byte Hour, byte Minute)
        {
            return new POD_Struct
            {
                POD_Id = Id, POD_Name = Name, POD_Longitude = Lon, POD_Latitude = Lat, POD_Heading = Heading,
                POD_Type = Type, POD_Speed = Speed, POD_Area = Area, POD_Far_Alert_Radios = Far,
                POD_Near_Alert_Radios = Near, POD_Year = Year, POD_Month = Month, POD_Day = Day,
                POD_Hour = Hour, POD_Minute = Minute
            };
        }

        /// <summary>
        /// Compares all fifteen fields as one object array, so a failure shows both records in
        /// full. Both arrays come from the same struct fields, so the boxed types line up element
        /// by element.
        /// </summary>
        static void Assert_Pod(POD_Struct Expected, POD_Struct Actual)
        {
            Assert.Equal(
                new object[] { Expected.POD_Id, Expected.POD_Name, Expected.POD_Longitude, Expected.POD_Latitude,
                    Expected.POD_Heading, Expected.POD_Type, Expected.POD_Speed, Expected.POD_Area,
                    Expected.POD_Far_Alert_Radios, Expected.POD_Near_Alert_Radios, Expected.POD_Year,
                    Expected.POD_Month, Expected.POD_Day, Expected.POD_Hour, Expected.POD_Minute },
                new object[] { Actual.POD_Id, Actual.POD_Name, Actual.POD_Longitude, Actual.POD_Latitude,
                    Actual.POD_Heading, Actual.POD_Type, Actual.POD_Speed, Actual.POD_Area,
                    Actual.POD_Far_Alert_Radios, Actual.POD_Near_Alert_Radios, Actual.POD_Year,
                    Actual.POD_Month, Actual.POD_Day, Actual.POD_Hour, Actual.POD_Minute });
        }

        [Fact]
        public void Open_Settings_Ini_Loads_PODs_And_Global_Parameters_And_Drops_Only_A_Bad_Section()
        {
            // Covers a name with a dot, a name containing '=' that must survive the key=value
            // split, negative coordinates, an id of 4000000000 (above int.MaxValue) and an empty
            // name.
            var Pods = new List<POD_Struct>
            {
                Pod(1001, "Main St. camera", 34781234, 32085678, 270, 2, 90, 1, 5, 3, 24, 6, 15, 13, 45),
                Pod(1002, "Bridge = north", -118243700, -34052200, 0, 1, 50, 2, 7, 2, 25, 12, 31, 0, 0),
                Pod(4000000000, "", 1, 2, 359, 0, 0, 0, 0, 0, 0, 1, 1, 23, 59),
            };
            // Several values differ from the loader's defaults that the checks below rely on, such
            // as LUSN 4321 against 1 and Led_Intesity_Level 3 against 6.
            var Globals = new Global_Params_Struct
            {
                Max_Message_Size = 512, Alert_Volume = 7, Send_Data_Binary = 1, System_Active = 0,
                Send_Event_When_Car_Start_Moving = 0, Send_Event_When_Car_Enter_Into_POD_Area = 0,
                Enter_Into_POD_Area_Debounce_Time = 11, Send_Event_When_Car_Exit_From_POD_Area = 0,
                Exit_From_POD_Area_Debounce_Time = 12, Send_Event_When_Car_Stays_In_POD_Area = 0,
                Stays_In_POD_Area_Debounce_Time = 600, Send_Event_When_Car_Exceeded_Speed = 0,
                Speed_Exceeding_Percent = 35, Send_POD_Type_Inside_POD_Event = 1, POD_Range_Angle = 30,
                Keyboard_In_Opposite_State = 1, Led_Intesity_Level = 3, DN_When_Turn_On_The_System = 0,
                DN_When_Turn_On_Ignition = 0, DN_When_Turn_Off_The_System = 0, DN_When_Volume_Changed = 0,
                DN_When_Report_New_Pod = 0, DN_When_Become_Close_To_POD_Normal_Speed = 0,
                DN_When_Become_Close_To_POD_Dangerous_Speed = 0, LUSN = 4321
            };
            string File_Name = Path.Combine(Dir, "x.ini");
            // Save_Application_Settings writes with a StreamWriter only, so it makes the file here.
            new APPLICATION_SETTINGS().Save_Application_Settings(Pods, Globals, File_Name);
            // The saved text is kept and edited by string replacement for each case below, so
            // every case starts from the same good file.
            string Text = File.ReadAllText(File_Name);
            // Sections are named POD#n from 1 in list order, keys are spaced upper-case names, and
            // lines end with Environment.NewLine, so the expectation holds on either platform's
            // line ending.
            Assert.StartsWith("[POD#1]" + Environment.NewLine + "POD ID=1001" + Environment.NewLine
                + "POD DESCRIPTION=Main St. camera" + Environment.NewLine, Text);
            Assert.Contains("[POD#3]", Text);
            // The global section's first key is MAX MESSAGE SIZE.
            Assert.Contains("[GLOBAL SETTINGS]" + Environment.NewLine + "MAX MESSAGE SIZE=512", Text);

            // Good file: every POD in file order, one map icon and one grid row per POD, all globals.
            var Settings = new GUI_Settings_Object();
            Assert.True(Application_Settings_Manager.Load_Application_Settings(ref Settings, File_Name));
            Assert.Equal(3, Settings.PODs_List.Count);
            for (int i = 0; i < 3; i++)
                Assert_Pod(Pods[i], Settings.PODs_List[i]);
            Assert.Equal(3, Settings.Map_Icons_List.Count);
            // An icon holds id, latitude, longitude, heading, while the POD stores longitude
            // before latitude. The coordinates come out as degrees, the stored integer divided by
            // 1,000,000: 32085678 becomes 32.085678.
            Assert.Equal(new object[] { 1001u, 32.085678, 34.781234, (ushort)270 }, Settings.Map_Icons_List[0].Take(4));
            // The last element of an icon is the POD name, with its '=' intact.
            Assert.Equal("Bridge = north", Settings.Map_Icons_List[1].Last());
            Assert.Equal(3, Settings.Rows_List.Count);
            // Grid rows carry the id in cell 0 and the name in cell 1.
            Assert.Equal(1002u, Settings.Rows_List[1].Cells[0].Value);
            Assert.Equal("Bridge = north", Settings.Rows_List[1].Cells[1].Value);
            var G = Settings.Global_Parameters;
            // Expected values are cast to the field types, ushort for the size, debounce times and
            // LUSN and byte for the rest, because boxed values of different types never compare
            // equal.
            Assert.Equal(new object[] { (ushort)512, (byte)7, (byte)1, (byte)0, (byte)0, (byte)0, (ushort)11, (byte)0,
                    (ushort)12, (byte)0, (ushort)600, (byte)0, (byte)35, (byte)1, (byte)30, (byte)1, (byte)3,
                    (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (ushort)4321 },
                new object[] { G.Max_Message_Size, G.Alert_Volume, G.Send_Data_Binary, G.System_Active,
                    G.Send_Event_When_Car_Start_Moving, G.Send_Event_When_Car_Enter_Into_POD_Area,
                    G.Enter_Into_POD_Area_Debounce_Time, G.Send_Event_When_Car_Exit_From_POD_Area,
                    G.Exit_From_POD_Area_Debounce_Time, G.Send_Event_When_Car_Stays_In_POD_Area,
                    G.Stays_In_POD_Area_Debounce_Time, G.Send_Event_When_Car_Exceeded_Speed,
                    G.Speed_Exceeding_Percent, G.Send_POD_Type_Inside_POD_Event, G.POD_Range_Angle,
                    G.Keyboard_In_Opposite_State, G.Led_Intesity_Level, G.DN_When_Turn_On_The_System,
                    G.DN_When_Turn_On_Ignition, G.DN_When_Turn_Off_The_System, G.DN_When_Volume_Changed,
                    G.DN_When_Report_New_Pod, G.DN_When_Become_Close_To_POD_Normal_Speed,
                    G.DN_When_Become_Close_To_POD_Dangerous_Speed, G.LUSN });

            // A missing key loads its default (POD#3 without POD MINUTE gets 12).
            File.WriteAllText(File_Name, Text.Replace("POD MINUTE=59", ""));
            // A fresh object for each load, so the counts checked below come from that load alone.
            Settings = new GUI_Settings_Object();
            Assert.True(Application_Settings_Manager.Load_Application_Settings(ref Settings, File_Name));
            Assert.Equal(12, Settings.PODs_List[2].POD_Minute);

            // One bad value (a POD TYPE out of byte range in POD#2) drops only POD#2 and the load
            // reports the error; POD#1, POD#3 and the globals still load.
            File.WriteAllText(File_Name, Text.Replace("POD TYPE=1" + Environment.NewLine, "POD TYPE=300" + Environment.NewLine));
            Settings = new GUI_Settings_Object();
            // Here false means the load met an error, not that nothing loaded: the entries that
            // parsed are still filled in.
            Assert.False(Application_Settings_Manager.Load_Application_Settings(ref Settings, File_Name));
            Assert.Equal(new uint[] { 1001, 4000000000 }, Settings.PODs_List.Select(p => p.POD_Id));
            Assert.Equal(2, Settings.Map_Icons_List.Count);
            Assert.Equal(2, Settings.Rows_List.Count);
            // LUSN still reads 4321, so a bad POD section leaves the global section's reading
            // unaffected.
            Assert.Equal(4321, Settings.Global_Parameters.LUSN);

            // A bad global value stops the global section there: the values before it are the
            // file's, the ones after it keep the defaults; all PODs load.
            File.WriteAllText(File_Name, Text.Replace("LED INTESITY LEVEL=3", "LED INTESITY LEVEL=high"));
            Settings = new GUI_Settings_Object();
            Assert.False(Application_Settings_Manager.Load_Application_Settings(ref Settings, File_Name));
            Assert.Equal(3, Settings.PODs_List.Count);
            // Keyboard_In_Opposite_State sits before the bad key and keeps the file's 1. The bad
            // key and LUSN after it fall back to the defaults 6 and 1.
            Assert.Equal(1, Settings.Global_Parameters.Keyboard_In_Opposite_State);
            Assert.Equal(6, Settings.Global_Parameters.Led_Intesity_Level);
            Assert.Equal(1, Settings.Global_Parameters.LUSN);

            // A missing file returns false and leaves the object untouched.
            Settings = new GUI_Settings_Object();
            Assert.False(Application_Settings_Manager.Load_Application_Settings(ref Settings, Path.Combine(Dir, "none.ini")));
            // An empty PODs_List is what shows the object was left untouched.
            Assert.Empty(Settings.PODs_List);
        }

        /// <summary>
        /// Each section has the info keys Blocks, CRC and HardwareID, then numbered data lines. The
        /// second section's HardwareID of 300 needs two bytes, 0x01 0x2C, in its info block.
        /// </summary>
        const string Version_File =
            "[VERSION_2.05 BOOT_1.01]\r\n" +
            "Blocks=0003\r\n" +
            "CRC=1A2B3C4D\r\n" +
            "HardwareID=7\r\n" +
            "10=0102030405\r\n" +
            "11=A0B1C2\r\n" +
            "12=FF00\r\n" +
            "\r\n" +
            "[VERSION_2.06 BOOT_1.01]\r\n" +
            "Blocks=0002\r\n" +
            "CRC=00000001\r\n" +
            "HardwareID=300\r\n" +
            "1=11\r\n" +
            "2=22\r\n" +
            "\r\n" +
            // One data block only: minimal = maximal block, so the section is left out.
            "[SINGLE]\r\n" +
            "Blocks=0001\r\n" +
            "1=33\r\n";

        static byte[] Frame(int Block, params byte[] Data)
        {
            // { 123, block high, block low, size, data..., sum of the bytes between 123 and sum, 125 }
            var Bytes = new List<byte> { 123, (byte)(Block >> 8), (byte)Block, (byte)Data.Length };
            Bytes.AddRange(Data);
            // Skip(1) leaves the 123 start byte out of the sum, and the byte cast keeps the sum
            // modulo 256. For block 10 with data 1..5: 0 + 10 + 5 + 1 + 2 + 3 + 4 + 5 = 30 = 0x1E,
            // as the literal frame below expects.
            Bytes.Add((byte)Bytes.Skip(1).Sum(b => b));
            Bytes.Add(125);
            return Bytes.ToArray();
        }

        [Fact]
        public void Version_Upgrade_File_Plain_And_Encrypted_Gives_Sections_Blocks_And_Progress()
        {
            string Ini = Path.Combine(Dir, "version.ini");
            File.WriteAllText(Ini, Version_File);
            string Ncr = Path.Combine(Dir, "version.ncr");
            using (var Des = new DESCryptoServiceProvider())
            {
                // The chained assignment gives Key and IV the same eight ASCII bytes. The manager
                // must decrypt with these same values, since both files have to give identical
                // results.
                Des.Key = Des.IV = Encoding.ASCII.GetBytes("CHANGEME");
                using (var Out = new FileStream(Ncr, FileMode.Create))
                using (var Crypt = new CryptoStream(Out, Des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // The cipher input is UTF-8, and File.WriteAllText also writes UTF-8 without a
                    // BOM by default, so both files hold the same text bytes for this ASCII
                    // content.
                    byte[] Plain = Encoding.UTF8.GetBytes(Version_File);
                    Crypt.Write(Plain, 0, Plain.Length);
                }
            }
            // DES with the default PKCS7 padding always adds one to eight bytes, so the length
            // differs from the text's. This shows the .ncr is not a plain copy.
            Assert.NotEqual(Version_File.Length, new FileInfo(Ncr).Length);
            // The path the manager uses for its decrypted copy. The loop asserts it is gone after
            // each construction.
            string Decrypted_Temp = Path.Combine(Path.GetTempPath(), "TempVersion.INI");

            // Every assertion in the loop runs once for the plain file and once for the encrypted
            // one.
            foreach (string Name in new[] { Ini, Ncr })
            {
                var Manager = new Version_Upgrade_Manager(Name);
                Assert.True(Manager.Is_File_Valid, Name);
                // The decrypted copy is removed once read.
                Assert.False(File.Exists(Decrypted_Temp));
                // What fills the version box.
                Assert.Equal(new[] { "VERSION_2.05 BOOT_1.01", "VERSION_2.06 BOOT_1.01" }, Manager.Get_Sections_Names_List());

                const string V5 = "VERSION_2.05 BOOT_1.01";
                // Info block 0xFFFD: Blocks (as written, hex) + CRC (hex) + HardwareID (decimal, as 4 hex digits).
                byte[] Info = Manager.Get_Block_Data(0xFFFD, V5);
                // Worked: Blocks 0003 gives 00 03, CRC gives 1A 2B 3C 4D, HardwareID 7 gives 00
                // 07, and the size is 8. The sum 0xFF + 0xFD + 8 + 3 + 0x1A + 0x2B + 0x3C + 0x4D +
                // 7 = 0x2DC keeps its low byte, 0xDC.
                Assert.Equal(new byte[] { 123, 0xFF, 0xFD, 8, 0x00, 0x03, 0x1A, 0x2B, 0x3C, 0x4D, 0x00, 0x07, 0xDC, 125 }, Info);
                Assert.Equal(Frame(0xFFFD, 0x00, 0x02, 0x00, 0x00, 0x00, 0x01, 0x01, 0x2C),
                    Manager.Get_Block_Data(0xFFFD, "VERSION_2.06 BOOT_1.01"));
                // Data blocks: key numbers are decimal, data is hex.
                Assert.Equal(new byte[] { 123, 0x00, 0x0A, 5, 1, 2, 3, 4, 5, 0x1E, 125 }, Manager.Get_Block_Data(10, V5));
                // Block 11's data A0B1C2 gives three bytes, so its size byte is 3.
                Assert.Equal(Frame(11, 0xA0, 0xB1, 0xC2), Manager.Get_Block_Data(11, V5));
                Assert.Equal(Frame(2, 0x22), Manager.Get_Block_Data(2, "VERSION_2.06 BOOT_1.01"));
                // 0xFFFF in a known section is the end marker { 1 }.
                Assert.Equal(new byte[] { 1 }, Manager.Get_Block_Data(0xFFFF, V5));

                // Unknown block, unknown section or the dropped section: 256 bytes of FF
                // (size byte 256 % 256 = 0).
                byte[] FF = Enumerable.Repeat((byte)0xFF, 256).ToArray();
                byte[] Empty = Frame(99, FF);
                // The length is 4 header bytes + 256 data bytes + sum + end byte = 262.
                Assert.Equal(262, Empty.Length);
                Assert.Equal(new byte[] { 123, 0, 99, 0 }, Empty.Take(4));
                // The 256 FF bytes sum to 65280, a multiple of 256, so the checksum at index 260
                // equals the block byte 99.
                Assert.Equal(99, Empty[260]);
                Assert.Equal(Empty, Manager.Get_Block_Data(99, V5));
                Assert.Equal(Empty, Manager.Get_Block_Data(99, "NO SUCH VERSION"));
                // SINGLE was dropped, so even its existing block 1 gets the FF filler.
                Assert.Equal(Frame(1, FF), Manager.Get_Block_Data(1, "SINGLE"));

                // Progress: (maximal - block) * 100 / (maximal - minimal), block clamped to
                // [minimal, maximal]; 0 for an unknown section.
                Assert.Equal(100f, Manager.Calculate_Progress_Percentage(10, V5));
                Assert.Equal(50f, Manager.Calculate_Progress_Percentage(11, V5));
                Assert.Equal(0f, Manager.Calculate_Progress_Percentage(12, V5));
                Assert.Equal(100f, Manager.Calculate_Progress_Percentage(3, V5));
                Assert.Equal(0f, Manager.Calculate_Progress_Percentage(0xFFFD, V5));
                Assert.Equal(0f, Manager.Calculate_Progress_Percentage(2, "VERSION_2.06 BOOT_1.01"));
                Assert.Equal(0f, Manager.Calculate_Progress_Percentage(11, "NO SUCH VERSION"));
                // The section object gives the same value on its own; index 0 is the first kept
                // section in file order.
                Assert.Equal(50f, Manager.Sections_Data_List[0].Calculate_Progress_Percentage(11));
            }

            // A file without any usable section is not valid.
            File.WriteAllText(Ini, "[SINGLE]\r\n1=33\r\n");
            Assert.False(new Version_Upgrade_Manager(Ini).Is_File_Valid);
            Assert.False(new Version_Upgrade_Manager(Path.Combine(Dir, "missing.ncr")).Is_File_Valid);
        }
    }
}
