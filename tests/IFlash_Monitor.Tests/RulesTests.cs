using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace IFlash_Monitor.Tests
{
    /// <summary>The rules the program's jobs rest on: record layouts, area scaling, validity,
    /// CSV headers, message splitting, the device search cycle and GPS decoding.</summary>
    public class RulesTests
    {
        static POD_Struct Pod(uint id)
        {
            return new POD_Struct
            {
                POD_Id = id, POD_Latitude = 32123456, POD_Longitude = -34987654, POD_Heading = 275,
                POD_Type = 0x83, POD_Speed = 90, POD_Area = 20, POD_Far_Alert_Radios = 200, POD_Near_Alert_Radios = 50,
                POD_Year = 27, POD_Month = 12, POD_Day = 31, POD_Hour = 23, POD_Minute = 59
            };
        }

        /// <summary>The values of every public field but the ones named, in declaration order.</summary>
        static object[] Fields(object o, params string[] skip)
        {
            return o.GetType().GetFields().Where(f => !skip.Contains(f.Name)).Select(f => f.GetValue(o)).ToArray();
        }

        static readonly string[] Not_Sent = { "POD_Name", "Last_Update_Time", "Is_Update" };

        /// <summary>Chars to bytes the way Enet3_Manager.Send_Enet3_Command does.</summary>
        static List<byte> Bytes(string s) { return s.Select(c => Convert.ToByte(c)).ToList(); }

        [Fact]
        public void Pod_And_Global_Parameters_Layouts_Round_Trip()
        {
            POD_Struct A = Pod(0x1234), B = Pod(0x0042);
            B.POD_Latitude = -1; B.POD_Heading = 9999;

            // Binary, non-IPoly: 22 bytes, 2-byte Id, all fields big-endian, one char per byte.
            string Bin_A = Global_Functions.Get_POD_As_Binary_String(A, false);
            Assert.Equal(22, Bin_A.Length);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x01, 0xEA, 0x2A, 0x40 }, Bytes(Bin_A).Take(6));
            List<POD_Struct> Read = Global_Functions.Get_PODs_List_From_Binary_Data(
                Bytes(Bin_A + Global_Functions.Get_POD_As_Binary_String(B, false) + Bin_A), false);
            Assert.Equal(2, Read.Count); // the repeated Id is dropped
            Assert.Equal(Fields(A, Not_Sent), Fields(Read[0], Not_Sent));
            Assert.Equal(Fields(B, Not_Sent), Fields(Read[1], Not_Sent));

            // Binary, IPoly: 24 bytes with a 4-byte Id; without IPoly only the low 2 Id bytes go.
            POD_Struct Big = Pod(0x01E240AB);
            string Bin_Big = Global_Functions.Get_POD_As_Binary_String(Big, true);
            Assert.Equal(24, Bin_Big.Length);
            Assert.Equal(Fields(Big, Not_Sent), Fields(Global_Functions.Get_PODs_List_From_Binary_Data(Bytes(Bin_Big), true).Single(), Not_Sent));
            Assert.Equal(0x40ABu, Global_Functions.Get_PODs_List_From_Binary_Data(
                Bytes(Global_Functions.Get_POD_As_Binary_String(Big, false)), false).Single().POD_Id);

            // Text: two upper-case hex digits per byte; 44 chars is read as non-IPoly, 48 as IPoly.
            string Text_A = Global_Functions.Get_POD_As_Text_String(A, false);
            Assert.Equal(string.Concat(Bytes(Bin_A).Select(b => b.ToString("X2"))), Text_A);
            Assert.Equal(Fields(A, Not_Sent), Fields(Global_Functions.Get_PODs_List_From_File_Data(Text_A).Single(), Not_Sent));
            string Text_Big = Global_Functions.Get_POD_As_Text_String(Big, true);
            Assert.Equal(48, Text_Big.Length);
            Assert.Equal(Fields(Big, Not_Sent), Fields(Global_Functions.Get_PODs_List_From_File_Data(Text_Big).Single(), Not_Sent));

            // Global parameters: every sent field set to a distinct non-default value.
            Global_Params_Struct GP = new Global_Params_Struct();
            int i = 0;
            foreach (var f in typeof(Global_Params_Struct).GetFields())
                f.SetValue(GP, f.FieldType == typeof(ushort) ? (object)(ushort)(0x1100 + 0x0101 * i++) : (byte)(0x30 + i++));
            List<byte> Bin_GP = Global_Functions.Get_Global_Parametrs_Object_As_Binary_List(GP);
            Assert.Equal(28, Bin_GP.Count); // 4 sixteen-bit fields + 20 one-byte fields
            Assert.Equal(new byte[] { (byte)(GP.Max_Message_Size >> 8), (byte)GP.Max_Message_Size }, Bin_GP.Take(2));
            Assert.Equal(Fields(GP, "LUSN"), Fields(Global_Functions.Get_Global_Parameters_Object_From_Binary_Data(Bin_GP), "LUSN"));
            string Text_GP = Global_Functions.Get_Global_Parameters_As_Text_String(GP);
            Assert.Equal(string.Concat(Bin_GP.Select(b => b.ToString("X2"))), Text_GP);
            Assert.Equal(Fields(GP, "LUSN"), Fields(Global_Functions.Get_Global_Parameters_Object_From_File_Data(Text_GP), "LUSN"));
            // A pair that is not hex is skipped alone; the pairs after it are still read.
            Assert.Equal(Fields(GP, "LUSN"), Fields(Global_Functions.Get_Global_Parameters_Object_From_File_Data("ZZ" + Text_GP), "LUSN"));

            // Fewer than 14 bytes is no settings; fields past a short end take their defaults.
            Assert.Null(Global_Functions.Get_Global_Parameters_Object_From_Binary_Data(Bin_GP.Take(13).ToList()));
            Global_Params_Struct Short = Global_Functions.Get_Global_Parameters_Object_From_Binary_Data(Bin_GP.Take(14).ToList());
            Assert.Equal(GP.Send_Event_When_Car_Stays_In_POD_Area, Short.Send_Event_When_Car_Stays_In_POD_Area);
            Assert.Equal(300, Short.Stays_In_POD_Area_Debounce_Time);
            Assert.Equal(20, Short.Speed_Exceeding_Percent);
        }

        [Fact]
        public void Pod_Area_Scaling()
        {
            // (type before, area in metres) -> (type after, stored byte, area read back)
            var Cases = new[]
            {
                new { Type = 0x83, Area = 0u,     New_Type = 0x03, Stored = 0,   Back = "0" },     // flag cleared
                new { Type = 0x83, Area = 255u,   New_Type = 0x03, Stored = 255, Back = "255" },   // largest unscaled
                new { Type = 0x03, Area = 256u,   New_Type = 0x83, Stored = 5,   Back = "250" },   // first scaled
                new { Type = 0x02, Area = 1020u,  New_Type = 0x82, Stored = 20,  Back = "1000" },  // rounded
                new { Type = 0x01, Area = 12750u, New_Type = 0x81, Stored = 255, Back = "12750" }, // largest scaled
                new { Type = 0x01, Area = 50000u, New_Type = 0x81, Stored = 255, Back = "12750" }, // clamped
            };
            foreach (var c in Cases)
            {
                POD_Struct P = new POD_Struct { POD_Type = (byte)c.Type };
                Global_Functions.Set_POD_Area(ref P, c.Area);
                Assert.Equal(new object[] { c.Area, (byte)c.New_Type, (byte)c.Stored, c.Back },
                             new object[] { c.Area, P.POD_Type, P.POD_Area, Global_Functions.Get_POD_Area_As_String(P) });
            }
            Assert.Equal("0", Global_Functions.Get_POD_Area_As_String(null));
        }

        [Fact]
        public void Pod_Validity_Rules()
        {
            Func<Action<POD_Struct>, bool> Valid = change =>
            {
                POD_Struct P = Pod(1);
                P.POD_Latitude = 90000000; P.POD_Longitude = -180000000; P.POD_Heading = 359;
                change(P);
                return Global_Functions.Is_POD_Valid(P);
            };

            Assert.True(Valid(p => { }));
            Assert.True(Valid(p => { p.POD_Latitude = -90000000; p.POD_Longitude = 180000000; p.POD_Heading = 0; }));
            Assert.True(Valid(p => { p.POD_Heading = 999; }));
            Assert.True(Global_Functions.Is_POD_Valid(new POD_Struct { POD_Id = 7 })); // heading 9999, dates all 99

            Assert.False(Global_Functions.Is_POD_Valid(null));
            Assert.False(Valid(p => p.POD_Latitude = 91000000));
            Assert.False(Valid(p => p.POD_Latitude = -91000000));
            Assert.False(Valid(p => p.POD_Longitude = 181000000));
            Assert.False(Valid(p => p.POD_Longitude = -181000000));
            Assert.False(Valid(p => p.POD_Heading = 360));
            Assert.False(Valid(p => p.POD_Heading = 1000));
            Assert.False(Valid(p => p.POD_Id = 0));
            Assert.False(Valid(p => p.POD_Month = 13));
            Assert.False(Valid(p => p.POD_Day = 32));
            Assert.False(Valid(p => p.POD_Hour = 24));
            Assert.False(Valid(p => p.POD_Minute = 60));
        }

        [Fact]
        public void Csv_Header_Finder()
        {
            Func<string, CSV_COLUMNS_DETAILS_OBJECT> Find = text =>
            {
                string File_Name = Path.Combine(Path.GetTempPath(), "RulesTests_" + Guid.NewGuid().ToString("N") + ".csv");
                File.WriteAllText(File_Name, text);
                try { return Global_Functions.Get_CSV_Columns_Details(File_Name); }
                finally { File.Delete(File_Name); }
            };
            Func<CSV_COLUMNS_DETAILS_OBJECT, int[]> Cols = d => new[] { d.Col_ID, d.Col_Latitude, d.Col_Longitude, d.Col_Type,
                d.Col_Speed, d.Col_Direction, d.Col_Radius, d.Col_Far_Radius, d.Col_Near_Radius, d.Col_Description, d.minColumns };

            // Full names, any order and case, quoted; the header line need not be the first.
            var D = Find("Exported PODs list\r\n" +
                         "\"Description\",latitude,Speed,id,\"Longitude\",TYPE,heading,Far Radius,near radius,Radius,Notes\r\n" +
                         "Gate,32.1,50,1,34.8,0,90,200,50,100,x\r\n");
            //                    ID Lat Lon Type Speed Dir Rad Far Near Desc min(last recognised)
            Assert.Equal(new[] { 3, 1, 4, 5, 2, 6, 9, 7, 8, 0, 9 }, Cols(D));

            // Short names LAT / LONG, DIRECTION, AREA; columns not present stay -1.
            D = Find("long,Direction,lat,AREA\n1,2,3,4\n");
            Assert.Equal(new[] { -1, 2, 0, -1, -1, 1, 3, -1, -1, -1, 3 }, Cols(D));

            // No line with both coordinate headers gives null.
            Assert.Null(Find("ID,TYPE,SPEED,DESCRIPTION\n1,0,50,Gate\n"));
            Assert.Null(Find("ID,LAT,SPEED\n1,32.1,50\n"));
        }

        /// <summary>Splits a sent message into its header (5 fields with their commas) and payload.</summary>
        static string[] Head_And_Payload(string Message)
        {
            int p = -1;
            for (int k = 0; k < 5; k++) p = Message.IndexOf(',', p + 1);
            return new[] { Message.Substring(0, p + 1), Message.Substring(p + 1) };
        }

        [Fact]
        public void Send_PODs_Messages_Split_And_Headers()
        {
            List<POD_Struct> PODs = Enumerable.Range(1, 5).Select(i => Pod((uint)i)).ToList();
            Communication_Details_Manager.Reset_Communication_Type(); // an I-Flash: 2-byte Ids

            // Text: header with placeholders is 35 chars + 4 LUSN hex digits, a POD is 44 chars, so
            // 39 + 2 * 44 = 127 fits exactly two PODs per message.
            List<string> Msgs = Message_Builder.Prepare_Send_PODs_Commands(PODs, false, 127, true, 24, 0x1234);
            var Parts = Msgs.Select(Head_And_Payload).ToList();
            Assert.Equal(new[] { "24,500,0,0,1,", "24,501,0,0,2,", "24,501,0,1,3," }, Parts.Select(x => x[0]));
            Assert.All(Parts, x => Assert.StartsWith("1234", x[1]));
            Assert.Equal(new[] { 2, 2, 1 }, Parts.Select(x => (x[1].Length - 4) / 44));
            Assert.Equal(string.Concat(PODs.Select(p => Global_Functions.Get_POD_As_Text_String(p, false))),
                         string.Concat(Parts.Select(x => x[1].Substring(4))));

            // Binary: LUSN above 255 goes as the two chars 0x12, 0x34; no 500 without Delete_And_Update.
            Msgs = Message_Builder.Prepare_Send_PODs_Commands(PODs, true, 37 + 2 * 22, false, 24, 0x1234);
            Parts = Msgs.Select(Head_And_Payload).ToList();
            Assert.Equal(new[] { "24,501,1,0,1,", "24,501,1,0,2,", "24,501,1,1,3," }, Parts.Select(x => x[0]));
            Assert.All(Parts, x => Assert.Equal("\u0012\u0034", x[1].Substring(0, 2)));
            Assert.Equal(PODs.Select(p => p.POD_Id),
                Global_Functions.Get_PODs_List_From_Binary_Data(Bytes(string.Concat(Parts.Select(x => x[1].Substring(2)))), false).Select(p => p.POD_Id));

            // A POD longer than the limit is never split: one message each.
            Msgs = Message_Builder.Prepare_Send_PODs_Commands(PODs.Take(3).ToList(), false, 10, true, 36, 5);
            Assert.Equal(new[] { "36,500,0,0,1,00050001", "36,501,0,0,2,00050002", "36,501,0,1,3,00050003" },
                         Msgs.Select(m => m.Substring(0, 21)));
            Assert.Empty(Message_Builder.Prepare_Send_PODs_Commands(new List<POD_Struct>(), false, 1000, true, 24, 1));
            Assert.Empty(Message_Builder.Prepare_Send_PODs_Commands(null, false, 1000, true, 24, 1));

            // The layout follows the device: an I-Poly state sends 4-byte Ids.
            Communication_Details_Manager.Try_Search_Next_Communication_Type();
            Communication_Details_Manager.Try_Search_Next_Communication_Type();
            Assert.True(Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device());
            POD_Struct Big = Pod(0x01E240AB);
            Assert.Equal("32,500,0,1,1,1234" + Global_Functions.Get_POD_As_Text_String(Big, true),
                Message_Builder.Prepare_Send_PODs_Commands(new List<POD_Struct> { Big }, false, 1000, true, 32, 0x1234).Single());

            // The IPoly variant: 750 / 751, always the IPoly layout whatever the device.
            Communication_Details_Manager.Reset_Communication_Type();
            Msgs = Message_Builder.Prepare_Send_IPoly_PODs_Commands_From_Config_Application(PODs.Take(3).ToList(), false, 39 + 2 * 48, true, 32, 0x0102);
            Parts = Msgs.Select(Head_And_Payload).ToList();
            Assert.Equal(new[] { "32,750,0,0,1,", "32,751,0,1,2," }, Parts.Select(x => x[0]));
            Assert.Equal(string.Concat(PODs.Take(3).Select(p => Global_Functions.Get_POD_As_Text_String(p, true))),
                         string.Concat(Parts.Select(x => x[1].Substring(4))));
            string Bin = Message_Builder.Prepare_Send_IPoly_PODs_Commands_From_Config_Application(new List<POD_Struct> { Big }, true, 1000, false, 32, 0x1234).Single();
            Assert.Equal("32,751,1,1,1,\u0012\u0034" + Global_Functions.Get_POD_As_Binary_String(Big, true), Bin);
        }

        [Fact]
        public void Communication_Type_Search_Cycle()
        {
            var Search = new[]
            {
                new { Name = "Zaltazo IFlash", Id = 24, Zaltazo = true, IPoly = false, Found = Search_Communication_Type_Options.I_FLASH_ZALTAZO },
                new { Name = "Generic IFlash", Id = 24, Zaltazo = false, IPoly = false, Found = Search_Communication_Type_Options.I_FLASH_GENERIC },
                new { Name = "Zaltazo IPoly 40K", Id = 32, Zaltazo = true, IPoly = true, Found = Search_Communication_Type_Options.I_POLY_40K_ZALTAZO },
                new { Name = "Generic IPoly 40K", Id = 32, Zaltazo = false, IPoly = true, Found = Search_Communication_Type_Options.I_POLY_40K_GENERIC },
                new { Name = "Zaltazo MFlash", Id = 36, Zaltazo = true, IPoly = false, Found = Search_Communication_Type_Options.M_FLASH_ZALTAZO },
                new { Name = "Generic MFlash", Id = 36, Zaltazo = false, IPoly = false, Found = Search_Communication_Type_Options.M_FLASH_GENERIC },
                new { Name = "Zaltazo SuperSmart Flash", Id = 33, Zaltazo = true, IPoly = false, Found = Search_Communication_Type_Options.SUPER_SMART_ZALTAZO },
            };
            // Name, device id, Zaltazo flag (twice), IPoly flag, retries, timeout of the current state.
            Func<object[]> Now = () =>
            {
                var d = Communication_Details_Manager.Get_Communication_Details();
                return new object[] { Communication_Details_Manager.Get_Current_Device_Description(), (int)Communication_Details_Manager.Get_Device_ID(),
                    (int)d.Device_ID, Communication_Details_Manager.Is_Zaltazo_Communication(), d.Is_Zaltazo,
                    Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device(),
                    Communication_Details_Manager.Get_Max_Retries_To_Send_Message(), Communication_Details_Manager.Get_Send_Message_Time_Interval() };
            };
            var Saved_Type = Registry_Manager.Registry_Settings.Communication_Type;
            string Saved_Port = Registry_Manager.Registry_Settings.Comm_Number;
            try
            {
                // The seven search states in order, 1 retry / 25 each; the last step wraps and says false.
                Communication_Details_Manager.Reset_Communication_Type();
                for (int k = 0; k < Search.Length; k++)
                {
                    var s = Search[k];
                    Assert.Equal(new object[] { "Search " + s.Name, s.Id, s.Id, s.Zaltazo, s.Zaltazo, s.IPoly, 1, 25 }, Now());
                    Assert.Equal(k < Search.Length - 1, Communication_Details_Manager.Try_Search_Next_Communication_Type());
                }
                Assert.Equal("Search Zaltazo IFlash", Communication_Details_Manager.Get_Current_Device_Description());

                // Saving turns each search state into its found state: 3 retries / 300, and a found
                // state is outside the cycle (false, unchanged), saving it again keeps it.
                for (int k = 0; k < Search.Length; k++)
                {
                    var s = Search[k];
                    Communication_Details_Manager.Reset_Communication_Type();
                    for (int j = 0; j < k; j++) Communication_Details_Manager.Try_Search_Next_Communication_Type();
                    Communication_Details_Manager.Save_Current_Communication_Type("COM7");
                    Assert.Equal(s.Found, Registry_Manager.Registry_Settings.Communication_Type);
                    Assert.Equal("COM7", Registry_Manager.Registry_Settings.Comm_Number);
                    object[] Found = { s.Name, s.Id, s.Id, s.Zaltazo, s.Zaltazo, s.IPoly, 3, 300 };
                    Assert.Equal(Found, Now());
                    Assert.False(Communication_Details_Manager.Try_Search_Next_Communication_Type());
                    Communication_Details_Manager.Save_Current_Communication_Type("COM7");
                    Assert.Equal(s.Found, Registry_Manager.Registry_Settings.Communication_Type);
                    Assert.Equal(Found, Now());
                }
            }
            finally
            {
                Registry_Manager.Save_Application_Settings_In_Registry(Saved_Type, Saved_Port);
                Communication_Details_Manager.Reset_Communication_Type();
            }
        }

        [Fact]
        public void Gps_Coordinate_Decoding()
        {
            // 32 degrees 30.5 minutes: byte 0 degrees, byte 1 minutes << 2, then 5000 (1/10000 minute)
            // low byte first; read from an offset. 30.5' = 0.508333 degrees, truncated.
            Assert.Equal(32508333, Global_Functions.Convert_GPS_LatLong(new List<byte> { 0xAA, 32, 30 << 2, 0x88, 0x13 }, 1));
            // Bit 0x02 of byte 1 makes the whole value negative.
            Assert.Equal(-32508333, Global_Functions.Convert_GPS_LatLong(new List<byte> { 32, (30 << 2) | 0x02, 0x88, 0x13 }, 0));
        }
    }
}
