using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IFlash_Monitor.Tests
{
    /// <summary>
    /// Drives Form1 as a user would under Xvfb: reaches its private handlers and controls, and
    /// answers the modal dialogs they open (file dialogs get File, message boxes get Reply and
    /// their texts are kept in Messages, any other modal form goes to Other).
    /// </summary>
    static class Ui
    {
        public static string File;
        public static DialogResult Reply = DialogResult.OK;
        public static Action<Form> Other;
        public static readonly List<string> Messages = new List<string>();
        static Timer Answer_Timer;

        /// <summary>From now on message boxes are answered with Reply_To_Give.</summary>
        public static void Answer(DialogResult Reply_To_Give)
        {
            if (Answer_Timer == null)
            {
                Answer_Timer = new Timer { Interval = 100 };
                Answer_Timer.Tick += (s, e) => Answer_Dialogs();
                Answer_Timer.Start();
            }
            Reply = Reply_To_Give;
        }

        /// <summary>Every form starts as on a first run: no registry settings yet.</summary>
        public static Form1 Open_Form()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\VELRADOR\IFlash Monitor", false);
            Answer(DialogResult.OK);
            Messages.Clear();
            Other = null;
            LorveVel.LorveVel.PODs_Locations_OverLay.Markers.Clear();
            Form1 Form = new Form1();
            Form.Show();
            Pump(200);
            return Form;
        }

        /// <summary>Adds a POD with the Add button and edits its name and latitude in the grid.</summary>
        public static void Add_POD(Form1 Form, string Name, string Lat)
        {
            Call(Form, "Add_New_POD_Button_Click", null, null);
            DataGridViewRow Row = Form.PODS_Grid.Rows[Form.PODS_Grid.RowCount - 1];
            Row.Cells[1].Value = Name;
            Row.Cells[2].Value = Lat;
            Call(Form, "On_Params_Grid_End_Edit", null, new DataGridViewCellEventArgs(2, Row.Index));
        }

        public static object Call(object Target, string Name, params object[] Args)
        {
            try
            {
                return Target.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Target, Args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object Target, string Name)
        {
            return (T)Target.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Target);
        }

        public static void Pump(int Milliseconds)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < End)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Pumps the message loop until the condition holds, at most Seconds.</summary>
        public static bool Wait_For(Func<bool> Condition, int Seconds = 10)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            while (!Condition())
            {
                if (DateTime.Now > End)
                    return false;
                Pump(20);
            }
            return true;
        }

        public static string Last_Message
        {
            get { return Messages.Count > 0 ? Messages[Messages.Count - 1] : null; }
        }

        public static IEnumerable<Control> All_Controls(Control Parent)
        {
            foreach (Control Child in Parent.Controls)
            {
                yield return Child;
                foreach (Control Grand_Child in All_Controls(Child))
                    yield return Grand_Child;
            }
        }

        static void Answer_Dialogs()
        {
            foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                if (Dialog.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(Get<string>(Dialog, "msgbox_text"));
                    Dialog.DialogResult = Reply;
                }
                else if (Dialog.GetType().Name == "DialogForm")
                {
                    ComboBox File_Name_Box = All_Controls(Dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith("*"));
                    if (File_Name_Box != null)
                    {
                        File_Name_Box.Text = File;
                        All_Controls(Dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    }
                }
                else if (Other != null)
                {
                    Other(Dialog);
                }
            }
        }
    }
}
