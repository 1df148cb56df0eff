using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;





namespace IFlash_Monitor
{
    public class Choose_Date_And_Time_Form : Form
    {
        public DateTime Result_Date;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MonthCalendar Month_Calender;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown Hours_Numeric;
        private System.Windows.Forms.NumericUpDown Minutes_Numeric;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Approve_Button;
        private System.Windows.Forms.Button Cancell_Button;


        public Choose_Date_And_Time_Form(string POD_Expirition_Date)
        {
            InitializeComponent();
            Try_To_Parse_PODs_Date(POD_Expirition_Date);            
        }
             




        private void Approve_Button_Click(object sender, EventArgs e)
        {
            try
            {
                Result_Date = new DateTime(Month_Calender.SelectionStart.Year, Month_Calender.SelectionStart.Month, Month_Calender.SelectionStart.Day, (int)Hours_Numeric.Value, (int)Minutes_Numeric.Value, 0, 0);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch
            {
                Cancell_Button_Click(null, null);
            }
        }



        private void Cancell_Button_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }



        private void Try_To_Parse_PODs_Date(string PODs_Date)
        {
            if (PODs_Date != null && PODs_Date != "")
            {
                DateTime POD_DateTime;

                try
                {
                    POD_DateTime = DateTime.Parse(PODs_Date);
                }
                catch
                {
                    POD_DateTime = DateTime.Now;
                }

                Month_Calender.SelectionStart = POD_DateTime;
                Month_Calender.SelectionEnd = POD_DateTime;
                Hours_Numeric.Value = POD_DateTime.Hour;
                Minutes_Numeric.Value = POD_DateTime.Minute;                
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Choose_Date_And_Time_Form));
            this.Month_Calender = new System.Windows.Forms.MonthCalendar();
            this.label1 = new System.Windows.Forms.Label();
            this.Hours_Numeric = new System.Windows.Forms.NumericUpDown();
            this.Minutes_Numeric = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.Approve_Button = new System.Windows.Forms.Button();
            this.Cancell_Button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Hours_Numeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Minutes_Numeric)).BeginInit();
            this.SuspendLayout();
            // 
            // Month_Calender
            // 
            this.Month_Calender.Dock = System.Windows.Forms.DockStyle.Top;
            this.Month_Calender.Location = new System.Drawing.Point(0, 0);
            this.Month_Calender.Name = "Month_Calender";
            this.Month_Calender.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.label1.Location = new System.Drawing.Point(14, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Hour:";
            // 
            // Hours_Numeric
            // 
            this.Hours_Numeric.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hours_Numeric.Location = new System.Drawing.Point(58, 173);
            this.Hours_Numeric.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.Hours_Numeric.Name = "Hours_Numeric";
            this.Hours_Numeric.Size = new System.Drawing.Size(52, 20);
            this.Hours_Numeric.TabIndex = 3;
            this.Hours_Numeric.Value = new decimal(new int[] { 12, 0, 0, 0 });
            // 
            // Minutes_Numeric
            // 
            this.Minutes_Numeric.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Minutes_Numeric.Location = new System.Drawing.Point(176, 173);
            this.Minutes_Numeric.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.Minutes_Numeric.Name = "Minutes_Numeric";
            this.Minutes_Numeric.Size = new System.Drawing.Size(52, 20);
            this.Minutes_Numeric.TabIndex = 5;
            this.Minutes_Numeric.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.label2.Location = new System.Drawing.Point(122, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Minute:";
            // 
            // Approve_Button
            // 
            this.Approve_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Approve_Button.BackColor = System.Drawing.Color.Silver;
            this.Approve_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Approve_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.Approve_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Approve_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Approve_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Approve_Button.Image = ((System.Drawing.Image)(resources.GetObject("Approve_Button.Image")));
            this.Approve_Button.Location = new System.Drawing.Point(132, 201);
            this.Approve_Button.Name = "Approve_Button";
            this.Approve_Button.Size = new System.Drawing.Size(59, 34);
            this.Approve_Button.TabIndex = 6;
            this.Approve_Button.UseVisualStyleBackColor = false;
            this.Approve_Button.Click += new System.EventHandler(this.Approve_Button_Click);
            // 
            // Cancell_Button
            // 
            this.Cancell_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancell_Button.BackColor = System.Drawing.Color.Silver;
            this.Cancell_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancell_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Cancell_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.Cancell_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Lime;
            this.Cancell_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
            this.Cancell_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cancell_Button.Image = ((System.Drawing.Image)(resources.GetObject("Cancell_Button.Image")));
            this.Cancell_Button.Location = new System.Drawing.Point(66, 201);
            this.Cancell_Button.Name = "Cancell_Button";
            this.Cancell_Button.Size = new System.Drawing.Size(59, 34);
            this.Cancell_Button.TabIndex = 7;
            this.Cancell_Button.UseVisualStyleBackColor = false;
            this.Cancell_Button.Click += new System.EventHandler(this.Cancell_Button_Click);
            // 
            // Choose_Date_And_Time_Form
            // 
            this.AcceptButton = this.Approve_Button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.CancelButton = this.Cancell_Button;
            this.ClientSize = new System.Drawing.Size(256, 242);
            this.ControlBox = false;
            this.Controls.Add(this.Cancell_Button);
            this.Controls.Add(this.Approve_Button);
            this.Controls.Add(this.Minutes_Numeric);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Hours_Numeric);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Month_Calender);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Choose_Date_And_Time_Form";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.Hours_Numeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Minutes_Numeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
