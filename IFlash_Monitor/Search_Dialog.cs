/*
 * Performs no search itself. Enter in the text box acts as Next, because Next is the AcceptButton.
 * The window is a fixed, always-on-top tool window, and the owner closes it through Close_Dialog.
 */
using System;
using System.Windows.Forms;

namespace IFlash_Monitor
{
    /// <summary>
    /// Small search window for the PODs grid. Next and Previous raise On_Search_Event with the
    /// text to search; the owner shows the outcome through Update_Search_Result_Text.
    /// </summary>
    public class Search_Dialog : Form
    {
        #region Events

        /// <summary>
        /// Is_Next is true for the Next button and false for Previous. Text is the box's content at
        /// the moment of the click.
        /// </summary>
        public delegate void On_Search(bool Is_Next, string Text);
        public event On_Search On_Search_Event;

        #endregion

        private TextBox Search_TextBox;
        private Button Next_Button;
        private Button Previous_Button;
        private Label Search_Result_Label;

        public Search_Dialog(string Text_To_Search)
        {
            InitializeComponent();
            Search_TextBox.Text = Text_To_Search;
        }

        public string Get_text_To_Search()
        {
            return Search_TextBox.Text;
        }

        public void Update_Search_Result_Text(string Text)
        {
            Search_Result_Label.Text = Text;
            // Refresh repaints the label at once, so the new result shows before control returns
            // to the message loop.
            Search_Result_Label.Refresh();
        }

        public void Close_Dialog()
        {
            Close();
        }

        private void Next_Button_Click(object sender, EventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (On_Search_Event != null)
                On_Search_Event(true, Search_TextBox.Text);
        }

        private void Previous_Button_Click(object sender, EventArgs e)
        {
            if (On_Search_Event != null)
                On_Search_Event(false, Search_TextBox.Text);
        }

        private void InitializeComponent()
        {
            this.Search_TextBox = new System.Windows.Forms.TextBox();
            this.Next_Button = new System.Windows.Forms.Button();
            this.Previous_Button = new System.Windows.Forms.Button();
            this.Search_Result_Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Search_TextBox
            // 
            this.Search_TextBox.Location = new System.Drawing.Point(12, 12);
            this.Search_TextBox.Name = "Search_TextBox";
            this.Search_TextBox.Size = new System.Drawing.Size(260, 20);
            this.Search_TextBox.TabIndex = 0;
            // 
            // Next_Button
            // 
            this.Next_Button.Location = new System.Drawing.Point(116, 40);
            this.Next_Button.Name = "Next_Button";
            this.Next_Button.Size = new System.Drawing.Size(75, 23);
            this.Next_Button.TabIndex = 1;
            this.Next_Button.Text = "Next";
            this.Next_Button.Click += new System.EventHandler(this.Next_Button_Click);
            // 
            // Previous_Button
            // 
            this.Previous_Button.Location = new System.Drawing.Point(197, 40);
            this.Previous_Button.Name = "Previous_Button";
            this.Previous_Button.Size = new System.Drawing.Size(75, 23);
            this.Previous_Button.TabIndex = 2;
            this.Previous_Button.Text = "Previous";
            this.Previous_Button.Click += new System.EventHandler(this.Previous_Button_Click);
            // 
            // Search_Result_Label
            // 
            this.Search_Result_Label.AutoSize = true;
            this.Search_Result_Label.Location = new System.Drawing.Point(12, 45);
            this.Search_Result_Label.Name = "Search_Result_Label";
            this.Search_Result_Label.TabIndex = 3;
            // 
            // Search_Dialog
            // 
            this.AcceptButton = this.Next_Button;
            this.ClientSize = new System.Drawing.Size(284, 75);
            this.Controls.Add(this.Search_Result_Label);
            this.Controls.Add(this.Previous_Button);
            this.Controls.Add(this.Next_Button);
            this.Controls.Add(this.Search_TextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Search_Dialog";
            this.Text = "Search";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
