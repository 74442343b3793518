/*
 * Dialog for entering a new name. Every text change re-runs IsValidName to enable or disable OK,
 * and the OK click checks again before closing with DialogResult.OK. Callers read NewName only
 * after OK. Names are compared trimmed and ignoring case against both the existing names and the
 * reserved one.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ExportAttachments
{
    // Asks for a name; OK only for a name that is not blank, not one of the existing ones and not the reserved one.
    public class Name : Form
    {
        private string[] existingNames = new string[0];
        private string reservedName = "";

        /// <summary>
        /// Returns the text trimmed, so "  Foo " gives "Foo" while the box still shows the blanks.
        /// Setting it raises TextChanged, which re-evaluates OK.
        /// </summary>
        public string NewName { get { return txtName.Text.Trim(); } set { txtName.Text = value; } }

        public Name(string[] existing, string title, string label, string reserved)
        {
            InitializeComponent();

            // Null arguments become empty, so IsValidName needs no null checks. An empty reserved
            // name never matches, because empty names are rejected first.
            existingNames = existing ?? new string[0];
            reservedName = reserved ?? "";
            this.Text = title;
            lblName.Text = label;
            btnOK.Text = Properties.Resources.ok;
            btnCancel.Text = Properties.Resources.cancel;
            // Needed because the box starts empty and TextChanged fires only on later edits, so OK
            // starts disabled.
            EnableOK();
        }

        private bool IsValidName()
        {
            String name = NewName;
            if (name.Length == 0) return false;
            // Example: with existing {"Work"}, typing "work" or " WORK " disables OK.
            if (existingNames.Any(n => String.Equals(n, name, StringComparison.OrdinalIgnoreCase))) return false;
            return !String.Equals(reservedName, name, StringComparison.OrdinalIgnoreCase);
        }

        private void EnableOK()
        {
            btnOK.Enabled = IsValidName();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            EnableOK();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checked again so the dialog never closes with OK on an invalid name, however the
            // click was raised.
            if (IsValidName())
                DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";

            this.txtName.Location = new System.Drawing.Point(12, 35);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);

            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(156, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.UseVisualStyleBackColor = false;

            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 105);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Name";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
