/*
 * Lets the user prune the addresses and domains stored in one profile file. The constructor fills
 * a multi-select list box from the profile's list. Remove only takes the selected entries out of
 * the box. OK reloads the profile from disk and writes the remaining entries back, so the file
 * changes only on OK. Cancel closes through the designer-set DialogResult without saving.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PrepareFilesForProcessing;

namespace ExportAttachments
{
    // The addresses and domains assigned to one profile; the selected ones can be removed, OK writes the list back.
    public class AddressesDomains : Form
    {
        /// <summary>
        /// Kept so that OK reloads and saves the same file the list was read from.
        /// </summary>
        private string profilePath = "";

        public AddressesDomains(string profilePath)
        {
            InitializeComponent();

            this.profilePath = profilePath;
            this.Text = Properties.Resources.adrDomainsTitle + " - " + Path.GetFileNameWithoutExtension(profilePath);
            btnRemove.Text = Properties.Resources.adrDomainsRemove;
            btnOK.Text = Properties.Resources.ok;
            btnCancel.Text = Properties.Resources.cancel;
            try
            {
                // If the profile can't be loaded, the error is swallowed and the box stays empty.
                // If the file still fails on OK, LoadProfile throws there and the error is shown.
                foreach (string addressDomain in PrepareFiles.GetAddressesDomains(PrepareFiles.LoadProfile(profilePath)))
                    listAddressesDomains.Items.Add(addressDomain);
            }
            catch { }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The selection is copied with ToList first, so removing items doesn't change the
            // collection being enumerated.
            foreach (string item in listAddressesDomains.SelectedItems.Cast<string>().ToList())
                listAddressesDomains.Items.Remove(item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is read again here instead of being kept from the constructor. Only the
                // AddressesDomains attribute is replaced, and the rest of the file stays as it is
                // on disk now.
                XmlDocument profile = PrepareFiles.LoadProfile(profilePath);
                PrepareFiles.SaveAddressesDomains(profile, listAddressesDomains.Items.Cast<string>().ToList(), profilePath);
                // Set only after a successful save. On an exception the dialog stays open with the
                // error shown.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Utils.DisplayError("", ex);
            }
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
            this.listAddressesDomains = new System.Windows.Forms.ListBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.listAddressesDomains.FormattingEnabled = true;
            this.listAddressesDomains.IntegralHeight = false;
            this.listAddressesDomains.Location = new System.Drawing.Point(12, 12);
            this.listAddressesDomains.Name = "listAddressesDomains";
            this.listAddressesDomains.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAddressesDomains.Size = new System.Drawing.Size(300, 200);
            this.listAddressesDomains.TabIndex = 0;

            this.btnRemove.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemove.Location = new System.Drawing.Point(12, 222);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(156, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = false;

            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 257);
            this.Controls.Add(this.listAddressesDomains);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressesDomains";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox listAddressesDomains;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
