/*
 * Tests the serial framing, checksum, echo handling, message parsing and Form1 transactions of the
 * device protocol over a pseudo-terminal pair made by socat. The program's side opens end A. The
 * test holds end B with a read stream and a write stream, and a background thread appends every
 * received byte to Captured and, when Responder is set, answers each newly decoded frame. Tests
 * drive Enet3_Manager directly through Open_Port and Next_Frame, or run Form1 through Connect,
 * then check the captured bytes with Decode and Command. The static communication type is reset on
 * construction and on disposal, so no test inherits another's.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IFlash_Monitor.Tests
{
    /// <summary>
    /// The serial protocol over a socat pseudo-terminal pair: the program's SerialPort on end A,
    /// the test's raw bytes on end B (read by a background thread, optionally answered by Responder).
    /// </summary>
    public class ProtocolTests : IDisposable
    {
        /// <summary>
        /// The two socat link paths, unique for each test instance.
        /// </summary>
        readonly string A, B;
        readonly Process Socat;
        readonly FileStream Rx, Tx;
        readonly Thread Reader;
        readonly List<byte> Captured = new List<byte>();
        /// <summary>
        /// volatile so the reader thread sees a responder set or cleared by the test thread. The
        /// responder returns the bytes to send back, or null for no reply.
        /// </summary>
        volatile Func<List<byte>, byte[]> Responder;
        SerialPort Port;
        Form1 Form;
        /// <summary>
        /// Set by Next_Frame for the frame it just accepted.
        /// </summary>
        bool Was_Ack;

        public ProtocolTests()
        {
            string Base = "/tmp/iflash_proto_" + Guid.NewGuid().ToString("N");
            A = Base + "_a"; B = Base + "_b";
            // raw,echo=0 on both ends passes bytes unchanged, and the terminal echoes nothing
            // back. link= gives the fixed paths A and B.
            Socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + A + ",raw,echo=0 pty,link=" + B + ",raw,echo=0") { UseShellExecute = false });
            // Waits up to about five seconds (500 × 10 ms) for socat to create both links.
            for (int i = 0; i < 500 && !(File.Exists(A) && File.Exists(B)); i++) Thread.Sleep(10);
            Rx = new FileStream(B, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 8);
            // Separate streams let the reader thread block in Read while the test writes through
            // Tx.
            Tx = new FileStream(B, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 8);
            (Reader = new Thread(Read_Loop) { IsBackground = true }).Start();
            Communication_Details_Manager.Reset_Communication_Type();
        }

        public void Dispose()
        {
            if (Form != null) Form.Dispose();
            if (Port != null) Port.Close();
            // Killing socat closes the terminal pair so the reader's Read can end. Cleanup errors
            // are ignored, and Join waits at most one second.
            try { Socat.Kill(); Socat.WaitForExit(2000); File.Delete(A); File.Delete(B); } catch { }
            Reader.Join(1000);
            Rx.Dispose(); Tx.Dispose();
            Communication_Details_Manager.Reset_Communication_Type();
        }

        void Read_Loop()
        {
            byte[] Buf = new byte[4096];
            // Counts frames already offered to the responder. Decode re-parses all of Captured on
            // each read, so this index keeps a frame from being answered twice.
            int Handled = 0;
            try
            {
                for (int n; (n = Rx.Read(Buf, 0, Buf.Length)) > 0;)
                {
                    List<List<byte>> All;
                    // The same lock guards Sent_Frame, Frames_Seen and Connect, which read or
                    // clear the list from the test thread.
                    lock (Captured) { Captured.AddRange(Buf.Take(n)); All = Decode(Captured); }
                    // Responder is read once per batch into R, so a change made mid-batch does not
                    // split handling.
                    for (var R = Responder; Handled < All.Count; Handled++)
                        if (R != null && R(All[Handled]) is byte[] Reply) Write(Reply);
                }
            }
            catch { }
        }

        // ---- bytes on the line ----

        void Write(params byte[] Bytes) { lock (Tx) { Tx.Write(Bytes, 0, Bytes.Length); Tx.Flush(); } }

        /// <summary>
        /// Casts each char to a byte; the protocol text used here is ASCII.
        /// </summary>
        static byte[] Bytes(string s) { return s.Select(c => (byte)c).ToArray(); }

        /// <summary>A frame as the unit sends it: '&lt;', escaped(payload, byte sum), '&gt;'.</summary>
        static byte[] Frame(params byte[] Payload)
        {
            var R = new List<byte> { (byte)'<' };
            // The checksum is the byte sum of the unescaped payload, and it is escaped like the
            // data.
            foreach (byte b in Payload.Concat(new[] { (byte)Payload.Sum(x => x) }))
            {
                // 0x10 is the escape byte: '<' becomes 10 01, '>' becomes 10 02, and 0x10 becomes
                // 10 10. So the start and end bytes never appear inside a frame.
                if (b == '<') R.AddRange(new byte[] { 0x10, 1 });
                else if (b == '>') R.AddRange(new byte[] { 0x10, 2 });
                else if (b == 0x10) R.AddRange(new byte[] { 0x10, 0x10 });
                else R.Add(b);
            }
            R.Add((byte)'>');
            return R.ToArray();
        }

        /// <summary>A message payload: header 0, 0x30, 0x03, id, then the text and data.</summary>
        static byte[] Msg(string Text, params byte[] Data) { return new byte[] { 0, 0x30, 3, 24 }.Concat(Bytes(Text)).Concat(Data).ToArray(); }

        /// <summary>Unescaped contents of every frame (the checksum stays as the last byte).</summary>
        static List<List<byte>> Decode(IEnumerable<byte> Raw)
        {
            var R = new List<List<byte>>();
            List<byte> Cur = null; bool Esc = false;
            foreach (byte b in Raw)
            {
                // A '<' always starts a new frame and drops any unfinished one. Bytes outside a
                // frame are skipped.
                if (b == '<') { Cur = new List<byte>(); Esc = false; }
                else if (Cur == null) continue;
                else if (b == '>') { R.Add(Cur); Cur = null; }
                else if (Esc) { Cur.Add(b == 1 ? (byte)'<' : b == 2 ? (byte)'>' : b); Esc = false; }
                else if (b == 0x10) Esc = true;
                else Cur.Add(b);
            }
            return R;
        }

        /// <summary>"Z24 24,508,1,1,1," for a command frame with a good checksum, else null.</summary>
        static string Command(List<byte> f)
        {
            // Frames shorter than five bytes, or whose last byte is not the sum of the others,
            // give null.
            if (f.Count < 5 || (byte)f.Take(f.Count - 1).Sum(x => x) != f.Last()) return null;
            // Bytes 1 and 2 pick the kind: 2C F2 is Zaltazo (Z) and 30 03 is generic (G). Byte 3
            // is the device id, and the text runs from byte 4 up to the checksum.
            string Kind = f[1] == 0x2C && f[2] == 0xF2 ? "Z" : f[1] == 0x30 && f[2] == 3 ? "G" : "?";
            return Kind + f[3] + " " + new string(f.Skip(4).Take(f.Count - 5).Select(b => (char)b).ToArray());
        }

        /// <summary>
        /// Decodes everything captured so far under the lock, answered frames included.
        /// </summary>
        List<List<byte>> Frames_Seen() { lock (Captured) return Decode(Captured); }

        /// <summary>Waits for the raw bytes of the next whole frame sent by the program and removes them.</summary>
        byte[] Sent_Frame()
        {
            Assert.True(Wait(() => { lock (Captured) return Captured.Contains((byte)'>'); }, 5));
            lock (Captured)
            {
                // Takes the bytes up to and including the first '>' and removes them, so the next
                // call starts at the following frame. Any bytes before that frame come along with
                // it.
                byte[] R = Captured.Take(Captured.IndexOf((byte)'>') + 1).ToArray();
                Captured.RemoveRange(0, R.Length);
                return R;
            }
        }

        /// <summary>
        /// Pumps window messages between checks, about every millisecond, so Form1's timers and
        /// handlers run on this thread. Returns false once the deadline passes.
        /// </summary>
        static bool Wait(Func<bool> Condition, int Seconds = 15)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            for (; !Condition(); Thread.Sleep(1))
            {
                if (DateTime.Now > End) return false;
                Application.DoEvents();
            }
            return true;
        }

        // ---- the program's side ----

        void Open_Port()
        {
            // Opens end A with the default SerialPort settings, then starts Enet3_Manager, which
            // these tests poll directly without Form1.
            Port = new SerialPort(A); Port.Open();
            Enet3_Manager.Start_Enet3_Manager();
        }

        /// <summary>Polls Process_Enet_Manager the way Form1 does; the accepted payload, or null.</summary>
        List<byte> Next_Frame(int Seconds = 5)
        {
            // Polls until Process_Enet_Manager reports a frame. The buffer copy and the ACK flag
            // are taken before Reset_Communication readies the manager for the next frame.
            if (!Wait(() => Enet3_Manager.Process_Enet_Manager(Port), Seconds)) return null;
            var R = new List<byte>(Enet3_Manager.Incoming_Data_Buffer);
            Was_Ack = Enet3_Manager.Is_Message_Is_ACK_Message();
            Enet3_Manager.Reset_Communication();
            return R;
        }

        /// <summary>
        /// Device id 24 in Zaltazo (true) and generic (false) form, matching Command's Z24 and G24
        /// prefixes.
        /// </summary>
        static readonly Communication_Details_Object Z24 = new Communication_Details_Object(24, true), G24 = new Communication_Details_Object(24, false);

        void Open_Form_On_Pty()
        {
            Form = Ui.Open_Form();
            // The form's port is aimed at end A before connecting, and the communication type is
            // reset once the form is open.
            Ui.Get<SerialPort>(Form, "PortConection").PortName = A;
            Communication_Details_Manager.Reset_Communication_Type();
        }

        /// <summary>Connects Form1 as an I-Flash over Zaltazo: B answers the 508 command.</summary>
        void Connect()
        {
            Open_Form_On_Pty();
            int Answered = 0;   // answer once, so no late second reply gets parsed and acknowledged
            // Replies only to a well-formed Zaltazo 508 command for device 24, with a Zaltazo 508
            // reply whose binary data is 2, 5, 1, 0.
            Responder = f => Command(f) != null && Command(f).StartsWith("Z24 24,508,") && Interlocked.Increment(ref Answered) == 1
                ? Frame(Msg("S,A,508,1,1,1,", 2, 5, 1, 0)) : null;
            Ui.Call(Form, "ConnectButton_Click", null, null);
            Assert.True(Wait(() => Ui.Messages.Contains("The Device Is Connected")));
            Responder = null;
            Assert.True(Ui.Get<bool>(Form, "Is_Connected_To_Device"));
            // Clears what the handshake left behind, so later waits and counts see only the test's
            // own frames.
            lock (Captured) Captured.Clear();
        }

        static void Set(object Target, string Field, object Value)
        {
            // Sets a private instance field by name; the tests use it to raise one of Form1's
            // pending-command flags.
            Target.GetType().GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Target, Value);
        }

        // ---- 1. framing and escaping ----

        [Fact]
        public void Frames_Are_Escaped_Going_Out_And_Unescaped_Coming_In()
        {
            Open_Port();
            // Zaltazo APID 2C F2; '<' '>' 0x10 in the data become 10 01, 10 02, 10 10; sum C0.
            Assert.True(Enet3_Manager.Send_Enet3_Command(Port, "<>\x10", Z24));
            // Worked sum: 0x2C + 0xF2 + 24 + 0x3C + 0x3E + 0x10 = 0x1C0, whose low byte is C0.
            Assert.Equal(new byte[] { 0x3C, 0, 0x2C, 0xF2, 24, 0x10, 1, 0x10, 2, 0x10, 0x10, 0xC0, 0x3E }, Sent_Frame());
            // Generic APID 30 03; the checksum (0x10 here) is escaped too.
            Assert.True(Enet3_Manager.Send_Enet3_Command(Port, "<\x89", G24));
            // Worked sum: 0x30 + 3 + 24 + 0x3C + 0x89 = 0x110, and its low byte 0x10 goes out as
            // 10 10.
            Assert.Equal(new byte[] { 0x3C, 0, 0x30, 3, 24, 0x10, 1, 0x89, 0x10, 0x10, 0x3E }, Sent_Frame());
            // A real command: deleting POD 0x103E puts 0x10 and '>' in the binary data.
            Assert.True(Enet3_Manager.Send_Enet3_Command(Port, Message_Builder.Prepare_Delete_Specific_POD_Command(true, 0x103E, 24), Z24));
            // The id 0x103E follows the text big-endian as 10 3E, which is escaped to 10 10 10 02.
            Assert.Equal(new byte[] { 0x3C, 0, 0x2C, 0xF2, 24 }.Concat(Bytes("24,510,1,1,1,")).Concat(new byte[] { 0x10, 0x10, 0x10, 2, 0xEF, 0x3E }), Sent_Frame());

            // Incoming: escapes are undone and the checksum removed.
            byte[] Payload = Msg("503,1,1,1,", 0x3C, 0x3E, 0x10, 0x41);
            Write(Frame(Payload));
            // The accepted payload has its escapes undone and its checksum removed.
            Assert.Equal(Payload, Next_Frame());
            // An escaped checksum (sum 0x3C -> 10 01); a raw '<' restarts a frame in progress.
            Write(0x3C, 0x01, 0x02, 0x3C, 0x10, 0x10, 0x2C, 0x10, 0x01, 0x3E);
            // The second '<' discards 01 02. Then 10 10 gives 0x10, 2C is data, and 10 01 gives
            // the checksum 0x3C, which equals 0x10 + 0x2C.
            Assert.Equal(new byte[] { 0x10, 0x2C }, Next_Frame());
            // A bad escape pair abandons the frame.
            Write(0x3C, 0x10, 0x05, 0x01, 0x02, 0x03, 0x3E);
            // Only one second, since no frame should arrive.
            Assert.Null(Next_Frame(1));
        }

        // ---- 2. checksum, ACK and NACK ----

        [Fact]
        public void Checksum_Drops_Bad_Frames_And_Skips_A_Leading_FF()
        {
            Open_Port();
            // 1 + 2 = 3, not 4.
            Write(0x3C, 1, 2, 4, 0x3E);                           // bad sum: dropped
            Write(Frame(1, 2));
            Assert.Equal(new byte[] { 1, 2 }, Next_Frame());

            // With the first FF left out of the sum, the payload FF FF sums to its checksum FF.
            Write(0x3C, 0xFF, 0xFF, 0xFF, 0x3E);                  // ACK
            Assert.Equal(new byte[] { 0xFF, 0xFF }, Next_Frame());
            Assert.True(Was_Ack);

            Write(0x3C, 0xFF, 1, 2, 3, 0x3E);                     // first FF left out: 1 + 2 = 3
            Assert.Equal(new byte[] { 0xFF, 1, 2 }, Next_Frame());
            Write(0x3C, 0xFF, 1, 2, 2, 0x3E);                     // FF summed (0x102): dropped
            Write(0x3C, 5, 5, 0x3E);                              // too short: dropped
            // Payload 0 0 with checksum 0.
            Write(0x3C, 0, 0, 0, 0x3E);                           // NACK
            Assert.Equal(new byte[] { 0, 0 }, Next_Frame());
            Assert.False(Was_Ack);
            // The dropped frames above leave nothing further to accept.
            Assert.Null(Next_Frame(1));
        }

        // ---- 3. the echo of our own frame ----

        [Fact]
        public void Echo_Of_Each_Sent_Frame_Is_Dropped_And_The_Reply_Kept()
        {
            Open_Port();
            // Each send is a different kind of command, the raw ACK included, so dropping the echo
            // is checked for every kind.
            var Sends = new Action[]
            {
                () => Enet3_Manager.Send_Enet3_Command(Port, Message_Builder.Prepare_Load_Version_Command(true, 24), Z24),
                () => Enet3_Manager.Send_Enet3_Command(Port, Message_Builder.Prepare_Load_LUSN_Command(true, 24), Z24),
                () => Enet3_Manager.Send_Ack_Or_Nck(Port, true),
                () => Enet3_Manager.Send_Enet3_Command(Port, Message_Builder.Prepare_Load_Global_Parameters_Command(false, 24), G24),
            };
            for (int i = 0; i < Sends.Length; i++)
            {
                Sends[i]();
                byte[] Echo = Sent_Frame();
                byte[] Reply = Msg("S,A,507,1,1,1,", 0, (byte)i);
                // The exact sent bytes come back first, as a line echo would, with the reply in
                // the same write. Only the reply may be accepted.
                Write(Echo.Concat(Frame(Reply)).ToArray());
                Assert.Equal(Reply, Next_Frame());
            }
            Assert.Null(Next_Frame(1));
        }

        // ---- 4. the message parser ----

        static Incoming_Message_Parser Parse(bool Zaltazo, byte[] Payload, bool Expected = true)
        {
            var P = new Incoming_Message_Parser();
            // The parser's return must match Expected; it returns the parser so its fields can be
            // checked.
            Assert.Equal(Expected, P.Try_To_Process_Incoming_Message(new List<byte>(Payload), Zaltazo ? Z24 : G24));
            return P;
        }

        static void Header(Incoming_Message_Parser P, int Type, int Binary, int Last, int Num, params byte[] Data)
        {
            // Checks the type, binary flag, last flag and message number, then the decoded data
            // bytes.
            Assert.Equal(new object[] { (Flash_Messages_Types)Type, (byte)Binary, (byte)Last, (byte)Num },
                         new object[] { P.Current_Message_Type, P.Is_Binary_Message, P.Is_Last_Message, P.Message_Number });
            Assert.Equal(Data, P.Binary_Result_List);
        }

        [Fact]
        public void Parser_Reads_Generic_And_Zaltazo_Headers_In_Hex_And_Binary()
        {
            // Binary data is taken as raw bytes even when it contains a comma.
            Header(Parse(false, Msg("508,1,1,1,", 2, 5, (byte)',', 0)), 508, 1, 1, 1, 2, 5, (byte)',', 0);
            // Text data is hex pairs in either case: 0a 1B fF gives 0A 1B FF.
            Header(Parse(false, Msg("504,0,0,2,0a1BfF")), 504, 0, 0, 2, 0x0A, 0x1B, 0xFF);
            Header(Parse(true, Msg("S,A,506,1,1,3,", (byte)',', (byte)',', 7)), 506, 1, 1, 3, (byte)',', (byte)',', 7);
            // A two-digit message number (12) is read as well; 012C gives 01 2C.
            Header(Parse(true, Msg("S,A,507,0,1,12,012C")), 507, 0, 1, 12, 0x01, 0x2C);
            // Each protocol refuses the other's header.
            Parse(false, Msg("S,A,508,1,1,1,", 2, 5, 1, 0), false);
            Parse(true, Msg("508,1,1,1,", 2, 5, 1, 0), false);
            // The raw ACK, in both protocols.
            Assert.Equal(Flash_Messages_Types.ACK_MESSAGE_TYPE, Parse(false, new byte[] { 0xFF, 0xFF }).Current_Message_Type);
            Assert.Equal(Flash_Messages_Types.ACK_MESSAGE_TYPE, Parse(true, new byte[] { 0xFF, 0xFF }).Current_Message_Type);
            // Special ACK / NCK: one result byte, 1 or 0.
            Header(Parse(false, Msg("154,1")), 154, 0, 1, 1, 1);
            // Text after the result, such as NVRAM ERROR, leaves the single result byte as is.
            Header(Parse(false, Msg("154,0,NVRAM ERROR")), 154, 0, 1, 1, 0);
            Header(Parse(true, Msg("S,A,154,1,,UNLOCKANSW")), 154, 0, 1, 1, 1);
            Header(Parse(true, Msg("S,A,154,0,,UNLOCKACK")), 154, 0, 1, 1, 0);
        }

        [Fact]
        public void Special_Ack_And_Nck_Decide_Form1_Transactions_In_Both_Protocols()
        {
            Form = Ui.Open_Form();
            // Each outcome starts from a reset of the form's communication variables and raises
            // one pending-command flag. It loads the payload into Incoming_Data_Buffer and joins
            // Message_Result and Text_Result from the returned object.
            Func<string, byte[], string> Outcome = (Flag, Payload) =>
            {
                Ui.Call(Form, "Reset_Communication_Variabels");
                Set(Form, Flag, true);
                Enet3_Manager.Incoming_Data_Buffer.Clear();
                Enet3_Manager.Incoming_Data_Buffer.AddRange(Payload);
                object R = Ui.Call(Form, "Process_Recieved_Message", Enet3_Manager.Incoming_Data_Buffer);
                return Ui.Get<Comm_Transaction_Message_Result>(R, "Message_Result") + " " + Ui.Get<string>(R, "Text_Result");
            };
            foreach (bool Zaltazo in new[] { true, false })
            {
                Communication_Details_Manager.Reset_Communication_Type();
                // Generic is the next type after Zaltazo in the search order.
                if (!Zaltazo) Communication_Details_Manager.Try_Search_Next_Communication_Type();
                byte[] Ack = Msg(Zaltazo ? "S,A,154,1,,UNLOCKANSW" : "154,1"), Nck = Msg(Zaltazo ? "S,A,154,0,,UNLOCKACK" : "154,0");
                Assert.Equal("TRANSACTION_SUCCSSESFULY_FINISHED Succsessfully Finished To Update PODs In Device.", Outcome("Send_Update_PODs_Command", Ack));
                Assert.Equal("TRANSACTION_FAILED_STOP_DO_RETRIES Have Not Enough Room In Flash To Save All PODs.", Outcome("Send_Update_PODs_Command", Nck));
                Assert.Equal("TRANSACTION_FAILED_STOP_DO_RETRIES Have No PODs Stored In Device.", Outcome("Send_Load_PODs_Command", Nck));
                // An ACK during a POD load leaves the form waiting for the POD frames, and a NCK
                // during a delete does not end it either.
                Assert.Equal("KEEP_WAITING_FOR_VALID_RESPONE ", Outcome("Send_Load_PODs_Command", Ack));
                Assert.Equal("TRANSACTION_SUCCSSESFULY_FINISHED Succsessfully Finished To Delete POD/s.", Outcome("Send_Delete_POD_Command", Ack));
                Assert.Equal("KEEP_WAITING_FOR_VALID_RESPONE ", Outcome("Send_Delete_POD_Command", Nck));
                // The raw ACK finishes only a reset.
                Assert.Equal("TRANSACTION_SUCCSSESFULY_FINISHED Succsessfully Finished To Preform Reset To Device.", Outcome("Send_Do_Reset_Command", new byte[] { 0xFF, 0xFF }));
                Assert.Equal("KEEP_WAITING_FOR_VALID_RESPONE ", Outcome("Send_Update_PODs_Command", new byte[] { 0xFF, 0xFF }));
            }
        }

        // ---- 5. retries ending in the no-response error ----

        [Fact]
        public void Unanswered_Connect_Tries_Every_Type_Twice_Then_Reports_And_Closes()
        {
            Open_Form_On_Pty();
            // Built from the form's binary checkbox, so it matches the text the form sends.
            string Text = Message_Builder.Prepare_Load_Version_Command(Ui.Get<CheckBox>(Form, "Send_Data_Binary_CheckBox").Checked, 24);
            Ui.Call(Form, "ConnectButton_Click", null, null);
            // The queued 508: 2 retries, 50 ticks apart. Ticks are slow under Mono, so the gap is
            // cut to 5 ticks before the first send; the count and order do not depend on it.
            var Queued = Ui.Get<List<Command_To_Send_To_Device_Object>>(Form, "Commands_List").Single();
            Assert.Equal(new[] { 2, 50 }, new[] { Queued.Total_Retries_To_Send_Command, Queued.Send_Retries_Time_Interval });
            Queued.Send_Retries_Time_Interval = 5;
            const string Error = "There was no response from the unit. Try to reconnect.";
            // Up to 30 seconds for every pass to time out.
            Assert.True(Wait(() => Ui.Messages.Contains(Error), 30));
            Assert.True(Wait(() => !Ui.Get<SerialPort>(Form, "PortConection").IsOpen, 5));
            // One more second of pumping catches any frame sent after the port closed.
            Wait(() => false, 1);

            // The 508 command (2 retries: 3 sends) per type in search order, the round done twice
            // because First_Connection grants one extra pass; the text keeps the first type's id.
            string[] Order = { "Z24", "G24", "Z32", "G32", "Z36", "G36", "Z33" };
            // 2 passes × 7 types × 3 sends = 42 expected frames.
            var Expected = Enumerable.Range(0, 2).SelectMany(Pass => Order.SelectMany(t => Enumerable.Repeat(t + " " + Text, 3)));
            Assert.Equal(Expected, Frames_Seen().Select(Command));
            Assert.Equal(1, Ui.Messages.Count(m => m == Error));
            Assert.False(Ui.Get<bool>(Form, "Is_Connected_To_Device"));
            // After giving up, the settings are back at the first type: device id 24, Zaltazo.
            Assert.Equal(24, Communication_Details_Manager.Get_Device_ID());
            Assert.True(Communication_Details_Manager.Is_Zaltazo_Communication());
        }

        // ---- 6. multi-frame POD loads ----

        [Fact]
        public void Pod_Load_Collects_Frames_Until_The_Last_One()
        {
            Connect();
            // Holds the binary POD data gathered across frames until the last one arrives.
            var Buffer = Ui.Get<List<byte>>(Form, "Long_Messages_Data_Buffer");
            // Ids 0x10, 0x3C and 0x3E put the escape, start and end bytes into the data.
            uint[] Ids = { 1, 0x10, 0x3C, 0x3E, 500 };
            // Each POD's binary string is 22 bytes, as the buffer counts show: two PODs give 44
            // and four give 88.
            Func<int, int, byte[]> Pods = (From, Count) => Ids.Skip(From).Take(Count).SelectMany(Id => Bytes(Global_Functions.Get_POD_As_Binary_String(new POD_Struct
            {
                POD_Id = Id, POD_Latitude = 32123456, POD_Longitude = 34987654, POD_Heading = 90, POD_Type = 1, POD_Speed = 80,
                POD_Area = 20, POD_Far_Alert_Radios = 200, POD_Near_Alert_Radios = 50, POD_Year = 27, POD_Month = 12, POD_Day = 31, POD_Hour = 23, POD_Minute = 59
            }, false))).ToArray();

            Ui.Call(Form, "Load_PODS_Button_Click", null, null);
            // Waits for the load command; Text_Format supplies its format field.
            Assert.True(Wait(() => Frames_Seen().Select(Command).Contains("Z24 24,504," + Text_Format() + ",1,1,")));

            // Last flag 0 with message numbers 1 and 2; the grid stays empty until the frame whose
            // last flag is 1.
            Write(Frame(Msg("S,A,504,1,0,1,", Pods(0, 2))));
            Assert.True(Wait(() => Buffer.Count == 44));
            Assert.Equal(0, Form.PODS_Grid.RowCount);
            Write(Frame(Msg("S,A,504,1,0,2,", Pods(2, 2))));
            Assert.True(Wait(() => Buffer.Count == 88));
            Assert.Equal(0, Form.PODS_Grid.RowCount);
            Write(Frame(Msg("S,A,504,1,1,3,", Pods(4, 1))));
            Assert.True(Wait(() => Ui.Messages.Contains("Succsessfully Finished To Load PODs Details From Device.")));

            // The buffer is emptied once the last frame has been turned into rows.
            Assert.Empty(Buffer);
            // Rows follow frame order, so the ids come out as listed.
            Assert.Equal(Ids, Form.PODS_Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToUInt32(r.Cells[0].Value)));
            // Each parsed frame was acknowledged with the raw ACK.
            Assert.Equal(3, Frames_Seen().Count(f => f.SequenceEqual(new byte[] { 0xFF, 0xFF, 0xFF })));
        }

        /// <summary>
        /// Gives "1" or "0" from the binary checkbox, the format field of the load command.
        /// </summary>
        string Text_Format() { return Ui.Get<CheckBox>(Form, "Send_Data_Binary_CheckBox").Checked ? "1" : "0"; }
    }
}
