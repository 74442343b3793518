/*
 * Two-button question dialog. Each button stores its choice in Ans and closes with
 * DialogResult.OK. Enter picks Answer2 through AcceptButton. Closing the window by its title bar
 * leaves Ans at its default, so callers must check DialogResult first.
 */
using System;
using System.Windows.Forms;

namespace ExportAttachments
{
    // Asked by ConfigSettingsForm when the metadata columns have changed: Answer1 backs up the existing
    // metadata file and starts a new one, Answer2 keeps appending to it.
    public class CustomAsk : Form
    {
        public enum Answer { Answer1, Answer2 }

        public CustomAsk()
        {
            InitializeComponent();

            Text = Properties.Resources.customAskTitle;
            lblQuestion.Text = Properties.Resources.customAskText;
            btnAnswer1.Text = Properties.Resources.customAskAnswer1;
            btnAnswer2.Text = Properties.Resources.customAskAnswer2;
        }

        /// <summary>
        /// Starts as Answer1, the enum's first value, until a button is clicked. A dialog closed
        /// without a click therefore still reports Answer1.
        /// </summary>
        public Answer Ans { get; set; }

        private void btnAnswer1_Click(object sender, EventArgs e)
        {
            // Each handler stores the answer before setting DialogResult, which closes the modal
            // dialog.
            Ans = Answer.Answer1;
            DialogResult = DialogResult.OK;
        }

        private void btnAnswer2_Click(object sender, EventArgs e)
        {
            Ans = Answer.Answer2;
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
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
            this.lblQuestion = new System.Windows.Forms.Label();
            this.btnAnswer1 = new System.Windows.Forms.Button();
            this.btnAnswer2 = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lblQuestion.Location = new System.Drawing.Point(12, 12);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(396, 40);

            this.btnAnswer1.BackColor = System.Drawing.SystemColors.Control;
            this.btnAnswer1.Location = new System.Drawing.Point(12, 62);
            this.btnAnswer1.Name = "btnAnswer1";
            this.btnAnswer1.Size = new System.Drawing.Size(194, 40);
            this.btnAnswer1.UseVisualStyleBackColor = false;
            this.btnAnswer1.Click += new System.EventHandler(this.btnAnswer1_Click);

            this.btnAnswer2.BackColor = System.Drawing.SystemColors.Control;
            this.btnAnswer2.Location = new System.Drawing.Point(214, 62);
            this.btnAnswer2.Name = "btnAnswer2";
            this.btnAnswer2.Size = new System.Drawing.Size(194, 40);
            this.btnAnswer2.UseVisualStyleBackColor = false;
            this.btnAnswer2.Click += new System.EventHandler(this.btnAnswer2_Click);

            this.AcceptButton = this.btnAnswer2;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 114);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.btnAnswer1);
            this.Controls.Add(this.btnAnswer2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomAsk";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button btnAnswer1;
        private System.Windows.Forms.Button btnAnswer2;
        #endregion
    }
}
