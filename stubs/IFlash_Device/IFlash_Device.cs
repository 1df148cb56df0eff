// A plain stand-in for the IFlash unit (device), for running and testing IFlash Monitor without
// hardware. It speaks the unit's side of the serial protocol that Enet3_Manager, Message_Builder
// and Incoming_Message_Parser use: real framing and real state (PODs by id, LUSN, global
// parameter bytes), no canned answers.
//
//   mono IFlash_Device.exe PORT [iflash|ipoly|mflash|supersmart] [generic]
//
// PORT is the unit's end of a socat pair of pseudo-terminals (raw, echo=0); it is opened as a
// plain file. One line is printed per command handled. Lines on standard input send unsolicited
// frames (type "help" for the list); "quit" ends the unit. At the end of standard input the unit
// keeps running until it is killed.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace IFlash_Device
{
    class Program
    {
        const byte SW_MAJOR = 2, SW_MINOR = 5, HW_MAJOR = 1, HW_MINOR = 0;
        const int MAX_RECORDS_IN_FRAME = 40;
        const int GLOBAL_PARAMS_SIZE = 28;

        static string Model_Name = "iflash";
        static byte Device_ID = 24;
        static bool Is_Zaltazo = true;
        static bool Is_IPoly = false;
        static int Max_PODs = 500;

        // State: the records are kept in the unit's own layout (22 bytes, 24 on IPoly), by id; the
        // global parameters are the 28 bytes of Get_Global_Parametrs_Object_As_Binary_List.
        static SortedDictionary<uint, byte[]> PODs = new SortedDictionary<uint, byte[]>();
        static ushort LUSN = 1;
        static byte[] Global_Params = Get_Default_Global_Params();

        static FileStream Port_Writer;
        static readonly object Port_Lock = new object();
        static BlockingCollection<byte> Port_Bytes = new BlockingCollection<byte>();

        static int Main(string[] args)
        {
            bool Generic = false;
            if (args.Length < 1)
            {
                return Usage();
            }
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "iflash": Model_Name = "iflash"; Device_ID = 24; break;
                    case "ipoly": Model_Name = "ipoly"; Device_ID = 32; break;
                    case "mflash": Model_Name = "mflash"; Device_ID = 36; break;
                    case "supersmart": Model_Name = "supersmart"; Device_ID = 33; break;
                    case "generic": Generic = true; break;
                    case "zaltazo": Generic = false; break;
                    default: return Usage();
                }
            }
            if (Model_Name == "supersmart" && Generic)
            {
                Console.Error.WriteLine("supersmart talks Zaltazo only.");
                return 2;
            }
            Is_Zaltazo = !Generic;
            Is_IPoly = (Model_Name == "ipoly");
            Max_PODs = Is_IPoly ? 40000 : 500;

            FileStream Port_Reader;
            try
            {
                Port_Reader = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                Port_Writer = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot open " + args[0] + ": " + ex.Message);
                return 1;
            }

            Print("IFlash unit stand-in: " + Model_Name + " (device id " + Device_ID + ") over " + (Is_Zaltazo ? "Zaltazo" : "generic") +
                  " on " + args[0] + ", SV " + SW_MAJOR + "." + SW_MINOR.ToString("00") + ", HV " + HW_MAJOR + "." + HW_MINOR.ToString("00") + ". Type help for the input lines.");

            Thread Reader = new Thread(() => Read_Port(Port_Reader));
            Reader.IsBackground = true;
            Reader.Start();
            Thread Worker = new Thread(Process_Port_Bytes);
            Worker.IsBackground = true;
            Worker.Start();

            string Line;
            while ((Line = Console.ReadLine()) != null)
            {
                Line = Line.Trim();
                if (Line == "")
                {
                    continue;
                }
                if (Line == "quit")
                {
                    Environment.Exit(0);
                }
                try
                {
                    Handle_Input_Line(Line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                }
                catch (Exception ex)
                {
                    Print("Bad line \"" + Line + "\": " + ex.Message);
                }
            }
            // Standard input has ended: keep serving the port until killed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// One line on standard output; a closed output does not stop the unit.
        /// </summary>
        static void Print(string Line)
        {
            try
            {
                Console.WriteLine(Line);
            }
            catch
            {
            }
        }

        static int Usage()
        {
            Console.Error.WriteLine("Usage: IFlash_Device.exe PORT [iflash|ipoly|mflash|supersmart] [generic]");
            return 2;
        }

        #region Serial line

        static void Read_Port(FileStream Port_Reader)
        {
            byte[] Buffer = new byte[1024];
            try
            {
                while (true)
                {
                    int Count = Port_Reader.Read(Buffer, 0, Buffer.Length);
                    if (Count <= 0)
                    {
                        break;
                    }
                    for (int i = 0; i < Count; i++)
                    {
                        Port_Bytes.Add(Buffer[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Print("Port read failed: " + ex.Message);
            }
            Print("The port is closed; the unit stops.");
            Environment.Exit(1);
        }

        static void Write_Port(byte[] Data)
        {
            lock (Port_Lock)
            {
                Port_Writer.Write(Data, 0, Data.Length);
                Port_Writer.Flush();
            }
        }

        /// <summary>
        /// Unescapes '&lt;' ... '&gt;' frames the way Enet3_Manager does: a '&lt;' always starts a
        /// new frame, 0x10 0x01 / 0x02 / 0x10 stand for '&lt;', '&gt;' and 0x10, bytes outside a
        /// frame are dropped.
        /// </summary>
        static void Process_Port_Bytes()
        {
            List<byte> Frame = new List<byte>();
            bool In_Frame = false;
            bool Pad = false;
            while (true)
            {
                byte b = Port_Bytes.Take();
                if (b == (byte)'<')
                {
                    Frame.Clear();
                    In_Frame = true;
                    Pad = false;
                }
                else if (!In_Frame)
                {
                }
                else if (b == (byte)'>')
                {
                    In_Frame = false;
                    try
                    {
                        Handle_Frame(Frame.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Print("Frame not handled: " + ex.Message);
                    }
                }
                else if (Pad)
                {
                    Pad = false;
                    if (b == 0x01) Frame.Add((byte)'<');
                    else if (b == 0x02) Frame.Add((byte)'>');
                    else if (b == 0x10) Frame.Add(0x10);
                    else In_Frame = false;
                }
                else if (b == 0x10)
                {
                    Pad = true;
                }
                else
                {
                    Frame.Add(b);
                }
            }
        }

        static void Add_Escaped(List<byte> Raw, byte b)
        {
            if (b == (byte)'<') { Raw.Add(0x10); Raw.Add(0x01); }
            else if (b == (byte)'>') { Raw.Add(0x10); Raw.Add(0x02); }
            else if (b == 0x10) { Raw.Add(0x10); Raw.Add(0x10); }
            else Raw.Add(b);
        }

        /// <summary>
        /// '&lt;', the escaped payload and its byte sum, '&gt;'.
        /// </summary>
        static void Send_Frame(List<byte> Payload)
        {
            List<byte> Raw = new List<byte>();
            byte Sum = 0;
            Raw.Add((byte)'<');
            foreach (byte b in Payload)
            {
                Sum += b;
                Add_Escaped(Raw, b);
            }
            Add_Escaped(Raw, Sum);
            Raw.Add((byte)'>');
            Write_Port(Raw.ToArray());
        }

        static List<byte> Get_Message_Header()
        {
            return new List<byte> { 0, 0x30, 0x03, Device_ID };
        }

        /// <summary>
        /// Generic "code,format,last,msgnum," + data, Zaltazo the same after "S,A,". The data is
        /// raw in binary format, two upper-case hex digits per byte otherwise.
        /// </summary>
        static void Send_Message(int Code, bool Binary, int Last, int Message_Number, IList<byte> Data)
        {
            List<byte> Payload = Get_Message_Header();
            string Text = (Is_Zaltazo ? "S,A," : "") + Code + "," + (Binary ? "1" : "0") + "," + Last + "," + Message_Number + ",";
            Payload.AddRange(Encoding.ASCII.GetBytes(Text));
            foreach (byte b in Data)
            {
                if (Binary) Payload.Add(b);
                else Payload.AddRange(Encoding.ASCII.GetBytes(b.ToString("X2")));
            }
            Send_Frame(Payload);
        }

        static void Send_Special_Ack(bool OK)
        {
            List<byte> Payload = Get_Message_Header();
            string Text;
            if (Is_Zaltazo) Text = OK ? "S,A,154,1,,UNLOCKANSW" : "S,A,154,0,,UNLOCKACK";
            else Text = OK ? "154,1" : "154,0";
            Payload.AddRange(Encoding.ASCII.GetBytes(Text));
            Send_Frame(Payload);
        }

        #endregion

        #region Commands

        /// <summary>
        /// A command frame is 0, APID (2), device id, "DevID,code,format,last,msgid," + payload,
        /// checksum. Frames for another APID or device id, and ACK / NACK frames, are ignored.
        /// </summary>
        static void Handle_Frame(byte[] F)
        {
            if (F.Length < 6)
            {
                return;
            }
            byte Sum = 0;
            for (int i = 0; i < F.Length - 1; i++)
            {
                Sum += F[i];
            }
            if (Sum != F[F.Length - 1])
            {
                Print("Frame with a wrong checksum ignored.");
                return;
            }
            if (F[0] != 0 || F[1] != (Is_Zaltazo ? 0x2C : 0x30) || F[2] != (Is_Zaltazo ? 0xF2 : 0x03) || F[3] != Device_ID)
            {
                return;
            }

            int Pos = 4;
            int End = F.Length - 1;
            string[] Fields = new string[5];
            for (int f = 0; f < 5; f++)
            {
                int Start = Pos;
                while (Pos < End && F[Pos] != (byte)',') Pos++;
                if (Pos >= End)
                {
                    Print("Command without its five fields ignored.");
                    return;
                }
                Fields[f] = Encoding.ASCII.GetString(F, Start, Pos - Start);
                Pos++;
            }
            int Code = int.Parse(Fields[1], CultureInfo.InvariantCulture);
            bool Binary = (Fields[2].Trim() != "0");
            List<byte> Payload = new List<byte>();
            if (Binary)
            {
                for (int i = Pos; i < End; i++) Payload.Add(F[i]);
            }
            else
            {
                for (int i = Pos; i + 1 < End; i += 2) Payload.Add(Convert.ToByte(Encoding.ASCII.GetString(F, i, 2), 16));
            }
            Handle_Command(Code, Binary, Payload);
        }

        static void Handle_Command(int Code, bool Binary, List<byte> Payload)
        {
            string Format = Binary ? "" : " (hex)";
            switch (Code)
            {
                case 508:
                    Send_Message(508, Binary, 1, 1, new byte[] { SW_MAJOR, SW_MINOR, HW_MAJOR, HW_MINOR });
                    Print("508 read version" + Format + " -> SV " + SW_MAJOR + "." + SW_MINOR.ToString("00") + ", HV " + HW_MAJOR + "." + HW_MINOR.ToString("00"));
                    break;

                case 507:
                    Send_Message(507, Binary, 1, 1, new byte[] { (byte)(LUSN >> 8), (byte)LUSN });
                    Print("507 read LUSN" + Format + " -> " + LUSN);
                    break;

                case 500:
                case 501:
                case 750:
                case 751:
                    Update_PODs(Code, Payload, Format);
                    break;

                case 504:
                    if (PODs.Count == 0)
                    {
                        Send_Special_Ack(false);
                        Print("504 load all PODs" + Format + " -> none stored, special ACK 0");
                        break;
                    }
                    List<byte[]> Records = new List<byte[]>(PODs.Values);
                    int Frames = (Records.Count + MAX_RECORDS_IN_FRAME - 1) / MAX_RECORDS_IN_FRAME;
                    for (int f = 0; f < Frames; f++)
                    {
                        List<byte> Data = new List<byte>();
                        for (int i = f * MAX_RECORDS_IN_FRAME; i < Records.Count && i < (f + 1) * MAX_RECORDS_IN_FRAME; i++)
                        {
                            Data.AddRange(Records[i]);
                        }
                        // The program reads the message number with Convert.ToByte, so it wraps
                        // past 255 (more than 10200 PODs).
                        Send_Message(504, Binary, (f == Frames - 1) ? 1 : 0, (f % 255) + 1, Data);
                    }
                    Print("504 load all PODs" + Format + " -> " + Records.Count + " PODs in " + Frames + " frame(s)");
                    break;

                case 506:
                case 510:
                    if (Payload.Count < (Is_IPoly ? 4 : 2))
                    {
                        Send_Special_Ack(false);
                        Print(Code + " without a POD id -> special ACK 0");
                        break;
                    }
                    uint ID = Get_Big_Endian(Payload, 0, Is_IPoly ? 4 : 2);
                    if (Code == 506)
                    {
                        if (PODs.ContainsKey(ID))
                        {
                            Send_Message(506, Binary, 1, 1, PODs[ID]);
                            Print("506 load POD " + ID + Format + " -> sent");
                        }
                        else
                        {
                            Send_Special_Ack(false);
                            Print("506 load POD " + ID + Format + " -> not stored, special ACK 0");
                        }
                    }
                    else
                    {
                        bool Removed = PODs.Remove(ID);
                        Send_Special_Ack(Removed);
                        Print("510 delete POD " + ID + Format + " -> " + (Removed ? "deleted, special ACK 1" : "not stored, special ACK 0") + ", " + PODs.Count + " PODs stored");
                    }
                    break;

                case 509:
                    PODs.Clear();
                    Send_Special_Ack(true);
                    Print("509 delete all PODs" + Format + " -> special ACK 1");
                    break;

                case 502:
                    if (Payload.Count < 14)
                    {
                        Send_Special_Ack(false);
                        Print("502 send global parameters" + Format + ": " + Payload.Count + " bytes, too few -> special ACK 0");
                        break;
                    }
                    for (int i = 0; i < Payload.Count && i < GLOBAL_PARAMS_SIZE; i++)
                    {
                        Global_Params[i] = Payload[i];
                    }
                    Send_Special_Ack(true);
                    Print("502 send global parameters" + Format + ": " + Payload.Count + " bytes kept -> special ACK 1");
                    break;

                case 503:
                    Send_Message(503, Binary, 1, 1, Global_Params);
                    Print("503 load global parameters" + Format + " -> " + Global_Params.Length + " bytes");
                    break;

                case 513:
                    Global_Params = Get_Default_Global_Params();
                    Send_Special_Ack(true);
                    Print("513 set global parameters to defaults" + Format + " -> special ACK 1");
                    break;

                case 512:
                    Write_Port(new byte[] { (byte)'<', 0xFF, 0xFF, 0xFF, (byte)'>' });
                    Print("512 reset" + Format + " -> ACK");
                    break;

                case 511:
                    Print("511 version upgrade" + Format + ": upgrade mode");
                    Do_Version_Upgrade();
                    break;

                default:
                    Print(Code + ": not a command of this unit, no answer");
                    break;
            }
        }

        /// <summary>
        /// 500/750 replace all PODs and take the LUSN; 501/751 add or replace by id. Both carry
        /// the LUSN in their first two payload bytes, then whole records. 750/751 records always
        /// have the 4-byte id.
        /// </summary>
        static void Update_PODs(int Code, List<byte> Payload, string Format)
        {
            bool Replace_All = (Code == 500 || Code == 750);
            int Size = (Code == 750 || Code == 751) ? 24 : Get_Record_Size();
            if (Payload.Count < 2)
            {
                Send_Special_Ack(false);
                Print(Code + " send PODs" + Format + " without the LUSN -> special ACK 0");
                return;
            }
            ushort New_LUSN = (ushort)((Payload[0] << 8) | Payload[1]);
            SortedDictionary<uint, byte[]> Result = Replace_All ? new SortedDictionary<uint, byte[]>() : new SortedDictionary<uint, byte[]>(PODs);
            int Records = 0;
            for (int i = 2; i + Size <= Payload.Count; i += Size)
            {
                byte[] Record = To_Unit_Layout(Payload.GetRange(i, Size).ToArray());
                Result[Get_Big_Endian(Record, 0, Is_IPoly ? 4 : 2)] = Record;
                Records++;
            }
            string Extra = ((Payload.Count - 2) % Size != 0) ? " (" + ((Payload.Count - 2) % Size) + " trailing bytes ignored)" : "";
            if (Result.Count > Max_PODs)
            {
                Send_Special_Ack(false);
                Print(Code + " send PODs" + Format + ": " + Records + " records" + Extra + " -> more than " + Max_PODs + " PODs, nothing stored, special ACK 0");
                return;
            }
            PODs = Result;
            if (Replace_All)
            {
                LUSN = New_LUSN;
            }
            Send_Special_Ack(true);
            Print(Code + " send PODs" + Format + ": " + Records + " records" + Extra + (Replace_All ? ", LUSN " + LUSN : "") + " -> " + PODs.Count + " PODs stored, special ACK 1");
        }

        static int Get_Record_Size()
        {
            return Is_IPoly ? 24 : 22;
        }

        /// <summary>
        /// Records differ only in the id width (4 bytes on IPoly, 2 otherwise).
        /// </summary>
        static byte[] To_Unit_Layout(byte[] Record)
        {
            if (Record.Length == Get_Record_Size())
            {
                return Record;
            }
            List<byte> Result = new List<byte>();
            if (Is_IPoly)
            {
                Result.Add(0);
                Result.Add(0);
                Result.AddRange(Record);
            }
            else
            {
                for (int i = 2; i < Record.Length; i++) Result.Add(Record[i]);
            }
            return Result.ToArray();
        }

        static uint Get_Big_Endian(IList<byte> Data, int Start, int Count)
        {
            uint Val = 0;
            for (int i = 0; i < Count; i++)
            {
                Val = (Val << 8) | Data[Start + i];
            }
            return Val;
        }

        static void Add_Big_Endian(List<byte> Data, uint Val, int Count)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                Data.Add((byte)(Val >> (8 * i)));
            }
        }

        /// <summary>
        /// The 28 bytes of Global_Params_Struct's defaults, in the order of
        /// Get_Global_Parametrs_Object_As_Binary_List (16-bit values high byte first).
        /// </summary>
        static byte[] Get_Default_Global_Params()
        {
            return new byte[]
            {
                0x03, 0xE8,     // Max_Message_Size 1000
                4,              // Alert_Volume
                0,              // Send_Data_Binary
                1,              // System_Active
                1,              // Send_Event_When_Car_Start_Moving
                1, 0x00, 0x02,  // Enter into POD area event, debounce 2
                1, 0x00, 0x02,  // Exit from POD area event, debounce 2
                1, 0x01, 0x2C,  // Stays in POD area event, debounce 300
                1,              // Send_Event_When_Car_Exceeded_Speed
                20,             // Speed_Exceeding_Percent
                0,              // Send_POD_Type_Inside_POD_Event
                45,             // POD_Range_Angle
                0,              // Keyboard_In_Opposite_State
                6,              // Led_Intesity_Level
                1, 1, 1, 1, 1, 1, 1 // DN_When_... (7 flags)
            };
        }

        #endregion

        #region Version upgrade

        /// <summary>
        /// Unframed: the unit asks for a block with '{' hi lo '}', the program answers with
        /// Version_Upgrade_Manager.ConvertToDataArray's '{' block(2) size data.. sum '}'. Block
        /// 0xFFFD carries the block count in its first two data bytes; the blocks are then asked
        /// for from the last down to 0, and '{' FF FF '}' ends the upgrade.
        /// </summary>
        static void Do_Version_Upgrade()
        {
            byte[] Info = Ask_For_Block(0xFFFD);
            if (Info == null || Info.Length < 2)
            {
                Print("511 version upgrade: no valid information block, upgrade mode left");
                return;
            }
            int Total_Blocks = (Info[0] << 8) | Info[1];
            int Total_Bytes = 0;
            for (int Block = Total_Blocks - 1; Block >= 0; Block--)
            {
                byte[] Data = Ask_For_Block((ushort)Block);
                if (Data == null)
                {
                    Print("511 version upgrade: no valid block " + Block + ", upgrade mode left");
                    return;
                }
                Total_Bytes += Data.Length;
            }
            Write_Port(new byte[] { (byte)'{', 0xFF, 0xFF, (byte)'}' });
            Print("511 version upgrade done: " + Total_Blocks + " blocks, " + Total_Bytes + " bytes, upgrade mode left");
        }

        static byte[] Ask_For_Block(ushort Block)
        {
            for (int Try = 0; Try < 10; Try++)
            {
                byte Stale;
                while (Port_Bytes.TryTake(out Stale)) { }
                Write_Port(new byte[] { (byte)'{', (byte)(Block >> 8), (byte)Block, (byte)'}' });
                byte[] Data = Read_Block_Reply(Block);
                if (Data != null)
                {
                    return Data;
                }
                Print("  block " + Block.ToString("X4") + ": wrong or no reply, asking again");
            }
            return null;
        }

        /// <summary>
        /// The size byte is the data length modulo 256 (a 256-byte block says 0), so the reply
        /// ends where the data length matches it modulo 256 and the byte after the sum is '}' and
        /// the sum (block, size and data, modulo 256) holds. Silence of half a second first, or
        /// a wrong block number, means a wrong reply.
        /// </summary>
        static byte[] Read_Block_Reply(ushort Block)
        {
            List<byte> Reply = new List<byte>();
            int Wait = 3000;
            byte b;
            while (Port_Bytes.TryTake(out b, Wait))
            {
                if (Reply.Count == 0 && b != (byte)'{')
                {
                    continue;
                }
                Reply.Add(b);
                Wait = 500;
                int Data_Length = Reply.Count - 6;
                if (Data_Length <= 0)
                {
                    continue;
                }
                if (Data_Length > Reply[3] + 512)
                {
                    return null;
                }
                if (b != (byte)'}' || Data_Length < Reply[3] || (Data_Length - Reply[3]) % 256 != 0)
                {
                    continue;
                }
                int Sum = 0;
                for (int i = 1; i < Reply.Count - 2; i++) Sum += Reply[i];
                if ((byte)Sum == Reply[Reply.Count - 2])
                {
                    if (((Reply[1] << 8) | Reply[2]) != Block) return null;
                    return Reply.GetRange(4, Data_Length).ToArray();
                }
            }
            return null;
        }

        #endregion

        #region Standard input

        static void Handle_Input_Line(string[] Words)
        {
            string Command = Words[0].ToLowerInvariant();
            List<byte> Data = new List<byte>();
            int Code;
            switch (Command)
            {
                case "help":
                    Print("gps LAT LON SPEED HEADING | enter|exit|stay|speed ID VALUE | newpod TYPE HEADING LAT LON |");
                    Print("stats ID MAXSPEED SECONDS ALLSECONDS | statsend ID MAXSPEED SECONDS | quit   (LAT, LON in degrees)");
                    return;

                case "gps":
                    Need(Words, 5);
                    Send_GPS(Get_Double(Words[1], 90), Get_Double(Words[2], 180), (byte)Get_Number(Words[3], 255), (ushort)Get_Number(Words[4], 65535));
                    Print("GPS fix sent: " + Words[1] + " " + Words[2] + ", speed " + Words[3] + ", heading " + Words[4]);
                    return;

                case "enter": Code = 520; break;
                case "exit": Code = 521; break;
                case "stay": Code = 522; break;
                case "speed": Code = 523; break;
                case "newpod": Code = 524; break;
                case "stats": Code = 525; break;
                case "statsend": Code = 526; break;
                default:
                    throw new Exception("unknown; type help");
            }

            if (Code == 524)
            {
                Need(Words, 5);
                Data.Add((byte)Get_Number(Words[1], 255));
                Add_Big_Endian(Data, Get_Number(Words[2], 65535), 2);
                Add_Big_Endian(Data, (uint)Get_Millionths(Words[3], 90), 4);
                Add_Big_Endian(Data, (uint)Get_Millionths(Words[4], 180), 4);
            }
            else
            {
                Need(Words, Code == 525 ? 5 : (Code == 526 ? 4 : 3));
                Add_Big_Endian(Data, Get_Number(Words[1], Is_IPoly ? uint.MaxValue : 65535), Is_IPoly ? 4 : 2);
                Data.Add((byte)Get_Number(Words[2], 255));
                if (Code == 525 || Code == 526) Add_Big_Endian(Data, Get_Number(Words[3], uint.MaxValue), 4);
                if (Code == 525) Add_Big_Endian(Data, Get_Number(Words[4], uint.MaxValue), 4);
            }
            Send_Message(Code, true, 1, 1, Data);
            Print(Code + " " + Command + " event sent");
        }

        /// <summary>
        /// Header 0, 36, 1, id (Zaltazo) or 0, 48, 4, id (generic), then speed, year (2, low
        /// first), month, day, hour, minute, second, heading (2, low first), latitude, longitude.
        /// </summary>
        static void Send_GPS(double Latitude, double Longitude, byte Speed, ushort Heading)
        {
            DateTime Now = DateTime.UtcNow;
            List<byte> Payload = Is_Zaltazo ? new List<byte> { 0, 36, 1, Device_ID } : new List<byte> { 0, 48, 4, Device_ID };
            Payload.Add(Speed);
            Payload.Add((byte)Now.Year);
            Payload.Add((byte)(Now.Year >> 8));
            Payload.Add((byte)Now.Month);
            Payload.Add((byte)Now.Day);
            Payload.Add((byte)Now.Hour);
            Payload.Add((byte)Now.Minute);
            Payload.Add((byte)Now.Second);
            Payload.Add((byte)Heading);
            Payload.Add((byte)(Heading >> 8));
            Add_GPS_Coordinate(Payload, Latitude);
            Add_GPS_Coordinate(Payload, Longitude);
            Send_Frame(Payload);
        }

        /// <summary>
        /// The inverse of Global_Functions.Convert_GPS_LatLong: whole degrees, (whole minutes
        /// &lt;&lt; 2) | 0x02 when negative, the minute's fraction in 1/10000 (2 bytes, low first).
        /// </summary>
        static void Add_GPS_Coordinate(List<byte> Payload, double Degrees)
        {
            double Abs = Math.Abs(Degrees);
            int Whole = (int)Math.Floor(Abs);
            int Minutes_10000 = (int)Math.Round((Abs - Whole) * 600000.0);
            if (Minutes_10000 >= 600000)
            {
                Whole++;
                Minutes_10000 -= 600000;
            }
            int Fraction = Minutes_10000 % 10000;
            Payload.Add((byte)Whole);
            Payload.Add((byte)(((Minutes_10000 / 10000) << 2) | (Degrees < 0 ? 0x02 : 0)));
            Payload.Add((byte)Fraction);
            Payload.Add((byte)(Fraction >> 8));
        }

        static void Need(string[] Words, int Count)
        {
            if (Words.Length < Count) throw new Exception("needs " + (Count - 1) + " values; type help");
        }

        static uint Get_Number(string Word, uint Max)
        {
            uint Val = uint.Parse(Word, CultureInfo.InvariantCulture);
            if (Val > Max) throw new Exception(Word + " is above " + Max);
            return Val;
        }

        static double Get_Double(string Word, double Max)
        {
            double Val = double.Parse(Word, CultureInfo.InvariantCulture);
            if (Math.Abs(Val) > Max) throw new Exception(Word + " is out of range");
            return Val;
        }

        /// <summary>
        /// Degrees to millionths of a degree; a value above 1000 is taken as millionths already.
        /// </summary>
        static int Get_Millionths(string Word, double Max)
        {
            double Val = double.Parse(Word, CultureInfo.InvariantCulture);
            if (Math.Abs(Val) <= 1000)
            {
                Val = Get_Double(Word, Max) * 1000000.0;
            }
            if (Math.Abs(Val) > Max * 1000000.0) throw new Exception(Word + " is out of range");
            return (int)Math.Round(Val);
        }

        #endregion
    }
}
