/*
 * Edits an Outlook add-in's attachment-export settings, stored as one XML profile per Windows user
 * and profile name under <root settings folder>\Config\<user>. ReadConfigSettingsFromXML and
 * WriteConfigSettingsToXML copy the attributes of a single ARCHIVEEMAIL_CONFIG_SETTINGS element to
 * and from the controls that the public properties wrap. The root folder and the chosen profile
 * are stored apart from the profiles, in a machine-wide XML file or registry key and a per-user
 * registry value. The root-folder and profile handlers keep configFolder, configFilePath,
 * selectedConfigProfile and oldSelection in step, and LoadProfiles mirrors the profile list into
 * the ribbon. The static ApplySettingsAfterArchive marks, moves or deletes one archived mail.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using PrepareFilesForProcessing;
using System.Reflection;

namespace ExportAttachments
{
	public class ConfigSettingsForm : Form
	{
        /// <summary>
        /// Template path with a literal %USERNAME% token; nothing in this class expands it, so the
        /// archive, metadata and log defaults built from it in the constructor keep the token as
        /// text.
        /// </summary>
        private string myDocumentsPath = "C:\\Users\\%USERNAME%\\Documents";
        /// <summary>
        /// Full path of the XML file for selectedConfigProfile. The constructor,
        /// txtRootSettingsFolder_TextChanged, the profile combo handler and LoadProfiles recompute
        /// it; OnOK, the delete button, btnRefreshCategory_Click and btnSaveAsDefault_Click read or
        /// write it.
        /// </summary>
        private string configFilePath = "";
        /// <summary>
        /// Standard.xml directly under &lt;root&gt;\Config, shared by all users;
        /// btnSaveAsDefault_Click overwrites it with a copy of the current profile.
        /// </summary>
        private string standardConfigFilePath = "";
        /// <summary>
        /// Per-user profile folder &lt;root&gt;\Config\&lt;user name with invalid characters
        /// replaced by _&gt;. Only txtRootSettingsFolder_TextChanged assigns it; LoadProfiles, Save
        /// and the profile buttons list or write the *.xml files inside it.
        /// </summary>
        private string configFolder = "";
        /// <summary>
        /// Subkey path used under HKEY_CURRENT_USER for the chosen profile name and under
        /// HKEY_LOCAL_MACHINE for the settings folder path.
        /// </summary>
        private string registryKey = "Software\\GalviVel\\ExportAttachments";
        private string archiveDefaultFolder = "";
        private string metadataDefaultFolder = "";
        private string logDefaultFolder = "";
        /// <summary>
        /// Categories handed in by the caller; btnRefreshCategory_Click replaces them with
        /// Session.Categories. Outlook collections are 1-based, so categories[1] used below is the
        /// first category.
        /// </summary>
        private Outlook.Categories categories = null;
        private Outlook.NameSpace Session = null;
        private AddinModule currentModule = null;
        private Outlook.MAPIFolder outlookDeleteFolder = null;
        private Outlook.Folder outlookCurrentFolder = null;
        /// <summary>
        /// Flag read from the ReadOnlyConfig attribute; only the exact text YES disables the tab
        /// pages and the Save as default button in the constructor, and every save writes the value
        /// back unchanged.
        /// </summary>
        private string ReadOnlyConfig = "NO";
        private string selectedConfigProfile = "";
        /// <summary>
        /// Inner names (the text between the parentheses) of the variables saved in the loaded
        /// profile; OnOK compares them with the items that are checked now.
        /// </summary>
        private List<string> metadataVariables = new List<string>();
        private string currentUser = "";
        /// <summary>
        /// Backing field for MakeBackupExcel; it comes from the profile file or from the CustomAsk
        /// answer in OnOK, just before the profile is written.
        /// </summary>
        private bool makeBackupExcel = false;
        private string oldRootSettingsPath = "";
        /// <summary>
        /// Name of the profile whose values the controls currently show. The profile combo handler
        /// saves the controls under this name before loading the newly selected profile; it is set
        /// to empty whenever that file must not be written again, as after a delete or rename.
        /// </summary>
        private string oldSelection = "";
        /// <summary>
        /// Static, so shared by every call of ApplySettingsAfterArchive in the process: the last
        /// Yes/No answer to the delete question.
        /// </summary>
        private static bool deleteConfirmed = false;
        /// <summary>
        /// Transaction ID for which the user last answered Yes; while a later call carries the same
        /// ID, mails are deleted without asking again.
        /// </summary>
        private static int deletedWithConfirmation = 0;

        #region Metodi Form
        /// <summary>
        /// Only the field: assigning it neither reloads the controls nor changes the profile combo.
        /// </summary>
        public string SelectedConfigProfile { get { return selectedConfigProfile; } set { selectedConfigProfile = value; } }
        private string Extensions { get { return txtExtensions.Text; } set { txtExtensions.Text = value; } }
        public string RootSettingsFolder { get { return txtRootSettingsFolder.Text; } set { txtRootSettingsFolder.Text = value; } }
        public string RootArchiveFolder { get { return txtRootArchiveFolder.Text; } set { txtRootArchiveFolder.Text = value; } }
        public string DestinationPathFolder { get { return txtDestinationPathFolder.Text; } set { txtDestinationPathFolder.Text = value; } }
        public string AttachmentArchiveFilename { get { return txtAttachmentArchiveFilename.Text; } set { txtAttachmentArchiveFilename.Text = value; } }
        public bool MarkArchivedItems { get { return chkMarkArchivedItems.Checked; } set { chkMarkArchivedItems.Checked = value; } }
        /// <summary>
        /// Returns an empty string when nothing is selected; setting a name that is not among the
        /// items does not add it to the list.
        /// </summary>
        public string SelectedCategory
        {
            get
            {
                if (cmbCategories.SelectedItem == null) return ""; 
                return cmbCategories.SelectedItem.ToString();
            }
            set { cmbCategories.SelectedItem = value; }
        }
        public bool MoveToEmailFolder { get { return chKMoveToEmailFolder.Checked; } set { chKMoveToEmailFolder.Checked = value; } }
        public string OLArchiveEmailFolder { get { return txtArchiveEmailFolder.Text; } set { txtArchiveEmailFolder.Text = value; } }
        public bool DeleteArchivedEmails { get { return chkDeleteArchivedEmails.Checked; } set { chkDeleteArchivedEmails.Checked = value; } }
        public bool DeleteWithConfirmation { get { return chkDeleteWithConfirmation.Checked; } set { chkDeleteWithConfirmation.Checked = value; } }
        public bool AutocloseStatus { get { return chkAutoclosestatus.Checked; } set { chkAutoclosestatus.Checked = value; } }
        /// <summary>
        /// nudCounter accepts 1 to 10000, so setting a value outside that range throws
        /// ArgumentOutOfRangeException; the getter casts the decimal value to int.
        /// </summary>
        public int Counter { get { return (int)nudCounter.Value; } set { nudCounter.Value = (decimal)value; } }
        public bool ExportMetadata { get { return chkExportMetadata.Checked; } set { chkExportMetadata.Checked = value; } }
        public bool CreateSingleMetadata { get { return chkCreateSingleMetadata.Checked; } set { chkCreateSingleMetadata.Checked = value; } }
        public bool AddColumnHeader { get { return chkAddColumnHeader.Checked; } set { chkAddColumnHeader.Checked = value; } }
        /// <summary>
        /// Empty string when no item is selected; the choices come from the form's resource file.
        /// </summary>
        public string MetadataType { 
            get 
            {
                if (cmbMetadataType.SelectedItem == null) return "";
                return cmbMetadataType.SelectedItem.ToString(); 
            }
            set { cmbMetadataType.SelectedItem = value; } }
        public string DestinationMetadataFolder { get { return txtDestinationMetadataFolder.Text; } set { txtDestinationMetadataFolder.Text = value; } }
        public string DestinationMetadataFilename { get { return txtDestinationMetadataFilename.Text; } set { txtDestinationMetadataFilename.Text = value; } }
        /// <summary>
        /// Not bound to a control: it only reflects the field that the profile and OnOK set.
        /// </summary>
        public bool MakeBackupExcel { get { return makeBackupExcel; } set { makeBackupExcel = value; } }
        public bool CreateLog { get { return chkCreateLog.Checked; } set { chkCreateLog.Checked = value; } }
        public string DestinationLogFolder { get { return txtDestinationLogFolder.Text; } set { txtDestinationLogFolder.Text = value; } }
        public string DestinationLogFilename { get { return txtDestinationLogFilename.Text; } set { txtDestinationLogFilename.Text = value; } }
        public bool UseCommandline { get { return chkUseCommandline.Checked; } set { chkUseCommandline.Checked = value; } }
        public bool SequentialCall { get { return chkSequentialCall.Checked; } set { chkSequentialCall.Checked = value; } }
        public bool DoNotDeleteTemp { get { return chkDoNotDeleteTemp.Checked; } set { chkDoNotDeleteTemp.Checked = value; } }
        public string ProcessExe { get { return txtProcess.Text; } set { txtProcess.Text = value; } }
        public string CommandlineVariables { get { return txtCommandline.Text; } set { txtCommandline.Text = value; } }
        /// <summary>
        /// Plain field: the constructor fills it from Session.CurrentUser.Name, and a CurrentUser
        /// attribute in a loaded profile then overwrites it.
        /// </summary>
        public string CurrentUser { get { return currentUser; } set { currentUser = value; } }
        public string CurrentFromAddress { get { return txtCurrentFromAddress.Text; } set { txtCurrentFromAddress.Text = value; } }

        /// <summary>
        /// Expands both folder templates through Utils.FolderPathFromVariables and creates the
        /// archive and log folders if they are missing. The log folder is created even when
        /// CreateLog is off, and any I/O error is swallowed so the dialog still opens.
        /// </summary>
        private void CreateFolders()
        {
            String logFolder = Utils.FolderPathFromVariables(DestinationLogFolder);
            String attArchFolder = Utils.FolderPathFromVariables(RootArchiveFolder);

            try
            {
                if (!Directory.Exists(attArchFolder))
                    Directory.CreateDirectory(attArchFolder);
                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the dialog for the current Outlook session. Both session and currentInstance are
        /// dereferenced, so neither may be null. It reads the chosen profile, loads or creates its
        /// file, fills the profile lists and then locks editing when the profile is marked
        /// read-only or its file is read-only.
        /// </summary>
        public ConfigSettingsForm(Outlook.Categories cats, Outlook.NameSpace session, AddinModule currentInstance, Outlook.MAPIFolder deleteFolder, Outlook.Folder currentFolder)
		{
            // Must run first: every property used below reads or writes a designer control.
            InitializeComponent();

            // Assigning the text raises txtRootSettingsFolder_TextChanged when it changes, and
            // that handler is what sets configFolder. selectedConfigProfile is still empty at that
            // moment, which is why configFilePath is rebuilt after the registry read.
            RootSettingsFolder = GetRootSettingsFolder();

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey))
                {
                    // When the subkey is absent, key is null and the ?. chain yields null, so ??
                    // falls back to Standard; a key without the value also yields Standard through
                    // GetValue's default.
                    selectedConfigProfile = key?.GetValue("SelectedConfigProfile", "Standard").ToString() ?? "Standard";
                    // Starting with oldSelection equal to the profile means that when LoadProfiles
                    // selects it, the selection handler saves the controls into that same profile
                    // and reloads it.
                    oldSelection = selectedConfigProfile;
                    key?.Close();
                }
            }
            catch
            { 
            }

            // For example root D:\Settings and profile Standard give
            // D:\Settings\Config\<user>\Standard.xml, where <user> is the Windows user name with
            // invalid characters replaced by _.
            configFilePath = Path.Combine(RootSettingsFolder, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), selectedConfigProfile + ".xml");
            standardConfigFilePath = Path.Combine(RootSettingsFolder, "Config", "Standard.xml");

            // Defaults used by ClearFields and by WriteConfigSettingsToXML when a folder field is
            // empty; the metadata folder defaults to the archive folder.
            logDefaultFolder = Path.Combine(myDocumentsPath, @"ExportAttachments\Log");
            archiveDefaultFolder = Path.Combine(myDocumentsPath, @"ExportAttachments");
            metadataDefaultFolder = archiveDefaultFolder;

            categories = cats;
            currentModule = currentInstance;
            Session = session;
            // The CurrentUser attribute of the profile read below may overwrite this name.
            currentUser = Session.CurrentUser.Name;
            outlookCurrentFolder = currentFolder;
            outlookDeleteFolder = deleteFolder;

            listAddresses.Items.Clear();

            Utils.AppTitle = "ATEX - Attachment Export";
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(myAssembly.Location);
            String version = fileVersionInfo.ProductVersion;

            try
			{
                // Existing profile: load it into the controls. EnableFields and the
                // delete-confirmation state are set explicitly because CheckedChanged does not
                // fire when a loaded value equals the control's current state.
                if (File.Exists(configFilePath))
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(configFilePath);
                    XmlElement rootNode = xd.DocumentElement;
                    ReadConfigSettingsFromXML(rootNode);
                    EnableFields();
                    chkDeleteWithConfirmation.Enabled = chkDeleteArchivedEmails.Checked;
                }
                else
                {
                    // No profile yet: write one from the designer defaults, where
                    // WriteConfigSettingsToXML fills empty fields with default values, then read
                    // it back so the controls show those filled-in values.
                    if(!Directory.Exists(Path.GetDirectoryName(configFilePath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(configFilePath));
                    XmlDocument xd = new XmlDocument();
                    XmlElement rootNode = xd.CreateElement("ARCHIVEEMAIL_CONFIG_SETTINGS");
                    xd.AppendChild(rootNode);
                    WriteConfigSettingsToXML(xd, rootNode);
                    xd.Save(configFilePath);
                    if(File.Exists(configFilePath))
                    {
                        xd.Load(configFilePath);
                        ReadConfigSettingsFromXML(xd.DocumentElement);
                        EnableFields();
                    }
                }
                // Runs after loading so the folders created are the ones named in the profile; it
                // is inside the same try, so a load failure skips it.
                CreateFolders();
            }
            catch
            { 
            }
            // Fills the toolbar and ribbon profile lists and selects selectedConfigProfile, which
            // raises the selection handler described at oldSelection.
            LoadProfiles();

            FileInfo fileInfo = new FileInfo(configFilePath);
            // Keeps the ribbon's command-line check box in step with the profile just loaded.
            currentModule.adxRibbonCheckBoxUseCommandline.Pressed = UseCommandline;
            // Only the exact text YES locks the tab pages and the Save as default button; any
            // other value, including yes, unlocks them.
            if (ReadOnlyConfig == "YES")
            {
                for (int i = 0; i < tabControlConfigSettings.TabPages.Count; i++) 
                    tabControlConfigSettings.TabPages[i].Enabled = false;
                btnSaveAsDefault.Enabled = false;
            }
            else
            {
                for (int i = 0; i < tabControlConfigSettings.TabPages.Count; i++) 
                    tabControlConfigSettings.TabPages[i].Enabled = true;
                btnSaveAsDefault.Enabled = true;
            }
            // &= can only turn pages off, so a read-only file attribute locks editing even when
            // ReadOnlyConfig is not YES. Example: ReadOnlyConfig NO and a read-only file give true
            // & !true = false for every page.
            for (int i = 0; i < tabControlConfigSettings.TabPages.Count; i++)
                tabControlConfigSettings.TabPages[i].Enabled &= !fileInfo.IsReadOnly;
            btnSaveAsDefault.Enabled &= !fileInfo.IsReadOnly;
        }

        /// <summary>
        /// Second-stage save reached from btnOK_Click after its field checks; false keeps the
        /// dialog open. The root settings folder and the registry profile choice are written before
        /// the profile file, and only a failure writing the profile is reported to the user.
        /// </summary>
        protected virtual bool OnOK()
        {
            // The path is checked after variable expansion, so a template that expands to nothing
            // is rejected.
            if (Utils.FolderPathFromVariables(txtRootSettingsFolder.Text).Length == 0)
            {
                Utils.DisplayError(Properties.Resources.rootSettingsFolder);
                txtRootSettingsFolder.Focus();
                return false;
            }
            SaveRootSettingsFolder();
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKey))
                {
                    // Remembers the combo's profile for the next time the dialog opens; a null
                    // SelectedItem throws here and the catch skips the registry write.
                    key.SetValue("SelectedConfigProfile", toolStripComboBoxConfigProfiles.SelectedItem.ToString());
                    key.Close();
                }
            }
            catch
            {
            }
            // When metadata export is on, compares the variables saved in the profile with the
            // ones checked now, and asks about an Excel backup if a saved variable has been
            // unchecked.
            if (chkExportMetadata.Checked)
            {
                try
                {
                    List<string> validVariablesList = new List<string>();
                    List<string> checkVariablesList = new List<string>();
                    bool check = true;
                    foreach (string item in chkListExportVariables.CheckedItems)
                    {
                        String variable = "";
                        // An item text of the form Name (X) contributes X; items without a
                        // parenthesis contribute nothing.
                        if (item.Contains("("))
                        {
                            variable = item.Substring(item.IndexOf("(") + 1).TrimEnd(')');                            
                        }
                        if (variable.Length > 0)
                            validVariablesList.Add(variable);
                    }
                    foreach (String varText in metadataVariables)
                    {                        
                            checkVariablesList.Add(varText);
                    }
                    if (checkVariablesList.Count > 0)
                    {
                        foreach(String item in checkVariablesList)
                        {
                            // check turns false when a saved variable is no longer checked; with
                            // no checked items nothing is flagged. Example: saved {A, B}, checked
                            // now {A, C}: B is missing, so the user is asked.
                            if (validVariablesList.Count > 0 && !validVariablesList.Contains(item)) check = false;
                        }
                    }
                    if (!check)
                    {                        
                        CustomAsk ask = new CustomAsk();
                        if (ask.ShowDialog() == DialogResult.OK)
                        {
                            // Answer1 requests a backup and any other answer clears the flag;
                            // closing the question without OK keeps the value read from the
                            // profile. The result is saved by WriteConfigSettingsToXML just below.
                            makeBackupExcel = ask.Ans == CustomAsk.Answer.Answer1;
                        }
                    }                    
                }
                catch { }
            }
            try
            {
                // Rebuilds the whole document from the controls rather than editing the file, so
                // attributes not written by WriteConfigSettingsToXML do not survive.
                if (!Directory.Exists(Path.GetDirectoryName(configFilePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(configFilePath));
                XmlDocument xd = new XmlDocument();
                XmlElement rootNode = xd.CreateElement("ARCHIVEEMAIL_CONFIG_SETTINGS");
                xd.AppendChild(rootNode);
                WriteConfigSettingsToXML(xd, rootNode);
                xd.Save(configFilePath);
            }
            catch (Exception ex)
            {
                Utils.DisplayError("", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies each attribute that is present into its control; an absent attribute leaves the
        /// control as it was, so switching profiles can carry values over from the profile shown
        /// before. One try covers the whole method, so the first parse failure stops reading and
        /// every later attribute keeps its previous value. Boolean.Parse accepts True and False in
        /// any letter case, matching what bool.ToString writes.
        /// </summary>
        private void ReadConfigSettingsFromXML(XmlElement configSettings)
        {
            try
            {
                if (configSettings.HasAttribute("ReadOnlyConfig"))
                {
                    ReadOnlyConfig = configSettings.Attributes["ReadOnlyConfig"].Value;
                    if (ReadOnlyConfig == null) ReadOnlyConfig = "NO";
                }
                if (configSettings.HasAttribute("Extensions"))
                {
                    Extensions = configSettings.Attributes["Extensions"].Value;
                    if (Extensions == null) Extensions = "PDF";
                }
                if (configSettings.HasAttribute("RootArchiveFolder"))
                {
                    RootArchiveFolder = configSettings.Attributes["RootArchiveFolder"].Value;
                    if (RootArchiveFolder == null) RootArchiveFolder = archiveDefaultFolder;
                }
                if (configSettings.HasAttribute("DestinationPathFolder"))
                {
                    DestinationPathFolder = configSettings.Attributes["DestinationPathFolder"].Value;
                    if (DestinationPathFolder == null) DestinationPathFolder = "";
                }
                if (configSettings.HasAttribute("AttachmentArchiveFilename"))
                {
                    AttachmentArchiveFilename = configSettings.Attributes["AttachmentArchiveFilename"].Value;
                    if (AttachmentArchiveFilename == null) AttachmentArchiveFilename = "%ATT FILENAME%";
                }
                // A non-numeric value or one outside nudCounter's 1 to 10000 range throws and ends
                // reading: Counter="0" leaves Counter at 1 and skips every attribute after it.
                if (configSettings.HasAttribute("Counter"))
                {
                    Counter = 1;
                    Counter = Int32.Parse(configSettings.Attributes["Counter"].Value);
                }
                if (configSettings.HasAttribute("MarkArchivedItems"))
                {
                    MarkArchivedItems = false;
                    MarkArchivedItems = Boolean.Parse(configSettings.Attributes["MarkArchivedItems"].Value);
                }
                if (configSettings.HasAttribute("AutocloseStatus"))
                {
                    AutocloseStatus = false;
                    AutocloseStatus = Boolean.Parse(configSettings.Attributes["AutocloseStatus"].Value);
                }
                // The category list is rebuilt from Outlook only when it has at least one
                // category, and the saved category is applied only then.
                if (categories != null && categories.Count > 0)
                {
                    cmbCategories.Items.Clear();
                    foreach (Outlook.Category item in categories)
                    {
                        cmbCategories.Items.Add(item.Name);
                    }
                    if (configSettings.HasAttribute("SelectedCategory"))
                    {
                        SelectedCategory = configSettings.Attributes["SelectedCategory"].Value;
                        if (SelectedCategory == null) SelectedCategory = categories[1].Name;
                    }
                }
                if (configSettings.HasAttribute("MoveToEmailFolder"))
                {
                    MoveToEmailFolder = false;
                    MoveToEmailFolder = Boolean.Parse(configSettings.Attributes["MoveToEmailFolder"].Value);
                }
                if (configSettings.HasAttribute("OLArchiveEmailFolder"))
                {
                    OLArchiveEmailFolder = configSettings.Attributes["OLArchiveEmailFolder"].Value;
                    if (OLArchiveEmailFolder == null) OLArchiveEmailFolder = "";
                }
                if (configSettings.HasAttribute("DeleteArchivedEmails"))
                {
                    DeleteArchivedEmails = false;
                    DeleteArchivedEmails = Boolean.Parse(configSettings.Attributes["DeleteArchivedEmails"].Value);
                }
                if (configSettings.HasAttribute("DeleteWithConfirmation"))
                {
                    DeleteWithConfirmation = false;
                    DeleteWithConfirmation = Boolean.Parse(configSettings.Attributes["DeleteWithConfirmation"].Value);
                }
                if (configSettings.HasAttribute("ExportMetadata"))
                {
                    ExportMetadata = false;
                    ExportMetadata = Boolean.Parse(configSettings.Attributes["ExportMetadata"].Value);
                }
                if (configSettings.HasAttribute("CreateSingleMetadata"))
                {
                    CreateSingleMetadata = false;
                    CreateSingleMetadata = Boolean.Parse(configSettings.Attributes["CreateSingleMetadata"].Value);
                }
                if (configSettings.HasAttribute("AddColumnHeader"))
                {
                    AddColumnHeader = true;
                    AddColumnHeader = Boolean.Parse(configSettings.Attributes["AddColumnHeader"].Value);
                }
                if (configSettings.HasAttribute("MetadataType"))
                {
                    MetadataType = configSettings.Attributes["MetadataType"].Value;
                    if(MetadataType == null) MetadataType = "XLS";
                }
                if (configSettings.HasAttribute("DestinationMetadataFolder"))
                {
                    DestinationMetadataFolder = configSettings.Attributes["DestinationMetadataFolder"].Value;
                    if (DestinationMetadataFolder == null) DestinationMetadataFolder = metadataDefaultFolder;
                }
                if (configSettings.HasAttribute("DestinationMetadataFilename"))
                {
                    DestinationMetadataFilename = configSettings.Attributes["DestinationMetadataFilename"].Value;
                    if (DestinationMetadataFilename == null) DestinationMetadataFilename = "metadata";
                }
                if (configSettings.HasAttribute("MakeBackupExcel"))
                {
                    makeBackupExcel = false;
                    makeBackupExcel = Boolean.Parse(configSettings.Attributes["MakeBackupExcel"].Value);
                }
                // Stored as the full item texts joined by ';'. The check list is matched on the
                // full text, while metadataVariables keeps only the part inside parentheses for
                // OnOK. Example: A (X);B (Y) checks items A (X) and B (Y) and stores X and Y.
                // Items already checked stay checked; only ClearFields unchecks them.
                if (configSettings.HasAttribute("MetadataVariables"))
                {
                    String metadataVariablesValue = configSettings.Attributes["MetadataVariables"].Value;
                    // An empty attribute leaves both metadataVariables and the check marks
                    // untouched.
                    if (!String.IsNullOrEmpty(metadataVariablesValue))
                    {
                        metadataVariables.Clear();
                        string[] metadataVariablesArray = metadataVariablesValue.Split(';');
                        if (metadataVariablesArray != null && metadataVariablesArray.Length > 0)
                        {
                            foreach (String varText in metadataVariablesArray)
                            {
                                string variable = varText;
                                if (variable.Contains("("))
                                {
                                    variable = variable.Substring(variable.IndexOf("(") + 1).TrimEnd(')');                                    
                                }
                                metadataVariables.Add(variable);
                                for (int i = 0; i <= chkListExportVariables.Items.Count - 1; i++)
                                {
                                    if (chkListExportVariables.Items[i].ToString() == varText) chkListExportVariables.SetItemChecked(i, true);
                                }
                            }
                        }
                    }
                }
                if (configSettings.HasAttribute("CreateLog"))
                {
                    CreateLog = true;
                    CreateLog = Boolean.Parse(configSettings.Attributes["CreateLog"].Value);
                }
                if (configSettings.HasAttribute("DestinationLogFolder"))
                {
                    DestinationLogFolder = configSettings.Attributes["DestinationLogFolder"].Value;
                    if (DestinationLogFolder == null) DestinationLogFolder = logDefaultFolder;
                }
                if (configSettings.HasAttribute("DestinationLogFilename"))
                {
                    DestinationLogFilename = configSettings.Attributes["DestinationLogFilename"].Value;
                    if (DestinationLogFilename == null) DestinationLogFilename = "log.txt";
                }
                if (configSettings.HasAttribute("UseCommandline"))
                {
                    UseCommandline = false;
                    UseCommandline = Boolean.Parse(configSettings.Attributes["UseCommandline"].Value);
                }
                if (configSettings.HasAttribute("SequentialCall"))
                {
                    SequentialCall = false;
                    SequentialCall = Boolean.Parse(configSettings.Attributes["SequentialCall"].Value);
                }
                if (configSettings.HasAttribute("DoNotDeleteTemp"))
                {
                    DoNotDeleteTemp = false;
                    DoNotDeleteTemp = Boolean.Parse(configSettings.Attributes["DoNotDeleteTemp"].Value);
                }
                if (configSettings.HasAttribute("ProcessExe"))
                {
                    ProcessExe = configSettings.Attributes["ProcessExe"].Value;
                    if (ProcessExe == null) ProcessExe = "";
                }
                if (configSettings.HasAttribute("CommandlineVariables"))
                {
                    CommandlineVariables = configSettings.Attributes["CommandlineVariables"].Value;
                    if (CommandlineVariables == null) CommandlineVariables = "%PATH%";
                }
                // Writes the field directly, replacing the Outlook user name the constructor set.
                if (configSettings.HasAttribute("CurrentUser"))
                {
                    currentUser = configSettings.Attributes["CurrentUser"].Value;
                    if (currentUser == null) currentUser = "";
                }
                if (configSettings.HasAttribute("CurrentFromAddress"))
                {
                    CurrentFromAddress = configSettings.Attributes["CurrentFromAddress"].Value;
                    if (CurrentFromAddress == null) CurrentFromAddress = "";
                }
                // listAddresses is emptied whenever the attribute exists, even when it is empty;
                // entries are split on ';' exactly as WriteConfigSettingsToXML joined them.
                if (configSettings.HasAttribute("AddressesDomains"))
                {
                    String addDomains = configSettings.Attributes["AddressesDomains"].Value;
                    listAddresses.Items.Clear();
                    if (!String.IsNullOrEmpty(addDomains))
                    {
                        string[] domainsArray = addDomains.Split(';');
                        if (domainsArray != null && domainsArray.Length > 0)
                        {
                            foreach (String dom in domainsArray)
                            {
                                listAddresses.Items.Add(dom);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Appends one attribute per setting to configSettings and returns that element. Empty text
        /// settings are replaced by the same defaults ClearFields uses, so a saved file never holds
        /// an empty archive folder, extension list, attachment filename, metadata type, metadata or
        /// log path. Any exception stops appending, and the caller still saves whatever attributes
        /// were added so far.
        /// </summary>
        private XmlElement WriteConfigSettingsToXML(XmlDocument xd, XmlElement configSettings)
        {
            try
            {
                XmlAttribute newAtt = xd.CreateAttribute("ReadOnlyConfig");
                newAtt.Value = ReadOnlyConfig;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("RootArchiveFolder");
                // Fallback keeps the %USERNAME% template text of archiveDefaultFolder.
                newAtt.Value = !String.IsNullOrEmpty(RootArchiveFolder) ? RootArchiveFolder : archiveDefaultFolder;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("Extensions");
                newAtt.Value = !String.IsNullOrEmpty(Extensions) ? Extensions : "PDF";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DestinationPathFolder");
                newAtt.Value = !String.IsNullOrEmpty(DestinationPathFolder) ? DestinationPathFolder : "";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("AttachmentArchiveFilename");
                newAtt.Value = !String.IsNullOrEmpty(AttachmentArchiveFilename) ? AttachmentArchiveFilename : "%ATT FILENAME%";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("Counter");
                // Written as a plain integer, which ReadConfigSettingsFromXML reads back with
                // Int32.Parse.
                newAtt.Value = Counter.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("MarkArchivedItems");
                // bool.ToString writes True or False, which Boolean.Parse reads back.
                newAtt.Value = MarkArchivedItems.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("AutocloseStatus");
                newAtt.Value = AutocloseStatus.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("SelectedCategory");
                // Falls back to the first Outlook category (index 1), or empty when Outlook has
                // none.
                newAtt.Value = !String.IsNullOrEmpty(SelectedCategory) ? SelectedCategory : (categories != null && categories.Count > 0) ? categories[1].Name : "";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("MoveToEmailFolder");
                newAtt.Value = MoveToEmailFolder.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("OLArchiveEmailFolder");
                newAtt.Value = !String.IsNullOrEmpty(OLArchiveEmailFolder) ? OLArchiveEmailFolder : "";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DeleteArchivedEmails");
                newAtt.Value = DeleteArchivedEmails.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DeleteWithConfirmation");
                newAtt.Value = DeleteWithConfirmation.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("ExportMetadata");
                newAtt.Value = ExportMetadata.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("CreateSingleMetadata");
                newAtt.Value = CreateSingleMetadata.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("AddColumnHeader");
                newAtt.Value = AddColumnHeader.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("MetadataType");
                newAtt.Value = !String.IsNullOrEmpty(MetadataType) ? MetadataType : "XLS";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DestinationMetadataFolder");
                newAtt.Value = !String.IsNullOrEmpty(DestinationMetadataFolder) ? DestinationMetadataFolder : metadataDefaultFolder;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DestinationMetadataFilename");
                newAtt.Value = !String.IsNullOrEmpty(DestinationMetadataFilename) ? DestinationMetadataFilename : "metadata";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("MakeBackupExcel");
                // Reads the backing field, so it writes what OnOK decided even though no control
                // shows it.
                newAtt.Value = MakeBackupExcel.ToString();
                configSettings.Attributes.Append(newAtt);

                // Joins the full texts of the checked items with ';' and drops the trailing
                // separator: checked A (X) and B (Y) give A (X);B (Y).
                String metadataVariables = "";
                if (chkListExportVariables.CheckedItems.Count > 0)
                {
                    foreach (var t in chkListExportVariables.CheckedItems)
                    {
                        metadataVariables += t + ";";
                    }
                }
                if (metadataVariables.Length > 0) metadataVariables = metadataVariables.TrimEnd(';');
                newAtt = xd.CreateAttribute("MetadataVariables");
                newAtt.Value = metadataVariables;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("CreateLog");
                newAtt.Value = CreateLog.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DestinationLogFolder");
                newAtt.Value = !String.IsNullOrEmpty(DestinationLogFolder) ? DestinationLogFolder : logDefaultFolder;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DestinationLogFilename");
                newAtt.Value = !String.IsNullOrEmpty(DestinationLogFilename) ? DestinationLogFilename : "log.txt";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("UseCommandline");
                newAtt.Value = UseCommandline.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("SequentialCall");
                newAtt.Value = SequentialCall.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("DoNotDeleteTemp");
                newAtt.Value = DoNotDeleteTemp.ToString();
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("ProcessExe");
                // Written without a default, so it may be an empty string.
                newAtt.Value = ProcessExe;
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("CommandlineVariables");
                newAtt.Value = !String.IsNullOrEmpty(CommandlineVariables) ? CommandlineVariables : "%PATH%";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("CurrentUser");
                newAtt.Value = !String.IsNullOrEmpty(currentUser) ? currentUser : "";
                configSettings.Attributes.Append(newAtt);

                newAtt = xd.CreateAttribute("CurrentFromAddress");
                newAtt.Value = !String.IsNullOrEmpty(CurrentFromAddress) ? CurrentFromAddress : "";
                configSettings.Attributes.Append(newAtt);

                // Same joining as the metadata variables: entries a and b give a;b, and an empty
                // list gives an empty attribute.
                String listAddr = "";
                if (listAddresses.Items.Count > 0)
                {
                    foreach (var t in listAddresses.Items)
                    {
                        listAddr += t + ";";
                    }
                }
                if (listAddr.Length > 0) listAddr = listAddr.TrimEnd(';');
                newAtt = xd.CreateAttribute("AddressesDomains");
                newAtt.Value = listAddr;
                configSettings.Attributes.Append(newAtt);
            }
            catch
            {
            }
            return configSettings;
        }

        /// <summary>
        /// Applies the post-archive actions of settings to one mail. With DeleteArchivedEmails off
        /// it may tag the mail with a category and move it to a configured folder, each in its own
        /// try so a failure in one still lets the other run; with it on, the mail is moved to
        /// deletedFolder instead. A null settings does nothing.
        /// </summary>
        public static void ApplySettingsAfterArchive(ProcessingSettings settings, Outlook.MailItem mailItem, Outlook.MAPIFolder deletedFolder, Outlook.Folder currentMailFolder, int transactionID)
        {
            if (settings == null) return;
            if (!settings.DeleteArchivedEmails)
            {
                try
                {
                    // Tagging needs both the flag and a non-empty category name.
                    if (settings.MarkArchivedItems && settings.SelectedCategory.Length > 0)
                    {
                        // The category goes in front of existing ones unless already present.
                        // Example: Categories Work, Urgent and category Done give Done, Work,
                        // Urgent; if Done is already there the text stays as it is.
                        if (mailItem.Categories == null)
                            mailItem.Categories = settings.SelectedCategory;
                        else if (!mailItem.Categories.Split(',').Select(c => c.Trim()).Contains(settings.SelectedCategory))
                            mailItem.Categories = string.Format("{0}, {1}", settings.SelectedCategory, mailItem.Categories);

                        // Saved even when the category list did not change, and only then is the
                        // log line written.
                        mailItem.Save();

                        Utils.WriteLog(transactionID, true, "\"" + mailItem.Subject + "\";" + Properties.Resources.msgArchived, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
                    }
                }
                catch
                { }
                try
                {
                    if (settings.MoveToEmailFolder && settings.OLArchiveEmailFolder.Length > 0)
                    {
                        string fullFolderPath = settings.OLArchiveEmailFolder;
                        // Splits a folder path such as \\Box\Inbox\Done into Box, Inbox and Done;
                        // RemoveEmptyEntries drops the empty parts before the leading backslashes.
                        String[] folders = fullFolderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                        Outlook.MAPIFolder outlookFolder = null;
                        Outlook.Folder folder = settings.GetDefaultFolder(currentMailFolder);
                        if (folders.Length > 0)
                        {
                            // Index 0 is never compared: the search starts at the folder
                            // GetDefaultFolder returns and matches folders[1] onward against child
                            // names, one level per segment. A segment with no matching child sets
                            // folder to null, which ends the loop and skips the move.
                            for (int i = 1; i < folders.Length && folder != null; i++)
                            {
                                Outlook.Folders children = folder.Folders;
                                folder = null;
                                if (children.Count > 0)
                                {
                                    foreach (Outlook.Folder childFolder in children)
                                    {
                                        if (childFolder.Name == folders[i])
                                        {
                                            folder = childFolder;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        outlookFolder = folder;
                        if (outlookFolder != null)
                        {
                            try
                            {
                                // An error here is shown to the user, unlike the silent failures
                                // around it.
                                mailItem.Move(outlookFolder);
                                Utils.WriteLog(transactionID, true, "\"" + mailItem.Subject + "\";" + Properties.Resources.msgMoved + " " + outlookFolder.FolderPath, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
                            }
                            catch (Exception ex)
                            {
                                PrepareFilesForProcessing.Utils.DisplayError("", ex);
                            }
                        }
                    }
                }
                catch
                { }
            }
            try
            {
                if (settings.DeleteArchivedEmails)
                {
                    // Deletion here means a move to deletedFolder, never a permanent delete.
                    if (settings.DeleteWithConfirmation)
                    {
                        // Asks once per transaction. Example: first mail of transaction 7,
                        // answered Yes, stores 7, so later mails of transaction 7 skip the
                        // question; answered No, the stored ID stays old, so the next mail of 7
                        // asks again.
                        if (deletedWithConfirmation != transactionID) deleteConfirmed = Utils.AskYesNo(Properties.Resources.deleteArchivedMail);
                        if (deleteConfirmed)
                        {
                            deletedWithConfirmation = transactionID;
                            try
                            {
                                // Saved before the move so any pending changes go with the mail.
                                mailItem.Save();
                                mailItem.Move(deletedFolder);
                                Utils.WriteLog(transactionID, true, "\"" + mailItem.Subject + "\";" + Properties.Resources.msgDeleted, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
                            }
                            catch (Exception ex)
                            {
                                PrepareFilesForProcessing.Utils.DisplayError("", ex);
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Unlike the confirmed branch, this path writes no log line.
                            mailItem.Save();
                            mailItem.Move(deletedFolder);
                        }
                        catch (Exception ex)
                        {
                            PrepareFilesForProcessing.Utils.DisplayError("", ex);
                        }
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region Metodi Main CONFIG Form
        /// <summary>
        /// The command-line controls are usable only while Use command line is checked.
        /// </summary>
        private void EnableFields()
        {
            groupBoxUseCommandline.Enabled = chkUseCommandline.Checked;
            chkSequentialCall.Enabled = chkUseCommandline.Checked;
            chkDoNotDeleteTemp.Enabled = chkUseCommandline.Checked;
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first problem, showing a resource
        /// message and focusing the control; only when all pass does OnOK save, and only if it
        /// succeeds does DialogResult OK close the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtExtensions.Text.Length == 0)
            {
                PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.configureExtension);
                txtExtensions.Focus();
                return;
            }
            // Folder fields are checked after variable expansion, so a template that expands to
            // nothing is rejected.
            if (PrepareFilesForProcessing.Utils.FolderPathFromVariables(txtRootArchiveFolder.Text).Length == 0)
            {
                PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.rootArchiveFolder);
                txtRootArchiveFolder.Focus();
                return;
            }
            if (chkMarkArchivedItems.Checked)
            {
                if (cmbCategories.SelectedItem == null || (cmbCategories.SelectedItem != null && cmbCategories.SelectedItem.ToString().Length == 0))
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.categoryEmpty);
                    cmbCategories.Focus();
                    return;
                }
            }
            if (chKMoveToEmailFolder.Checked && txtArchiveEmailFolder.Text.Length == 0)
            {
                PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.archiveEmailFolder);
                txtArchiveEmailFolder.Focus();
                return;
            }
            // Metadata checks apply only while metadata export is on; at least one variable must
            // be checked.
            if (chkExportMetadata.Checked)
            {
                if (PrepareFilesForProcessing.Utils.FolderPathFromVariables(txtDestinationMetadataFolder.Text).Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.metadataFolder);
                    txtDestinationMetadataFolder.Focus();
                    return;
                }
                if (txtDestinationMetadataFilename.Text.Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.metadataFilename);
                    txtDestinationMetadataFilename.Focus();
                    return;
                }
                if (chkListExportVariables.CheckedItems.Count == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.metadataVariables);
                    chkListExportVariables.Focus();
                    return;
                }
            }
            // Log folder and filename are required only while logging is on.
            if (chkCreateLog.Checked)
            {
                if (PrepareFilesForProcessing.Utils.FolderPathFromVariables(txtDestinationLogFolder.Text).Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.logFolder);
                    txtDestinationLogFolder.Focus();
                    return;
                }
                if (txtDestinationLogFilename.Text.Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.logFilename);
                    txtDestinationLogFilename.Focus();
                    return;
                }
            }

            if (chkUseCommandline.Checked)
            {
                if (txtProcess.Text.Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.destinationProcess);
                    txtProcess.Focus();
                    return;
                }
                if (txtCommandline.Text.Length == 0)
                {
                    PrepareFilesForProcessing.Utils.DisplayError(Properties.Resources.commandline);
                    txtCommandline.Focus();
                    return;
                }
            }

            if (OnOK())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing is handled by the button's DialogResult Cancel set in InitializeComponent;
        /// nothing is saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick an Outlook folder; cancelling or a null session leaves the text box
        /// unchanged. The stored FolderPath is what ApplySettingsAfterArchive later splits on
        /// backslashes.
        /// </summary>
        private void ShowFolderInfo()
        {
            if (Session == null)
                return;

            Outlook.Folder folder = Session.PickFolder() as Outlook.Folder;

            if (folder != null)
                txtArchiveEmailFolder.Text = folder.FolderPath;
        }

        /// <summary>
        /// Inserts a variable at the caret, replacing any selected text. A menu text of the form
        /// Name (X) inserts only X; text without a parenthesis is inserted whole.
        /// </summary>
        private void ItemClicked(TextBox t, string variable)
        {
            if (variable.Contains("("))
            {
                variable = variable.Substring(variable.IndexOf("(") + 1).TrimEnd(')');
            }
            t.SelectedText = variable;
        }

        private void btnSelectArchiveEmailFolder_Click(object sender, EventArgs e)
        {
            ShowFolderInfo();
        }

        private void contextMenuStripEmailVariablesFolder_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtDestinationPathFolder, e.ClickedItem.Text);
            }
        }

        /// <summary>
        /// Deleting and tagging or moving are exclusive choices in the UI: while delete is checked,
        /// the mark and move options are disabled and only the confirmation option is enabled.
        /// </summary>
        private void chkDeleteArchivedEmails_CheckedChanged(object sender, EventArgs e)
        {
            chkMarkArchivedItems.Enabled = !chkDeleteArchivedEmails.Checked;
            chKMoveToEmailFolder.Enabled = !chkDeleteArchivedEmails.Checked;
            cmbCategories.Enabled = !chkDeleteArchivedEmails.Checked;
            btnSelectArchiveEmailFolder.Enabled = !chkDeleteArchivedEmails.Checked;
            btnRefreshCategory.Enabled = !chkDeleteArchivedEmails.Checked;
            chkDeleteWithConfirmation.Enabled = chkDeleteArchivedEmails.Checked;
        }

        /// <summary>
        /// Reloads categories from the live session and reselects the category saved in the profile
        /// file on disk, not any unsaved edit; when Outlook has no categories the old list stays.
        /// </summary>
        private void btnRefreshCategory_Click(object sender, EventArgs e)
        {
            try
            {
                categories = Session.Categories;
                if (categories != null && categories.Count > 0)
                {
                    cmbCategories.Items.Clear();
                    foreach (Outlook.Category item in categories)
                    {
                        cmbCategories.Items.Add(item.Name);
                    }
                }
                if (categories != null && categories.Count > 0)
                {
                    if (File.Exists(configFilePath))
                    {
                        XmlDocument xd = new XmlDocument();
                        xd.Load(configFilePath);
                        XmlElement rootNode = xd.DocumentElement;
                        if (rootNode.HasAttribute("SelectedCategory"))
                        {
                            SelectedCategory = rootNode.Attributes["SelectedCategory"].Value;
                            if (SelectedCategory == null) SelectedCategory = categories[1].Name;
                        }
                    }
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Opens the folder-variable menu just below the button.
        /// </summary>
        private void btnInteractiveSelect_Click(object sender, EventArgs e)
        {
            cmsFolderVariables.Show(btnInteractiveSelect.PointToScreen(new Point(0, btnInteractiveSelect.Height)));
        }

        /// <summary>
        /// Marking or moving disables the delete options; they come back only when both are
        /// unchecked.
        /// </summary>
        private void chkMarkArchivedItems_CheckedChanged(object sender, EventArgs e)
        {
            if(chkMarkArchivedItems.Checked || chKMoveToEmailFolder.Checked)
            {
                chkDeleteArchivedEmails.Enabled = false;
                chkDeleteWithConfirmation.Enabled = false;
            }
            else if(!chkMarkArchivedItems.Checked && !chKMoveToEmailFolder.Checked)
            {
                chkDeleteArchivedEmails.Enabled = true;
                chkDeleteWithConfirmation.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as chkMarkArchivedItems_CheckedChanged, so either check box can change it.
        /// </summary>
        private void chKMoveToEmailFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMarkArchivedItems.Checked || chKMoveToEmailFolder.Checked)
            {
                chkDeleteArchivedEmails.Enabled = false;
                chkDeleteWithConfirmation.Enabled = false;
            }
            else if (!chkMarkArchivedItems.Checked && !chKMoveToEmailFolder.Checked)
            {
                chkDeleteArchivedEmails.Enabled = true;
                chkDeleteWithConfirmation.Enabled = true;
            }

        }

        private void btnSelectDestinationMetadataFolder_Click(object sender, EventArgs e)
        {
            cmsMetadataFolderVariables.Show(btnSelectDestinationMetadataFolder.PointToScreen(new Point(0, btnSelectDestinationMetadataFolder.Height)));
        }

        /// <summary>
        /// Enables the log path fields only while logging is on.
        /// </summary>
        private void chkCreateLog_CheckedChanged(object sender, EventArgs e)
        {
            lblDestinationLogFolder.Enabled = chkCreateLog.Checked;
            lblDestinationLogFilename.Enabled = chkCreateLog.Checked;
            txtDestinationLogFolder.Enabled = chkCreateLog.Checked;
            txtDestinationLogFilename.Enabled = chkCreateLog.Checked;
        }

        /// <summary>
        /// Empties the log file instead of deleting it, and only when it already exists. A filename
        /// without an extension gets .txt: log becomes log.txt, while log.txt stays as it is. The
        /// finally restores the cursor even when the write fails.
        /// </summary>
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            try
            {
                String textFile = "";
                try
                {
                    String ext = Path.GetExtension(txtDestinationLogFilename.Text).ToLower();
                    String logFolder = Utils.FolderPathFromVariables(txtDestinationLogFolder.Text);
                    textFile = Path.Combine(logFolder, txtDestinationLogFilename.Text + (ext != "" ? "" : ".txt"));
                    if (File.Exists(textFile))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        File.WriteAllText(textFile, "");
                        this.Cursor = Cursors.Default;
                        Utils.DisplayMessage(Properties.Resources.logCleared);
                    }
                }
                catch
                { }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a subfolder path under the common program files folder; trimming the trailing
        /// backslash first ensures exactly one separator before the appended name.
        /// </summary>
        private static string GetGalviVel()
        {
            string comDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            comDir = comDir.TrimEnd('\\');
            comDir += @"\MAYComputer";
            return comDir;
        }

        /// <summary>
        /// Starts a helper executable from that folder, showing an error when it is missing or
        /// cannot be started.
        /// </summary>
        private void btnActivateLicense_Click(object sender, EventArgs e)
        {
            string comDir = GetGalviVel();
            string licManPath = comDir + @"\LicMan.exe";
            try
            {
                if (!File.Exists(licManPath))
                {
                    PrepareFilesForProcessing.Utils.DisplayError(@"<LicMan.exe> " + Properties.Resources.missing);
                    return;
                }

                Process.Start(licManPath);
            }
            catch (Exception ex)
            {
                PrepareFilesForProcessing.Utils.DisplayError("", ex);
            }
        }

        private void contextMenuStripMetadataFolderVariables_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtDestinationMetadataFolder, e.ClickedItem.Text);
            }
        }

        /// <summary>
        /// Fills the metadata folder box through Utils.ProcessSelectedFolder.
        /// </summary>
        private void btnBrowseMetadataFolder_Click(object sender, EventArgs e)
        {
            Utils.ProcessSelectedFolder(txtDestinationMetadataFolder);
        }

        private void btnBrowseRootFolder_Click(object sender, EventArgs e)
        {
            Utils.ProcessSelectedFolder(txtRootArchiveFolder);
        }

        private void btnBrowseLogFolder_Click(object sender, EventArgs e)
        {
            Utils.ProcessSelectedFolder(txtDestinationLogFolder);
        }

        private void btnSelectRootFolderVariables_Click(object sender, EventArgs e)
        {
            cmsRootArchiveFolderVariables.Show(btnSelectRootFolderVariables.PointToScreen(new Point(0, btnSelectRootFolderVariables.Height)));
        }

        private void btnSelectLogFolderVariables_Click(object sender, EventArgs e)
        {
            cmsLogFolderVariables.Show(btnSelectLogFolderVariables.PointToScreen(new Point(0, btnSelectLogFolderVariables.Height)));
        }

        private void contextMenuStripRootArchiveVariables_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtRootArchiveFolder, e.ClickedItem.Text);
            }
        }

        private void contextMenuStripLogFolderVariables_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtDestinationLogFolder, e.ClickedItem.Text);
            }
        }

        /// <summary>
        /// Runs the same checks as btnOK_Click except the extension list, saves the controls to the
        /// selected profile and copies that file over the shared Standard.xml, replacing it. Unlike
        /// OnOK it does not store the root settings folder or the profile choice in the registry.
        /// </summary>
        private void btnSaveAsDefault_Click(object sender, EventArgs e)
        {
            if (Utils.FolderPathFromVariables(txtRootArchiveFolder.Text).Length == 0)
            {
                Utils.DisplayError(Properties.Resources.rootArchiveFolder);
                txtRootArchiveFolder.Focus();
                return;
            }
            if (chkMarkArchivedItems.Checked)
            {
                if (cmbCategories.SelectedItem == null || (cmbCategories.SelectedItem != null && cmbCategories.SelectedItem.ToString().Length == 0))
                {
                    Utils.DisplayError(Properties.Resources.categoryEmpty);
                    cmbCategories.Focus();
                    return;
                }
            }
            if (chKMoveToEmailFolder.Checked && txtArchiveEmailFolder.Text.Length == 0)
            {
                Utils.DisplayError(Properties.Resources.archiveEmailFolder);
                txtArchiveEmailFolder.Focus();
                return;
            }
            if (chkExportMetadata.Checked)
            {
                if (Utils.FolderPathFromVariables(txtDestinationMetadataFolder.Text).Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.metadataFolder);
                    txtDestinationMetadataFolder.Focus();
                    return;
                }
                if (txtDestinationMetadataFilename.Text.Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.metadataFilename);
                    txtDestinationMetadataFilename.Focus();
                    return;
                }
                if (chkListExportVariables.CheckedItems.Count == 0)
                {
                    Utils.DisplayError(Properties.Resources.metadataVariables);
                    chkListExportVariables.Focus();
                    return;
                }
            }
            if (chkCreateLog.Checked)
            {
                if (Utils.FolderPathFromVariables(txtDestinationLogFolder.Text).Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.logFolder);
                    txtDestinationLogFolder.Focus();
                    return;
                }
                if (txtDestinationLogFilename.Text.Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.logFilename);
                    txtDestinationLogFilename.Focus();
                    return;
                }
            }

            if (chkUseCommandline.Checked)
            {
                if (txtProcess.Text.Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.destinationProcess);
                    txtProcess.Focus();
                    return;
                }
                if (txtCommandline.Text.Length == 0)
                {
                    Utils.DisplayError(Properties.Resources.commandline);
                    txtCommandline.Focus();
                    return;
                }
            }

            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(configFilePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(configFilePath));
                XmlDocument xd = new XmlDocument();
                XmlElement rootNode = xd.CreateElement("ARCHIVEEMAIL_CONFIG_SETTINGS");
                xd.AppendChild(rootNode);
                WriteConfigSettingsToXML(xd, rootNode);
                xd.Save(configFilePath);
                if (File.Exists(configFilePath))
                {
                    if (!Directory.Exists(Path.GetDirectoryName(standardConfigFilePath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(standardConfigFilePath));
                    // The true argument overwrites an existing Standard.xml.
                    File.Copy(configFilePath, standardConfigFilePath, true);
                }
                Utils.DisplayMessage(Properties.Resources.templateSaved);
            }
            catch (Exception ex)
            {
                Utils.DisplayError("", ex);
            }
        }

        private void chkUseCommandline_CheckedChanged(object sender, EventArgs e)
        {
            EnableFields();
        }

        private void btnSelectVariablesCommandline_Click(object sender, EventArgs e)
        {
            cmsCommandlineVariables.Show(btnSelectVariablesCommandline.PointToScreen(new Point(0, btnSelectVariablesCommandline.Height)));
        }

        private void contextMenuStripVariablesCommandline_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtCommandline, e.ClickedItem.Text);
            }
        }

        /// <summary>
        /// Picks an executable starting on the desktop; the chosen full path replaces ProcessExe,
        /// and cancelling keeps it.
        /// </summary>
        private void btnBrowseProcess_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                fileDialog.Filter = "exe files (*.exe)|*.exe";
                fileDialog.FilterIndex = 2;
                fileDialog.RestoreDirectory = true;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    ProcessExe = fileDialog.FileName;
                }
            }
        }

        private void btnSelectVariablesForProcessPath_Click(object sender, EventArgs e)
        {
            cmsProcessPathVariables.Show(btnSelectVariablesForProcessPath.PointToScreen(new Point(0, btnSelectVariablesForProcessPath.Height)));

        }

        private void contextMenuStripVariablesForProcessPath_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtProcess, e.ClickedItem.Text);
            }
        }

        private void btnATTFilenameBasedOnVariables_Click(object sender, EventArgs e)
        {
            cmsATTFilenameVariables.Show(btnATTFilenameBasedOnVariables.PointToScreen(new Point(0, btnATTFilenameBasedOnVariables.Height)));
        }

        private void cmsATTFilenameVariables_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != null)
            {
                ItemClicked(txtAttachmentArchiveFilename, e.ClickedItem.Text);
            }
        }

        private void btnSearchRootSettingsFolder_Click(object sender, EventArgs e)
        {
            Utils.ProcessSelectedFolder(txtRootSettingsFolder);
        }

        /// <summary>
        /// Finds the root settings folder. SettingsFolderInfo.xml under the common application data
        /// folder takes precedence; only when that file is absent is the HKEY_LOCAL_MACHINE value
        /// read, defaulting to &lt;common application data&gt;\ExportAttachments. Any failure, such
        /// as a missing registry key or unreadable file, leaves the result empty.
        /// </summary>
        private String GetRootSettingsFolder()
        {
            String settingsFolder = "";
            String rootInfoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments", "SettingsFolderInfo.xml");
            
            // A file without the RootFolderPath attribute also gives an empty result.
            if(File.Exists(rootInfoPath))
            {
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(rootInfoPath);
                    XmlElement rootNode = xd.DocumentElement;
                    if (rootNode.HasAttribute("RootFolderPath"))
                    {
                        settingsFolder = rootNode.Attributes["RootFolderPath"].Value;
                        if (settingsFolder == null)
                            settingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments";
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey))
                    {
                        settingsFolder = key.GetValue("SettingsFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments").ToString();
                        key.Close();
                    }
                }
                catch
                {
                }
            }
            return settingsFolder;
        }

        /// <summary>
        /// Writes the current root settings folder into SettingsFolderInfo.xml, which
        /// GetRootSettingsFolder reads first next time. The folder is not created here, so when it
        /// is missing the save fails and the error is ignored.
        /// </summary>
        private void SaveRootSettingsFolder()
        {
            String rootInfoPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments", "SettingsFolderInfo.xml");
            try
            {
                XmlDocument xd = new XmlDocument();
                XmlElement rootNode = xd.CreateElement("InfoRootSettingsFolder");
                xd.AppendChild(rootNode);
                XmlAttribute newAtt = xd.CreateAttribute("RootFolderPath");
                newAtt.Value = RootSettingsFolder;
                rootNode.Attributes.Append(newAtt);
                xd.Save(rootInfoPath);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Recomputes configFolder, configFilePath and standardConfigFilePath from the new root
        /// folder text on every keystroke, so later saves and profile listings use the folder as
        /// typed.
        /// </summary>
        private void txtRootSettingsFolder_TextChanged(object sender, EventArgs e)
        {
            try
            {
                oldRootSettingsPath = GetRootSettingsFolder();
                configFolder = Path.Combine(RootSettingsFolder, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"));                
                configFilePath = Path.Combine(RootSettingsFolder, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), selectedConfigProfile + ".xml");
                standardConfigFilePath = Path.Combine(RootSettingsFolder, "Config", "Standard.xml");
            }
            catch
            { }
        }

        /// <summary>
        /// The folder and filename controls are enabled only when export is on and a single
        /// metadata file is not chosen.
        /// </summary>
        private void chkExportMetadata_CheckedChanged(object sender, EventArgs e)
        {
            lblExportAs.Enabled = chkExportMetadata.Checked;
            cmbMetadataType.Enabled = chkExportMetadata.Checked;
            chkCreateSingleMetadata.Enabled = chkExportMetadata.Checked;
            chkAddColumnHeader.Enabled = chkExportMetadata.Checked;
            lblDestinationMetadataFolder.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            txtDestinationMetadataFolder.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            btnSelectDestinationMetadataFolder.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            lblDestinationMetadataFilename.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            txtDestinationMetadataFilename.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            groupBoxMetadataExportSettings.Enabled = chkExportMetadata.Checked && !chkCreateSingleMetadata.Checked;
            lblExportVariables.Enabled = chkExportMetadata.Checked;
            chkListExportVariables.Enabled = chkExportMetadata.Checked;
        }

        /// <summary>
        /// Toggles only the folder and filename controls; the export check box itself is not
        /// consulted here.
        /// </summary>
        private void chkCreateSingleMetadata_CheckedChanged(object sender, EventArgs e)
        {
            lblDestinationMetadataFolder.Enabled = !chkCreateSingleMetadata.Checked;
            txtDestinationMetadataFolder.Enabled = !chkCreateSingleMetadata.Checked;
            btnSelectDestinationMetadataFolder.Enabled = !chkCreateSingleMetadata.Checked;
            lblDestinationMetadataFilename.Enabled = !chkCreateSingleMetadata.Checked;
            txtDestinationMetadataFilename.Enabled = !chkCreateSingleMetadata.Checked;
            groupBoxMetadataExportSettings.Enabled = !chkCreateSingleMetadata.Checked;
        }

        /// <summary>
        /// Deletes the selected profile's file after a Yes, except for Standard. oldSelection is
        /// cleared so the selection change from LoadProfiles does not save the controls and
        /// recreate the deleted file.
        /// </summary>
        private void toolStripButtonDeleteProfile_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxConfigProfiles.SelectedItem.ToString() != "Standard")
            {
                if (File.Exists(configFilePath))
                {                    
                    try
                    {
                        if (Utils.AskYesNo(Properties.Resources.askDeleteProfile))
                        {
                            File.Delete(configFilePath);
                            oldSelection = "";
                            toolStripComboBoxConfigProfiles.Items.Remove(toolStripComboBoxConfigProfiles.SelectedItem.ToString());
                            LoadProfiles();
                            // The deleted name is no longer in the list, so LoadProfiles has
                            // selected the first profile; this reads that name back.
                            selectedConfigProfile = toolStripComboBoxConfigProfiles.Items[0].ToString();                            
                        }
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Renames the selected profile file, except for Standard. The Name dialog receives the
        /// names of the existing profile files.
        /// </summary>
        private void toolStripButtonRenameProfile_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxConfigProfiles.SelectedItem.ToString() != "Standard")
            {
                List<string> names = new List<string>();
                if (Directory.Exists(configFolder))
                {
                    foreach (string item in Directory.GetFiles(configFolder, "*.xml"))
                        names.Add(Path.GetFileNameWithoutExtension(item));
                }
                using (Name nameDialog = new Name(names.ToArray(), Properties.Resources.renameSettings, Properties.Resources.settingsName, "Standard"))
                {
                    nameDialog.NewName = toolStripComboBoxConfigProfiles.SelectedItem.ToString();
                    if (nameDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Saves unsaved edits under the old name first, so the moved file carries
                        // them.
                        Save(toolStripComboBoxConfigProfiles.SelectedItem.ToString(), false);
                        // Cleared so that selecting the new name does not write a file under the
                        // old name again.
                        oldSelection = "";
                        String oldProfile = Path.Combine(configFolder, toolStripComboBoxConfigProfiles.SelectedItem.ToString() + ".xml");
                        String newProfile = Path.Combine(configFolder, nameDialog.NewName + ".xml");
                        if (File.Exists(oldProfile))
                        {
                            try
                            {
                                // If the new file already exists, File.Move throws and the rename
                                // is skipped without a message.
                                File.Move(oldProfile, newProfile);
                            }
                            catch
                            { }
                        }
                        LoadProfiles();
                        toolStripComboBoxConfigProfiles.SelectedItem = nameDialog.NewName;
                        selectedConfigProfile = toolStripComboBoxConfigProfiles.SelectedItem.ToString(); 
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current profile, then writes the same settings under a new name without the
        /// address list: listAddresses is cleared between the two saves, so the original keeps its
        /// addresses and the copy has none.
        /// </summary>
        private void toolStripButtonCopyProfile_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(configFolder))
            {
                foreach (string item in Directory.GetFiles(configFolder, "*.xml"))
                    names.Add(Path.GetFileNameWithoutExtension(item));
            }
            using (Name nameDialog = new Name(names.ToArray(), Properties.Resources.copySettings, Properties.Resources.settingsName, "Standard"))
            {
                if (nameDialog.ShowDialog() == DialogResult.OK)
                {
                    Save(toolStripComboBoxConfigProfiles.SelectedItem.ToString(), false);
                    oldSelection = "";
                    listAddresses.Items.Clear();                        
                    Save(nameDialog.NewName, false);
                    LoadProfiles();
                    toolStripComboBoxConfigProfiles.SelectedItem = nameDialog.NewName;
                    selectedConfigProfile = toolStripComboBoxConfigProfiles.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Saves the current profile, then creates a new one filled with ClearFields defaults and
        /// selects it.
        /// </summary>
        private void toolStripButtonNewProfile_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(configFolder))
            {
                foreach (string item in Directory.GetFiles(configFolder, "*.xml"))
                    names.Add(Path.GetFileNameWithoutExtension(item));
            }
            using (Name nameDialog = new Name(names.ToArray(), Properties.Resources.newSettings, Properties.Resources.settingsName, "Standard"))
            {
                if (nameDialog.ShowDialog() == DialogResult.OK)
                {
                    Save(toolStripComboBoxConfigProfiles.SelectedItem.ToString(), false);
                    oldSelection = "";
                    listAddresses.Items.Clear();
                    // true makes Save reset the controls to defaults before writing, so the
                    // controls now show the new profile.
                    Save(nameDialog.NewName, true);
                    LoadProfiles();
                    toolStripComboBoxConfigProfiles.SelectedItem = nameDialog.NewName;
                    selectedConfigProfile = toolStripComboBoxConfigProfiles.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Switching profiles saves the controls under the profile shown until now (oldSelection),
        /// loads the newly selected file, and updates configFilePath, oldSelection and the ribbon
        /// combo to the new name. Only attributes present in the new file replace control values.
        /// </summary>
        private void toolStripComboBoxConfigProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableProfileButtons();
            // Empty after a delete, rename, copy or new operation, so nothing is written in those
            // cases.
            if(oldSelection.Length > 0)
            {
                Save(oldSelection, false);
            }
            try
            {
                String file = Path.Combine(configFolder, toolStripComboBoxConfigProfiles.SelectedItem.ToString() + ".xml");
                if (File.Exists(file))
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(file);
                    ReadConfigSettingsFromXML(xd.DocumentElement);
                }
            }
            catch
            { }
            selectedConfigProfile = toolStripComboBoxConfigProfiles.SelectedItem.ToString(); 
            configFilePath = Path.Combine(RootSettingsFolder, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), selectedConfigProfile + ".xml");
            oldSelection = selectedConfigProfile;
            currentModule.adxRibbonComboBoxExportSettings.Text = selectedConfigProfile;
        }

        /// <summary>
        /// Rebuilds both the toolbar combo and the ribbon combo from the *.xml files in
        /// configFolder, one entry per file name without extension. Selecting an item raises
        /// toolStripComboBoxConfigProfiles_SelectedIndexChanged, which saves and reloads as
        /// described there. An empty or missing folder leaves both lists empty.
        /// </summary>
        private void LoadProfiles()
        {
            toolStripComboBoxConfigProfiles.Items.Clear();
            currentModule.adxRibbonComboBoxExportSettings.Items.Clear();
            try
            {
                if (Directory.Exists(configFolder))
                {
                    String[] configProfiles = Directory.GetFiles(configFolder, "*.xml");
                    if (configProfiles != null && configProfiles.Length > 0)
                    {
                        foreach (String item in configProfiles)
                        {
                            String profile = Path.GetFileNameWithoutExtension(item);
                            toolStripComboBoxConfigProfiles.Items.Add(profile);                                                       
                            AddinExpress.MSO.ADXRibbonItem newItem = new AddinExpress.MSO.ADXRibbonItem();
                            newItem.Caption = profile;
                            newItem.Id = profile;
                            newItem.ImageTransparentColor = Color.Transparent;                            
                            currentModule.adxRibbonComboBoxExportSettings.Items.Add(newItem);
                        }
                        if (toolStripComboBoxConfigProfiles.Items.Count > 0)
                        {
                            // The current profile stays selected when its file still exists;
                            // otherwise the first file in the listing is selected in both combos.
                            if (toolStripComboBoxConfigProfiles.Items.Contains(selectedConfigProfile))
                            {
                                currentModule.adxRibbonComboBoxExportSettings.Text = selectedConfigProfile;
                                toolStripComboBoxConfigProfiles.SelectedItem = selectedConfigProfile;
                            }
                            else
                            {
                                toolStripComboBoxConfigProfiles.SelectedIndex = 0;
                                currentModule.adxRibbonComboBoxExportSettings.Text = ((AddinExpress.MSO.ADXRibbonItem)currentModule.adxRibbonComboBoxExportSettings.Items[0]).Caption;
                            }
                        }
                        // When the index did change above, the selection handler has already
                        // updated selectedConfigProfile, so this rebuilds the path for the profile
                        // now shown.
                        configFilePath = Path.Combine(RootSettingsFolder, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), selectedConfigProfile + ".xml");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets every setting to the defaults WriteConfigSettingsToXML also uses for empty
        /// fields, unchecks all metadata variables and empties the address list; ReadOnlyConfig and
        /// the root settings folder are left untouched.
        /// </summary>
        private void ClearFields()
        {
            RootArchiveFolder = archiveDefaultFolder;
            Extensions = "PDF";
            DestinationPathFolder = "";
            AttachmentArchiveFilename = "%ATT FILENAME%";
            MarkArchivedItems = false;
            AutocloseStatus = false;
            // First Outlook category (index 1), or empty when there are none.
            SelectedCategory = (categories != null && categories.Count > 0) ? categories[1].Name : "";
            MoveToEmailFolder = false;
            OLArchiveEmailFolder = "";
            DeleteArchivedEmails = false;
            DeleteWithConfirmation = false;
            ExportMetadata = false;
            CreateSingleMetadata = false;
            AddColumnHeader = true;
            MetadataType = "XLS";
            DestinationMetadataFolder = metadataDefaultFolder;
            DestinationMetadataFilename = "metadata";
            MakeBackupExcel = false;
            for (int i = 0; i < chkListExportVariables.Items.Count; i++)
            {
                chkListExportVariables.SetItemCheckState(i, CheckState.Unchecked);
            }
            CreateLog = false;
            DestinationLogFolder = logDefaultFolder;
            DestinationLogFilename = "log.txt";
            UseCommandline = false;
            SequentialCall = false;
            DoNotDeleteTemp = false;
            ProcessExe = "";
            CommandlineVariables = "%PATH%";
            CurrentFromAddress = "";
            listAddresses.Items.Clear();
        }

        /// <summary>
        /// Writes the current controls to &lt;configFolder&gt;\&lt;profileName&gt;.xml, creating
        /// the folder if needed and replacing any existing file. With newProfile true the controls
        /// are reset to defaults first. Errors are swallowed.
        /// </summary>
        private void Save(String profileName, bool newProfile)
        {
            try
            {
                String newProfilePath = Path.Combine(configFolder, profileName + ".xml");
                if (!Directory.Exists(Path.GetDirectoryName(newProfilePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(newProfilePath));
                XmlDocument xd = new XmlDocument();
                XmlElement rootNode = xd.CreateElement("ARCHIVEEMAIL_CONFIG_SETTINGS");
                xd.AppendChild(rootNode);
                if (newProfile)
                    ClearFields();
                WriteConfigSettingsToXML(xd, rootNode);
                xd.Save(newProfilePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The Standard profile cannot be renamed or deleted, so both buttons are disabled while it
        /// is selected.
        /// </summary>
        private void EnableProfileButtons()
        {
            toolStripButtonRenameProfile.Enabled = toolStripComboBoxConfigProfiles.SelectedItem.ToString() != "Standard";
            toolStripButtonDeleteProfile.Enabled = toolStripComboBoxConfigProfiles.SelectedItem.ToString() != "Standard";
        }

        /// <summary>
        /// Adds an address or domain to the profile's list only when
        /// PrepareFiles.GetAllAddressesAndDomains does not already have it as a key; otherwise a
        /// message is shown and nothing is added. The Name dialog receives the current entries.
        /// </summary>
        private void btnAddAddress_Click(object sender, EventArgs e)
        {
            try
            {
                List<String> names = new List<string>();
                foreach(String item in listAddresses.Items)
                    names.Add(item);

                using (Name nameDialog = new Name(names.ToArray(), Properties.Resources.addAdr, Properties.Resources.adrDomain, ""))
                {
                    if (nameDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (!PrepareFiles.GetAllAddressesAndDomains().ContainsKey(nameDialog.NewName))
                        {
                            listAddresses.Items.Add(nameDialog.NewName);
                        }
                        else
                        {
                            Utils.DisplayMessage(Properties.Resources.adrAlreadyConfigured);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Removes the selected entry; the change reaches the file only when the profile is next
        /// saved.
        /// </summary>
        private void btnDeleteAddress_Click(object sender, EventArgs e)
        {
            if (listAddresses.SelectedItem != null && listAddresses.SelectedItem.ToString().Length > 0)
            {
                try
                {
                    listAddresses.Items.Remove(listAddresses.SelectedItem.ToString());
                }
                catch
                {}
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the designer container, which owns the context menus and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: creates the controls, applies localized texts and positions from
        /// the form's resource file, and wires the event handlers above. It reads no profile data,
        /// so the constructor calls it before touching any property. Its defaults, such as
        /// CreateLog and AddColumnHeader checked and Counter 1 in a range of 1 to 10000, are what
        /// the constructor writes when no profile file exists yet.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigSettingsForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmsSystemVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUsername5 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsFolderVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDate2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay22 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth22 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear22 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubject2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFrom2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToAll2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToFirst2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLName2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLPath2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLUser2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThreadID2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMessageID2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCounter2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectLogFolderVariables = new System.Windows.Forms.Button();
            this.btnBrowseLogFolder = new System.Windows.Forms.Button();
            this.btnBrowseProcess = new System.Windows.Forms.Button();
            this.btnSelectVariablesCommandline = new System.Windows.Forms.Button();
            this.btnSelectVariablesForProcessPath = new System.Windows.Forms.Button();
            this.btnSelectDestinationMetadataFolder = new System.Windows.Forms.Button();
            this.btnBrowseMetadataFolder = new System.Windows.Forms.Button();
            this.btnSelectArchiveEmailFolder = new System.Windows.Forms.Button();
            this.btnRefreshCategory = new System.Windows.Forms.Button();
            this.btnInteractiveSelect = new System.Windows.Forms.Button();
            this.btnSelectRootFolderVariables = new System.Windows.Forms.Button();
            this.btnBrowseRootFolder = new System.Windows.Forms.Button();
            this.cmsMetadataFolderVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUsername3 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRootArchiveFolderVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUsername = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLogFolderVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUsername2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveAsDefault = new System.Windows.Forms.Button();
            this.cmsCommandlineVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPDFPath4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilename4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSysUsername4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDate4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay24 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth24 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear24 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubject4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFrom4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToAll4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToFirst4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLName4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLPath4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLUser4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThreadID4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMessageID4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCounter4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAttCount4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAttNames4 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsProcessPathVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUsername6 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsATTFilenameVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDate7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTime7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDay27 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMonth27 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYear27 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAttFilename7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubject7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFrom7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToAll7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToFirst7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLName7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOLUser7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiThreadID7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMessageID7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCounter7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tipBrowseAndVariables = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.chkCreateLog = new System.Windows.Forms.CheckBox();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.txtDestinationLogFolder = new System.Windows.Forms.TextBox();
            this.txtDestinationLogFilename = new System.Windows.Forms.TextBox();
            this.lblDestinationLogFolder = new System.Windows.Forms.Label();
            this.lblDestinationLogFilename = new System.Windows.Forms.Label();
            this.tabPageCommandLine = new System.Windows.Forms.TabPage();
            this.chkDoNotDeleteTemp = new System.Windows.Forms.CheckBox();
            this.chkSequentialCall = new System.Windows.Forms.CheckBox();
            this.groupBoxUseCommandline = new System.Windows.Forms.GroupBox();
            this.txtCommandline = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtProcess = new System.Windows.Forms.TextBox();
            this.lblCommandline = new System.Windows.Forms.Label();
            this.chkUseCommandline = new System.Windows.Forms.CheckBox();
            this.tabPageMetadataExportSettings = new System.Windows.Forms.TabPage();
            this.chkAddColumnHeader = new System.Windows.Forms.CheckBox();
            this.lblExportAs = new System.Windows.Forms.Label();
            this.chkExportMetadata = new System.Windows.Forms.CheckBox();
            this.cmbMetadataType = new System.Windows.Forms.ComboBox();
            this.lblExportVariables = new System.Windows.Forms.Label();
            this.chkCreateSingleMetadata = new System.Windows.Forms.CheckBox();
            this.chkListExportVariables = new System.Windows.Forms.CheckedListBox();
            this.groupBoxMetadataExportSettings = new System.Windows.Forms.GroupBox();
            this.txtDestinationMetadataFolder = new System.Windows.Forms.TextBox();
            this.lblDestinationMetadataFolder = new System.Windows.Forms.Label();
            this.lblDestinationMetadataFilename = new System.Windows.Forms.Label();
            this.txtDestinationMetadataFilename = new System.Windows.Forms.TextBox();
            this.tabPageArchiveSettings = new System.Windows.Forms.TabPage();
            this.tabControlArchiveSettings = new System.Windows.Forms.TabControl();
            this.tabPageConfigArchiveSettings = new System.Windows.Forms.TabPage();
            this.btnDeleteAddress = new System.Windows.Forms.Button();
            this.btnAddAddress = new System.Windows.Forms.Button();
            this.lblAddresses = new System.Windows.Forms.Label();
            this.listAddresses = new System.Windows.Forms.ListBox();
            this.groupBoxArchiveSettings = new System.Windows.Forms.GroupBox();
            this.txtExtensions = new System.Windows.Forms.TextBox();
            this.lblAcceptedExtension = new System.Windows.Forms.Label();
            this.lblRootSettingsFolder = new System.Windows.Forms.Label();
            this.btnATTFilenameBasedOnVariables = new System.Windows.Forms.Button();
            this.txtRootSettingsFolder = new System.Windows.Forms.TextBox();
            this.lblAttachmentArchiveFilename = new System.Windows.Forms.Label();
            this.btnSearchRootSettingsFolder = new System.Windows.Forms.Button();
            this.txtAttachmentArchiveFilename = new System.Windows.Forms.TextBox();
            this.lblCounter = new System.Windows.Forms.Label();
            this.nudCounter = new System.Windows.Forms.NumericUpDown();
            this.txtRootArchiveFolder = new System.Windows.Forms.TextBox();
            this.lblRootArchiveFolder = new System.Windows.Forms.Label();
            this.lblDestinationPathFolder = new System.Windows.Forms.Label();
            this.txtDestinationPathFolder = new System.Windows.Forms.TextBox();
            this.groupBoxSentFolder = new System.Windows.Forms.GroupBox();
            this.txtCurrentFromAddress = new System.Windows.Forms.TextBox();
            this.lblCurrentFromAddress = new System.Windows.Forms.Label();
            this.tabPageAfterArchiveSettings = new System.Windows.Forms.TabPage();
            this.groupBoxAfterUpload = new System.Windows.Forms.GroupBox();
            this.chkAutoclosestatus = new System.Windows.Forms.CheckBox();
            this.chkDeleteWithConfirmation = new System.Windows.Forms.CheckBox();
            this.txtArchiveEmailFolder = new System.Windows.Forms.TextBox();
            this.chkDeleteArchivedEmails = new System.Windows.Forms.CheckBox();
            this.chKMoveToEmailFolder = new System.Windows.Forms.CheckBox();
            this.cmbCategories = new System.Windows.Forms.ComboBox();
            this.chkMarkArchivedItems = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.updDefaultPriority = new System.Windows.Forms.NumericUpDown();
            this.lblDefaultPriority = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.updTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblTimeoutUnit = new System.Windows.Forms.Label();
            this.lblReconnect = new System.Windows.Forms.Label();
            this.updReconnectTimes = new System.Windows.Forms.NumericUpDown();
            this.lblTimes = new System.Windows.Forms.Label();
            this.tabControlConfigSettings = new System.Windows.Forms.TabControl();
            this.toolStripConfigProfiles = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelConfigProfile = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxConfigProfiles = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonNewProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRenameProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteProfile = new System.Windows.Forms.ToolStripButton();
            this.cmsSystemVariables.SuspendLayout();
            this.cmsFolderVariables.SuspendLayout();
            this.cmsMetadataFolderVariables.SuspendLayout();
            this.cmsRootArchiveFolderVariables.SuspendLayout();
            this.cmsLogFolderVariables.SuspendLayout();
            this.cmsCommandlineVariables.SuspendLayout();
            this.cmsProcessPathVariables.SuspendLayout();
            this.cmsATTFilenameVariables.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.tabPageCommandLine.SuspendLayout();
            this.groupBoxUseCommandline.SuspendLayout();
            this.tabPageMetadataExportSettings.SuspendLayout();
            this.groupBoxMetadataExportSettings.SuspendLayout();
            this.tabPageArchiveSettings.SuspendLayout();
            this.tabControlArchiveSettings.SuspendLayout();
            this.tabPageConfigArchiveSettings.SuspendLayout();
            this.groupBoxArchiveSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCounter)).BeginInit();
            this.groupBoxSentFolder.SuspendLayout();
            this.tabPageAfterArchiveSettings.SuspendLayout();
            this.groupBoxAfterUpload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDefaultPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updReconnectTimes)).BeginInit();
            this.tabControlConfigSettings.SuspendLayout();
            this.toolStripConfigProfiles.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.cmsSystemVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsername5});
            this.cmsSystemVariables.Name = "contextMenuStripRootVariables";
            resources.ApplyResources(this.cmsSystemVariables, "cmsSystemVariables");
            this.tsmiUsername5.Name = "tsmiUsername5";
            resources.ApplyResources(this.tsmiUsername5, "tsmiUsername5");

            this.cmsFolderVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDate2,
            this.tsmiTime2,
            this.tsmiDay2,
            this.tsmiDay22,
            this.tsmiMonth2,
            this.tsmiMonth22,
            this.tsmiYear2,
            this.tsmiYear22,
            this.tsmiSubject2,
            this.tsmiFrom2,
            this.tsmiToAll2,
            this.tsmiToFirst2,
            this.tsmiOLName2,
            this.tsmiOLPath2,
            this.tsmiOLUser2,
            this.tsmiThreadID2,
            this.tsmiMessageID2,
            this.tsmiCounter2});
            this.cmsFolderVariables.Name = "contextMenuStripEmailVariablesFolder";
            this.cmsFolderVariables.ShowImageMargin = false;
            resources.ApplyResources(this.cmsFolderVariables, "cmsFolderVariables");
            this.cmsFolderVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripEmailVariablesFolder_ItemClicked);
            this.tsmiDate2.Name = "tsmiDate2";
            resources.ApplyResources(this.tsmiDate2, "tsmiDate2");
            this.tsmiTime2.Name = "tsmiTime2";
            resources.ApplyResources(this.tsmiTime2, "tsmiTime2");
            this.tsmiDay2.Name = "tsmiDay2";
            resources.ApplyResources(this.tsmiDay2, "tsmiDay2");
            this.tsmiDay22.Name = "tsmiDay22";
            resources.ApplyResources(this.tsmiDay22, "tsmiDay22");
            this.tsmiMonth2.Name = "tsmiMonth2";
            resources.ApplyResources(this.tsmiMonth2, "tsmiMonth2");
            this.tsmiMonth22.Name = "tsmiMonth22";
            resources.ApplyResources(this.tsmiMonth22, "tsmiMonth22");
            this.tsmiYear2.Name = "tsmiYear2";
            resources.ApplyResources(this.tsmiYear2, "tsmiYear2");
            this.tsmiYear22.Name = "tsmiYear22";
            resources.ApplyResources(this.tsmiYear22, "tsmiYear22");
            this.tsmiSubject2.Name = "tsmiSubject2";
            resources.ApplyResources(this.tsmiSubject2, "tsmiSubject2");
            this.tsmiFrom2.Name = "tsmiFrom2";
            resources.ApplyResources(this.tsmiFrom2, "tsmiFrom2");
            this.tsmiToAll2.Name = "tsmiToAll2";
            resources.ApplyResources(this.tsmiToAll2, "tsmiToAll2");
            this.tsmiToFirst2.Name = "tsmiToFirst2";
            resources.ApplyResources(this.tsmiToFirst2, "tsmiToFirst2");
            this.tsmiOLName2.Name = "tsmiOLName2";
            resources.ApplyResources(this.tsmiOLName2, "tsmiOLName2");
            this.tsmiOLPath2.Name = "tsmiOLPath2";
            resources.ApplyResources(this.tsmiOLPath2, "tsmiOLPath2");
            this.tsmiOLUser2.Name = "tsmiOLUser2";
            resources.ApplyResources(this.tsmiOLUser2, "tsmiOLUser2");
            this.tsmiThreadID2.Name = "tsmiThreadID2";
            resources.ApplyResources(this.tsmiThreadID2, "tsmiThreadID2");
            this.tsmiMessageID2.Name = "tsmiMessageID2";
            resources.ApplyResources(this.tsmiMessageID2, "tsmiMessageID2");
            this.tsmiCounter2.Name = "tsmiCounter2";
            resources.ApplyResources(this.tsmiCounter2, "tsmiCounter2");

            resources.ApplyResources(this.btnSelectLogFolderVariables, "btnSelectLogFolderVariables");
            this.btnSelectLogFolderVariables.Name = "btnSelectLogFolderVariables";
            this.btnSelectLogFolderVariables.UseVisualStyleBackColor = true;
            this.btnSelectLogFolderVariables.Click += new System.EventHandler(this.btnSelectLogFolderVariables_Click);

            resources.ApplyResources(this.btnBrowseLogFolder, "btnBrowseLogFolder");
            this.btnBrowseLogFolder.Name = "btnBrowseLogFolder";
            this.btnBrowseLogFolder.UseVisualStyleBackColor = true;
            this.btnBrowseLogFolder.Click += new System.EventHandler(this.btnBrowseLogFolder_Click);

            resources.ApplyResources(this.btnBrowseProcess, "btnBrowseProcess");
            this.btnBrowseProcess.Name = "btnBrowseProcess";
            this.btnBrowseProcess.UseVisualStyleBackColor = true;
            this.btnBrowseProcess.Click += new System.EventHandler(this.btnBrowseProcess_Click);

            resources.ApplyResources(this.btnSelectVariablesCommandline, "btnSelectVariablesCommandline");
            this.btnSelectVariablesCommandline.Name = "btnSelectVariablesCommandline";
            this.btnSelectVariablesCommandline.UseVisualStyleBackColor = true;
            this.btnSelectVariablesCommandline.Click += new System.EventHandler(this.btnSelectVariablesCommandline_Click);

            resources.ApplyResources(this.btnSelectVariablesForProcessPath, "btnSelectVariablesForProcessPath");
            this.btnSelectVariablesForProcessPath.Name = "btnSelectVariablesForProcessPath";
            this.btnSelectVariablesForProcessPath.UseVisualStyleBackColor = true;
            this.btnSelectVariablesForProcessPath.Click += new System.EventHandler(this.btnSelectVariablesForProcessPath_Click);

            resources.ApplyResources(this.btnSelectDestinationMetadataFolder, "btnSelectDestinationMetadataFolder");
            this.btnSelectDestinationMetadataFolder.Name = "btnSelectDestinationMetadataFolder";
            this.btnSelectDestinationMetadataFolder.UseVisualStyleBackColor = true;
            this.btnSelectDestinationMetadataFolder.Click += new System.EventHandler(this.btnSelectDestinationMetadataFolder_Click);

            resources.ApplyResources(this.btnBrowseMetadataFolder, "btnBrowseMetadataFolder");
            this.btnBrowseMetadataFolder.Name = "btnBrowseMetadataFolder";
            this.btnBrowseMetadataFolder.UseVisualStyleBackColor = true;
            this.btnBrowseMetadataFolder.Click += new System.EventHandler(this.btnBrowseMetadataFolder_Click);

            resources.ApplyResources(this.btnSelectArchiveEmailFolder, "btnSelectArchiveEmailFolder");
            this.btnSelectArchiveEmailFolder.Name = "btnSelectArchiveEmailFolder";
            this.btnSelectArchiveEmailFolder.UseVisualStyleBackColor = true;
            this.btnSelectArchiveEmailFolder.Click += new System.EventHandler(this.btnSelectArchiveEmailFolder_Click);

            resources.ApplyResources(this.btnRefreshCategory, "btnRefreshCategory");
            this.btnRefreshCategory.Image = global::ExportAttachments.Properties.Resources.refresh1;
            this.btnRefreshCategory.Name = "btnRefreshCategory";
            this.btnRefreshCategory.UseVisualStyleBackColor = true;
            this.btnRefreshCategory.Click += new System.EventHandler(this.btnRefreshCategory_Click);

            resources.ApplyResources(this.btnInteractiveSelect, "btnInteractiveSelect");
            this.btnInteractiveSelect.Name = "btnInteractiveSelect";
            this.btnInteractiveSelect.UseVisualStyleBackColor = true;
            this.btnInteractiveSelect.Click += new System.EventHandler(this.btnInteractiveSelect_Click);

            resources.ApplyResources(this.btnSelectRootFolderVariables, "btnSelectRootFolderVariables");
            this.btnSelectRootFolderVariables.Name = "btnSelectRootFolderVariables";
            this.btnSelectRootFolderVariables.UseVisualStyleBackColor = true;
            this.btnSelectRootFolderVariables.Click += new System.EventHandler(this.btnSelectRootFolderVariables_Click);

            resources.ApplyResources(this.btnBrowseRootFolder, "btnBrowseRootFolder");
            this.btnBrowseRootFolder.Name = "btnBrowseRootFolder";
            this.btnBrowseRootFolder.UseVisualStyleBackColor = true;
            this.btnBrowseRootFolder.Click += new System.EventHandler(this.btnBrowseRootFolder_Click);

            this.cmsMetadataFolderVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsername3});
            this.cmsMetadataFolderVariables.Name = "contextMenuStripRootVariables";
            resources.ApplyResources(this.cmsMetadataFolderVariables, "cmsMetadataFolderVariables");
            this.cmsMetadataFolderVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripMetadataFolderVariables_ItemClicked);
            this.tsmiUsername3.Name = "tsmiUsername3";
            resources.ApplyResources(this.tsmiUsername3, "tsmiUsername3");

            this.cmsRootArchiveFolderVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsername});
            this.cmsRootArchiveFolderVariables.Name = "contextMenuStripRootVariables";
            resources.ApplyResources(this.cmsRootArchiveFolderVariables, "cmsRootArchiveFolderVariables");
            this.cmsRootArchiveFolderVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripRootArchiveVariables_ItemClicked);
            this.tsmiUsername.Name = "tsmiUsername";
            resources.ApplyResources(this.tsmiUsername, "tsmiUsername");

            this.cmsLogFolderVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsername2});
            this.cmsLogFolderVariables.Name = "contextMenuStripRootVariables";
            resources.ApplyResources(this.cmsLogFolderVariables, "cmsLogFolderVariables");
            this.cmsLogFolderVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripLogFolderVariables_ItemClicked);
            this.tsmiUsername2.Name = "tsmiUsername2";
            resources.ApplyResources(this.tsmiUsername2, "tsmiUsername2");

            resources.ApplyResources(this.btnSaveAsDefault, "btnSaveAsDefault");
            this.btnSaveAsDefault.Name = "btnSaveAsDefault";
            this.btnSaveAsDefault.UseVisualStyleBackColor = true;
            this.btnSaveAsDefault.Click += new System.EventHandler(this.btnSaveAsDefault_Click);

            this.cmsCommandlineVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPDFPath4,
            this.tsmiFilename4,
            this.tsmiSysUsername4,
            this.tsmiDate4,
            this.tsmiTime4,
            this.tsmiDay4,
            this.tsmiDay24,
            this.tsmiMonth4,
            this.tsmiMonth24,
            this.tsmiYear4,
            this.tsmiYear24,
            this.tsmiSubject4,
            this.tsmiFrom4,
            this.tsmiToAll4,
            this.tsmiToFirst4,
            this.tsmiOLName4,
            this.tsmiOLPath4,
            this.tsmiOLUser4,
            this.tsmiThreadID4,
            this.tsmiMessageID4,
            this.tsmiCounter4,
            this.tsmiAttCount4,
            this.tsmiAttNames4});
            this.cmsCommandlineVariables.Name = "contextMenuStripVariablesCommandline";
            resources.ApplyResources(this.cmsCommandlineVariables, "cmsCommandlineVariables");
            this.cmsCommandlineVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripVariablesCommandline_ItemClicked);
            this.tsmiPDFPath4.Name = "tsmiPDFPath4";
            resources.ApplyResources(this.tsmiPDFPath4, "tsmiPDFPath4");
            this.tsmiFilename4.Name = "tsmiFilename4";
            resources.ApplyResources(this.tsmiFilename4, "tsmiFilename4");
            this.tsmiSysUsername4.Name = "tsmiSysUsername4";
            resources.ApplyResources(this.tsmiSysUsername4, "tsmiSysUsername4");
            this.tsmiDate4.Name = "tsmiDate4";
            resources.ApplyResources(this.tsmiDate4, "tsmiDate4");
            this.tsmiTime4.Name = "tsmiTime4";
            resources.ApplyResources(this.tsmiTime4, "tsmiTime4");
            this.tsmiDay4.Name = "tsmiDay4";
            resources.ApplyResources(this.tsmiDay4, "tsmiDay4");
            this.tsmiDay24.Name = "tsmiDay24";
            resources.ApplyResources(this.tsmiDay24, "tsmiDay24");
            this.tsmiMonth4.Name = "tsmiMonth4";
            resources.ApplyResources(this.tsmiMonth4, "tsmiMonth4");
            this.tsmiMonth24.Name = "tsmiMonth24";
            resources.ApplyResources(this.tsmiMonth24, "tsmiMonth24");
            this.tsmiYear4.Name = "tsmiYear4";
            resources.ApplyResources(this.tsmiYear4, "tsmiYear4");
            this.tsmiYear24.Name = "tsmiYear24";
            resources.ApplyResources(this.tsmiYear24, "tsmiYear24");
            this.tsmiSubject4.Name = "tsmiSubject4";
            resources.ApplyResources(this.tsmiSubject4, "tsmiSubject4");
            this.tsmiFrom4.Name = "tsmiFrom4";
            resources.ApplyResources(this.tsmiFrom4, "tsmiFrom4");
            this.tsmiToAll4.Name = "tsmiToAll4";
            resources.ApplyResources(this.tsmiToAll4, "tsmiToAll4");
            this.tsmiToFirst4.Name = "tsmiToFirst4";
            resources.ApplyResources(this.tsmiToFirst4, "tsmiToFirst4");
            this.tsmiOLName4.Name = "tsmiOLName4";
            resources.ApplyResources(this.tsmiOLName4, "tsmiOLName4");
            this.tsmiOLPath4.Name = "tsmiOLPath4";
            resources.ApplyResources(this.tsmiOLPath4, "tsmiOLPath4");
            this.tsmiOLUser4.Name = "tsmiOLUser4";
            resources.ApplyResources(this.tsmiOLUser4, "tsmiOLUser4");
            this.tsmiThreadID4.Name = "tsmiThreadID4";
            resources.ApplyResources(this.tsmiThreadID4, "tsmiThreadID4");
            this.tsmiMessageID4.Name = "tsmiMessageID4";
            resources.ApplyResources(this.tsmiMessageID4, "tsmiMessageID4");
            this.tsmiCounter4.Name = "tsmiCounter4";
            resources.ApplyResources(this.tsmiCounter4, "tsmiCounter4");
            this.tsmiAttCount4.Name = "tsmiAttCount4";
            resources.ApplyResources(this.tsmiAttCount4, "tsmiAttCount4");
            this.tsmiAttNames4.Name = "tsmiAttNames4";
            resources.ApplyResources(this.tsmiAttNames4, "tsmiAttNames4");

            this.cmsProcessPathVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsername6});
            this.cmsProcessPathVariables.Name = "contextMenuStripVariablesForProcessPath";
            resources.ApplyResources(this.cmsProcessPathVariables, "cmsProcessPathVariables");
            this.cmsProcessPathVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripVariablesForProcessPath_ItemClicked);
            this.tsmiUsername6.Name = "tsmiUsername6";
            resources.ApplyResources(this.tsmiUsername6, "tsmiUsername6");

            this.cmsATTFilenameVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDate7,
            this.tsmiTime7,
            this.tsmiDay7,
            this.tsmiDay27,
            this.tsmiMonth7,
            this.tsmiMonth27,
            this.tsmiYear7,
            this.tsmiYear27,
            this.tsmiAttFilename7,
            this.tsmiSubject7,
            this.tsmiFrom7,
            this.tsmiToAll7,
            this.tsmiToFirst7,
            this.tsmiOLName7,
            this.tsmiOLUser7,
            this.tsmiThreadID7,
            this.tsmiMessageID7,
            this.tsmiCounter7});
            this.cmsATTFilenameVariables.Name = "contextMenuStripEmailVariables";
            this.cmsATTFilenameVariables.ShowImageMargin = false;
            resources.ApplyResources(this.cmsATTFilenameVariables, "cmsATTFilenameVariables");
            this.cmsATTFilenameVariables.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsATTFilenameVariables_ItemClicked);
            this.tsmiDate7.Name = "tsmiDate7";
            resources.ApplyResources(this.tsmiDate7, "tsmiDate7");
            this.tsmiTime7.Name = "tsmiTime7";
            resources.ApplyResources(this.tsmiTime7, "tsmiTime7");
            this.tsmiDay7.Name = "tsmiDay7";
            resources.ApplyResources(this.tsmiDay7, "tsmiDay7");
            this.tsmiDay27.Name = "tsmiDay27";
            resources.ApplyResources(this.tsmiDay27, "tsmiDay27");
            this.tsmiMonth7.Name = "tsmiMonth7";
            resources.ApplyResources(this.tsmiMonth7, "tsmiMonth7");
            this.tsmiMonth27.Name = "tsmiMonth27";
            resources.ApplyResources(this.tsmiMonth27, "tsmiMonth27");
            this.tsmiYear7.Name = "tsmiYear7";
            resources.ApplyResources(this.tsmiYear7, "tsmiYear7");
            this.tsmiYear27.Name = "tsmiYear27";
            resources.ApplyResources(this.tsmiYear27, "tsmiYear27");
            this.tsmiAttFilename7.Name = "tsmiAttFilename7";
            resources.ApplyResources(this.tsmiAttFilename7, "tsmiAttFilename7");
            this.tsmiSubject7.Name = "tsmiSubject7";
            resources.ApplyResources(this.tsmiSubject7, "tsmiSubject7");
            this.tsmiFrom7.Name = "tsmiFrom7";
            resources.ApplyResources(this.tsmiFrom7, "tsmiFrom7");
            this.tsmiToAll7.Name = "tsmiToAll7";
            resources.ApplyResources(this.tsmiToAll7, "tsmiToAll7");
            this.tsmiToFirst7.Name = "tsmiToFirst7";
            resources.ApplyResources(this.tsmiToFirst7, "tsmiToFirst7");
            this.tsmiOLName7.Name = "tsmiOLName7";
            resources.ApplyResources(this.tsmiOLName7, "tsmiOLName7");
            this.tsmiOLUser7.Name = "tsmiOLUser7";
            resources.ApplyResources(this.tsmiOLUser7, "tsmiOLUser7");
            this.tsmiThreadID7.Name = "tsmiThreadID7";
            resources.ApplyResources(this.tsmiThreadID7, "tsmiThreadID7");
            this.tsmiMessageID7.Name = "tsmiMessageID7";
            resources.ApplyResources(this.tsmiMessageID7, "tsmiMessageID7");
            this.tsmiCounter7.Name = "tsmiCounter7";
            resources.ApplyResources(this.tsmiCounter7, "tsmiCounter7");

            this.tabPageLog.Controls.Add(this.btnBrowseLogFolder);
            this.tabPageLog.Controls.Add(this.btnSelectLogFolderVariables);
            this.tabPageLog.Controls.Add(this.chkCreateLog);
            this.tabPageLog.Controls.Add(this.btnClearLog);
            this.tabPageLog.Controls.Add(this.txtDestinationLogFolder);
            this.tabPageLog.Controls.Add(this.txtDestinationLogFilename);
            this.tabPageLog.Controls.Add(this.lblDestinationLogFolder);
            this.tabPageLog.Controls.Add(this.lblDestinationLogFilename);
            resources.ApplyResources(this.tabPageLog, "tabPageLog");
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkCreateLog, "chkCreateLog");
            this.chkCreateLog.Checked = true;
            this.chkCreateLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateLog.Name = "chkCreateLog";
            this.chkCreateLog.UseVisualStyleBackColor = true;
            this.chkCreateLog.CheckedChanged += new System.EventHandler(this.chkCreateLog_CheckedChanged);

            resources.ApplyResources(this.btnClearLog, "btnClearLog");
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);

            resources.ApplyResources(this.txtDestinationLogFolder, "txtDestinationLogFolder");
            this.txtDestinationLogFolder.Name = "txtDestinationLogFolder";

            resources.ApplyResources(this.txtDestinationLogFilename, "txtDestinationLogFilename");
            this.txtDestinationLogFilename.Name = "txtDestinationLogFilename";

            resources.ApplyResources(this.lblDestinationLogFolder, "lblDestinationLogFolder");
            this.lblDestinationLogFolder.Name = "lblDestinationLogFolder";

            resources.ApplyResources(this.lblDestinationLogFilename, "lblDestinationLogFilename");
            this.lblDestinationLogFilename.Name = "lblDestinationLogFilename";

            this.tabPageCommandLine.Controls.Add(this.chkDoNotDeleteTemp);
            this.tabPageCommandLine.Controls.Add(this.chkSequentialCall);
            this.tabPageCommandLine.Controls.Add(this.groupBoxUseCommandline);
            this.tabPageCommandLine.Controls.Add(this.chkUseCommandline);
            resources.ApplyResources(this.tabPageCommandLine, "tabPageCommandLine");
            this.tabPageCommandLine.Name = "tabPageCommandLine";
            this.tabPageCommandLine.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkDoNotDeleteTemp, "chkDoNotDeleteTemp");
            this.chkDoNotDeleteTemp.Name = "chkDoNotDeleteTemp";
            this.chkDoNotDeleteTemp.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkSequentialCall, "chkSequentialCall");
            this.chkSequentialCall.Name = "chkSequentialCall";
            this.chkSequentialCall.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.groupBoxUseCommandline, "groupBoxUseCommandline");
            this.groupBoxUseCommandline.Controls.Add(this.btnSelectVariablesForProcessPath);
            this.groupBoxUseCommandline.Controls.Add(this.btnSelectVariablesCommandline);
            this.groupBoxUseCommandline.Controls.Add(this.btnBrowseProcess);
            this.groupBoxUseCommandline.Controls.Add(this.txtCommandline);
            this.groupBoxUseCommandline.Controls.Add(this.lblFolder);
            this.groupBoxUseCommandline.Controls.Add(this.txtProcess);
            this.groupBoxUseCommandline.Controls.Add(this.lblCommandline);
            this.groupBoxUseCommandline.Name = "groupBoxUseCommandline";
            this.groupBoxUseCommandline.TabStop = false;

            resources.ApplyResources(this.txtCommandline, "txtCommandline");
            this.txtCommandline.Name = "txtCommandline";

            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";

            resources.ApplyResources(this.txtProcess, "txtProcess");
            this.txtProcess.Name = "txtProcess";

            resources.ApplyResources(this.lblCommandline, "lblCommandline");
            this.lblCommandline.Name = "lblCommandline";

            resources.ApplyResources(this.chkUseCommandline, "chkUseCommandline");
            this.chkUseCommandline.Name = "chkUseCommandline";
            this.chkUseCommandline.UseVisualStyleBackColor = true;
            this.chkUseCommandline.CheckedChanged += new System.EventHandler(this.chkUseCommandline_CheckedChanged);

            this.tabPageMetadataExportSettings.Controls.Add(this.chkAddColumnHeader);
            this.tabPageMetadataExportSettings.Controls.Add(this.lblExportAs);
            this.tabPageMetadataExportSettings.Controls.Add(this.chkExportMetadata);
            this.tabPageMetadataExportSettings.Controls.Add(this.cmbMetadataType);
            this.tabPageMetadataExportSettings.Controls.Add(this.lblExportVariables);
            this.tabPageMetadataExportSettings.Controls.Add(this.chkCreateSingleMetadata);
            this.tabPageMetadataExportSettings.Controls.Add(this.chkListExportVariables);
            this.tabPageMetadataExportSettings.Controls.Add(this.groupBoxMetadataExportSettings);
            resources.ApplyResources(this.tabPageMetadataExportSettings, "tabPageMetadataExportSettings");
            this.tabPageMetadataExportSettings.Name = "tabPageMetadataExportSettings";
            this.tabPageMetadataExportSettings.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkAddColumnHeader, "chkAddColumnHeader");
            this.chkAddColumnHeader.Checked = true;
            this.chkAddColumnHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddColumnHeader.Name = "chkAddColumnHeader";
            this.chkAddColumnHeader.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.lblExportAs, "lblExportAs");
            this.lblExportAs.Name = "lblExportAs";

            resources.ApplyResources(this.chkExportMetadata, "chkExportMetadata");
            this.chkExportMetadata.Name = "chkExportMetadata";
            this.chkExportMetadata.UseVisualStyleBackColor = true;
            this.chkExportMetadata.CheckedChanged += new System.EventHandler(this.chkExportMetadata_CheckedChanged);

            this.cmbMetadataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbMetadataType, "cmbMetadataType");
            this.cmbMetadataType.FormattingEnabled = true;
            this.cmbMetadataType.Items.AddRange(new object[] {
            resources.GetString("cmbMetadataType.Items"),
            resources.GetString("cmbMetadataType.Items1"),
            resources.GetString("cmbMetadataType.Items2")});
            this.cmbMetadataType.Name = "cmbMetadataType";

            resources.ApplyResources(this.lblExportVariables, "lblExportVariables");
            this.lblExportVariables.Name = "lblExportVariables";

            resources.ApplyResources(this.chkCreateSingleMetadata, "chkCreateSingleMetadata");
            this.chkCreateSingleMetadata.Name = "chkCreateSingleMetadata";
            this.chkCreateSingleMetadata.UseVisualStyleBackColor = true;
            this.chkCreateSingleMetadata.CheckedChanged += new System.EventHandler(this.chkCreateSingleMetadata_CheckedChanged);

            resources.ApplyResources(this.chkListExportVariables, "chkListExportVariables");
            this.chkListExportVariables.CheckOnClick = true;
            this.chkListExportVariables.FormattingEnabled = true;
            this.chkListExportVariables.Items.AddRange(new object[] {
            resources.GetString("chkListExportVariables.Items"),
            resources.GetString("chkListExportVariables.Items1"),
            resources.GetString("chkListExportVariables.Items2"),
            resources.GetString("chkListExportVariables.Items3"),
            resources.GetString("chkListExportVariables.Items4"),
            resources.GetString("chkListExportVariables.Items5"),
            resources.GetString("chkListExportVariables.Items6"),
            resources.GetString("chkListExportVariables.Items7"),
            resources.GetString("chkListExportVariables.Items8"),
            resources.GetString("chkListExportVariables.Items9"),
            resources.GetString("chkListExportVariables.Items10"),
            resources.GetString("chkListExportVariables.Items11"),
            resources.GetString("chkListExportVariables.Items12"),
            resources.GetString("chkListExportVariables.Items13"),
            resources.GetString("chkListExportVariables.Items14"),
            resources.GetString("chkListExportVariables.Items15"),
            resources.GetString("chkListExportVariables.Items16"),
            resources.GetString("chkListExportVariables.Items17"),
            resources.GetString("chkListExportVariables.Items18"),
            resources.GetString("chkListExportVariables.Items19"),
            resources.GetString("chkListExportVariables.Items20")});
            this.chkListExportVariables.Name = "chkListExportVariables";

            resources.ApplyResources(this.groupBoxMetadataExportSettings, "groupBoxMetadataExportSettings");
            this.groupBoxMetadataExportSettings.Controls.Add(this.btnBrowseMetadataFolder);
            this.groupBoxMetadataExportSettings.Controls.Add(this.txtDestinationMetadataFolder);
            this.groupBoxMetadataExportSettings.Controls.Add(this.lblDestinationMetadataFolder);
            this.groupBoxMetadataExportSettings.Controls.Add(this.btnSelectDestinationMetadataFolder);
            this.groupBoxMetadataExportSettings.Controls.Add(this.lblDestinationMetadataFilename);
            this.groupBoxMetadataExportSettings.Controls.Add(this.txtDestinationMetadataFilename);
            this.groupBoxMetadataExportSettings.Name = "groupBoxMetadataExportSettings";
            this.groupBoxMetadataExportSettings.TabStop = false;

            resources.ApplyResources(this.txtDestinationMetadataFolder, "txtDestinationMetadataFolder");
            this.txtDestinationMetadataFolder.Name = "txtDestinationMetadataFolder";

            resources.ApplyResources(this.lblDestinationMetadataFolder, "lblDestinationMetadataFolder");
            this.lblDestinationMetadataFolder.Name = "lblDestinationMetadataFolder";

            resources.ApplyResources(this.lblDestinationMetadataFilename, "lblDestinationMetadataFilename");
            this.lblDestinationMetadataFilename.Name = "lblDestinationMetadataFilename";

            resources.ApplyResources(this.txtDestinationMetadataFilename, "txtDestinationMetadataFilename");
            this.txtDestinationMetadataFilename.Name = "txtDestinationMetadataFilename";

            this.tabPageArchiveSettings.Controls.Add(this.tabControlArchiveSettings);
            resources.ApplyResources(this.tabPageArchiveSettings, "tabPageArchiveSettings");
            this.tabPageArchiveSettings.Name = "tabPageArchiveSettings";
            this.tabPageArchiveSettings.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tabControlArchiveSettings, "tabControlArchiveSettings");
            this.tabControlArchiveSettings.Controls.Add(this.tabPageConfigArchiveSettings);
            this.tabControlArchiveSettings.Controls.Add(this.tabPageAfterArchiveSettings);
            this.tabControlArchiveSettings.Multiline = true;
            this.tabControlArchiveSettings.Name = "tabControlArchiveSettings";
            this.tabControlArchiveSettings.SelectedIndex = 0;
            this.tabControlArchiveSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;

            this.tabPageConfigArchiveSettings.Controls.Add(this.btnDeleteAddress);
            this.tabPageConfigArchiveSettings.Controls.Add(this.btnAddAddress);
            this.tabPageConfigArchiveSettings.Controls.Add(this.lblAddresses);
            this.tabPageConfigArchiveSettings.Controls.Add(this.listAddresses);
            this.tabPageConfigArchiveSettings.Controls.Add(this.groupBoxArchiveSettings);
            this.tabPageConfigArchiveSettings.Controls.Add(this.groupBoxSentFolder);
            resources.ApplyResources(this.tabPageConfigArchiveSettings, "tabPageConfigArchiveSettings");
            this.tabPageConfigArchiveSettings.Name = "tabPageConfigArchiveSettings";
            this.tabPageConfigArchiveSettings.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnDeleteAddress, "btnDeleteAddress");
            this.btnDeleteAddress.Name = "btnDeleteAddress";
            this.btnDeleteAddress.UseVisualStyleBackColor = true;
            this.btnDeleteAddress.Click += new System.EventHandler(this.btnDeleteAddress_Click);

            resources.ApplyResources(this.btnAddAddress, "btnAddAddress");
            this.btnAddAddress.Name = "btnAddAddress";
            this.btnAddAddress.UseVisualStyleBackColor = true;
            this.btnAddAddress.Click += new System.EventHandler(this.btnAddAddress_Click);

            resources.ApplyResources(this.lblAddresses, "lblAddresses");
            this.lblAddresses.Name = "lblAddresses";

            this.listAddresses.FormattingEnabled = true;
            resources.ApplyResources(this.listAddresses, "listAddresses");
            this.listAddresses.Name = "listAddresses";

            resources.ApplyResources(this.groupBoxArchiveSettings, "groupBoxArchiveSettings");
            this.groupBoxArchiveSettings.Controls.Add(this.txtExtensions);
            this.groupBoxArchiveSettings.Controls.Add(this.lblAcceptedExtension);
            this.groupBoxArchiveSettings.Controls.Add(this.lblRootSettingsFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.btnATTFilenameBasedOnVariables);
            this.groupBoxArchiveSettings.Controls.Add(this.txtRootSettingsFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.lblAttachmentArchiveFilename);
            this.groupBoxArchiveSettings.Controls.Add(this.btnBrowseRootFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.btnSearchRootSettingsFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.txtAttachmentArchiveFilename);
            this.groupBoxArchiveSettings.Controls.Add(this.btnSelectRootFolderVariables);
            this.groupBoxArchiveSettings.Controls.Add(this.lblCounter);
            this.groupBoxArchiveSettings.Controls.Add(this.nudCounter);
            this.groupBoxArchiveSettings.Controls.Add(this.txtRootArchiveFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.lblRootArchiveFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.lblDestinationPathFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.txtDestinationPathFolder);
            this.groupBoxArchiveSettings.Controls.Add(this.btnInteractiveSelect);
            this.groupBoxArchiveSettings.Name = "groupBoxArchiveSettings";
            this.groupBoxArchiveSettings.TabStop = false;

            resources.ApplyResources(this.txtExtensions, "txtExtensions");
            this.txtExtensions.Name = "txtExtensions";

            resources.ApplyResources(this.lblAcceptedExtension, "lblAcceptedExtension");
            this.lblAcceptedExtension.Name = "lblAcceptedExtension";

            resources.ApplyResources(this.lblRootSettingsFolder, "lblRootSettingsFolder");
            this.lblRootSettingsFolder.Name = "lblRootSettingsFolder";

            resources.ApplyResources(this.btnATTFilenameBasedOnVariables, "btnATTFilenameBasedOnVariables");
            this.btnATTFilenameBasedOnVariables.Name = "btnATTFilenameBasedOnVariables";
            this.btnATTFilenameBasedOnVariables.UseVisualStyleBackColor = true;
            this.btnATTFilenameBasedOnVariables.Click += new System.EventHandler(this.btnATTFilenameBasedOnVariables_Click);

            resources.ApplyResources(this.txtRootSettingsFolder, "txtRootSettingsFolder");
            this.txtRootSettingsFolder.Name = "txtRootSettingsFolder";
            this.txtRootSettingsFolder.TextChanged += new System.EventHandler(this.txtRootSettingsFolder_TextChanged);

            resources.ApplyResources(this.lblAttachmentArchiveFilename, "lblAttachmentArchiveFilename");
            this.lblAttachmentArchiveFilename.Name = "lblAttachmentArchiveFilename";

            resources.ApplyResources(this.btnSearchRootSettingsFolder, "btnSearchRootSettingsFolder");
            this.btnSearchRootSettingsFolder.Name = "btnSearchRootSettingsFolder";
            this.btnSearchRootSettingsFolder.UseVisualStyleBackColor = true;
            this.btnSearchRootSettingsFolder.Click += new System.EventHandler(this.btnSearchRootSettingsFolder_Click);

            resources.ApplyResources(this.txtAttachmentArchiveFilename, "txtAttachmentArchiveFilename");
            this.txtAttachmentArchiveFilename.Name = "txtAttachmentArchiveFilename";

            resources.ApplyResources(this.lblCounter, "lblCounter");
            this.lblCounter.Name = "lblCounter";

            resources.ApplyResources(this.nudCounter, "nudCounter");
            this.nudCounter.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCounter.Name = "nudCounter";
            this.nudCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});

            resources.ApplyResources(this.txtRootArchiveFolder, "txtRootArchiveFolder");
            this.txtRootArchiveFolder.Name = "txtRootArchiveFolder";

            resources.ApplyResources(this.lblRootArchiveFolder, "lblRootArchiveFolder");
            this.lblRootArchiveFolder.Name = "lblRootArchiveFolder";

            resources.ApplyResources(this.lblDestinationPathFolder, "lblDestinationPathFolder");
            this.lblDestinationPathFolder.Name = "lblDestinationPathFolder";

            resources.ApplyResources(this.txtDestinationPathFolder, "txtDestinationPathFolder");
            this.txtDestinationPathFolder.Name = "txtDestinationPathFolder";

            this.groupBoxSentFolder.Controls.Add(this.txtCurrentFromAddress);
            this.groupBoxSentFolder.Controls.Add(this.lblCurrentFromAddress);
            resources.ApplyResources(this.groupBoxSentFolder, "groupBoxSentFolder");
            this.groupBoxSentFolder.Name = "groupBoxSentFolder";
            this.groupBoxSentFolder.TabStop = false;

            resources.ApplyResources(this.txtCurrentFromAddress, "txtCurrentFromAddress");
            this.txtCurrentFromAddress.Name = "txtCurrentFromAddress";

            resources.ApplyResources(this.lblCurrentFromAddress, "lblCurrentFromAddress");
            this.lblCurrentFromAddress.Name = "lblCurrentFromAddress";

            this.tabPageAfterArchiveSettings.Controls.Add(this.groupBoxAfterUpload);
            resources.ApplyResources(this.tabPageAfterArchiveSettings, "tabPageAfterArchiveSettings");
            this.tabPageAfterArchiveSettings.Name = "tabPageAfterArchiveSettings";
            this.tabPageAfterArchiveSettings.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.groupBoxAfterUpload, "groupBoxAfterUpload");
            this.groupBoxAfterUpload.Controls.Add(this.chkAutoclosestatus);
            this.groupBoxAfterUpload.Controls.Add(this.btnRefreshCategory);
            this.groupBoxAfterUpload.Controls.Add(this.chkDeleteWithConfirmation);
            this.groupBoxAfterUpload.Controls.Add(this.txtArchiveEmailFolder);
            this.groupBoxAfterUpload.Controls.Add(this.chkDeleteArchivedEmails);
            this.groupBoxAfterUpload.Controls.Add(this.chKMoveToEmailFolder);
            this.groupBoxAfterUpload.Controls.Add(this.btnSelectArchiveEmailFolder);
            this.groupBoxAfterUpload.Controls.Add(this.cmbCategories);
            this.groupBoxAfterUpload.Controls.Add(this.chkMarkArchivedItems);
            this.groupBoxAfterUpload.Name = "groupBoxAfterUpload";
            this.groupBoxAfterUpload.TabStop = false;

            resources.ApplyResources(this.chkAutoclosestatus, "chkAutoclosestatus");
            this.chkAutoclosestatus.Name = "chkAutoclosestatus";
            this.chkAutoclosestatus.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkDeleteWithConfirmation, "chkDeleteWithConfirmation");
            this.chkDeleteWithConfirmation.Name = "chkDeleteWithConfirmation";
            this.chkDeleteWithConfirmation.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtArchiveEmailFolder, "txtArchiveEmailFolder");
            this.txtArchiveEmailFolder.Name = "txtArchiveEmailFolder";
            this.txtArchiveEmailFolder.ReadOnly = true;

            resources.ApplyResources(this.chkDeleteArchivedEmails, "chkDeleteArchivedEmails");
            this.chkDeleteArchivedEmails.Name = "chkDeleteArchivedEmails";
            this.chkDeleteArchivedEmails.UseVisualStyleBackColor = true;
            this.chkDeleteArchivedEmails.CheckedChanged += new System.EventHandler(this.chkDeleteArchivedEmails_CheckedChanged);

            resources.ApplyResources(this.chKMoveToEmailFolder, "chKMoveToEmailFolder");
            this.chKMoveToEmailFolder.Name = "chKMoveToEmailFolder";
            this.chKMoveToEmailFolder.UseVisualStyleBackColor = true;
            this.chKMoveToEmailFolder.CheckedChanged += new System.EventHandler(this.chKMoveToEmailFolder_CheckedChanged);

            resources.ApplyResources(this.cmbCategories, "cmbCategories");
            this.cmbCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategories.FormattingEnabled = true;
            this.cmbCategories.Name = "cmbCategories";

            resources.ApplyResources(this.chkMarkArchivedItems, "chkMarkArchivedItems");
            this.chkMarkArchivedItems.Name = "chkMarkArchivedItems";
            this.chkMarkArchivedItems.UseVisualStyleBackColor = true;
            this.chkMarkArchivedItems.CheckedChanged += new System.EventHandler(this.chkMarkArchivedItems_CheckedChanged);

            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.updDefaultPriority, "updDefaultPriority");
            this.updDefaultPriority.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updDefaultPriority.Name = "updDefaultPriority";
            this.updDefaultPriority.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});

            resources.ApplyResources(this.lblDefaultPriority, "lblDefaultPriority");
            this.lblDefaultPriority.Name = "lblDefaultPriority";

            resources.ApplyResources(this.lblTimeout, "lblTimeout");
            this.lblTimeout.Name = "lblTimeout";

            resources.ApplyResources(this.updTimeout, "updTimeout");
            this.updTimeout.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.updTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updTimeout.Name = "updTimeout";
            this.updTimeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});

            resources.ApplyResources(this.lblTimeoutUnit, "lblTimeoutUnit");
            this.lblTimeoutUnit.Name = "lblTimeoutUnit";

            resources.ApplyResources(this.lblReconnect, "lblReconnect");
            this.lblReconnect.Name = "lblReconnect";

            resources.ApplyResources(this.updReconnectTimes, "updReconnectTimes");
            this.updReconnectTimes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updReconnectTimes.Name = "updReconnectTimes";
            this.updReconnectTimes.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});

            resources.ApplyResources(this.lblTimes, "lblTimes");
            this.lblTimes.Name = "lblTimes";

            resources.ApplyResources(this.tabControlConfigSettings, "tabControlConfigSettings");
            this.tabControlConfigSettings.Controls.Add(this.tabPageArchiveSettings);
            this.tabControlConfigSettings.Controls.Add(this.tabPageMetadataExportSettings);
            this.tabControlConfigSettings.Controls.Add(this.tabPageCommandLine);
            this.tabControlConfigSettings.Controls.Add(this.tabPageLog);
            this.tabControlConfigSettings.Multiline = true;
            this.tabControlConfigSettings.Name = "tabControlConfigSettings";
            this.tabControlConfigSettings.SelectedIndex = 0;

            this.toolStripConfigProfiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelConfigProfile,
            this.toolStripComboBoxConfigProfiles,
            this.toolStripButtonNewProfile,
            this.toolStripButtonCopyProfile,
            this.toolStripButtonRenameProfile,
            this.toolStripButtonDeleteProfile});
            resources.ApplyResources(this.toolStripConfigProfiles, "toolStripConfigProfiles");
            this.toolStripConfigProfiles.Name = "toolStripConfigProfiles";

            this.toolStripLabelConfigProfile.Name = "toolStripLabelConfigProfile";
            resources.ApplyResources(this.toolStripLabelConfigProfile, "toolStripLabelConfigProfile");

            this.toolStripComboBoxConfigProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxConfigProfiles.Name = "toolStripComboBoxConfigProfiles";
            resources.ApplyResources(this.toolStripComboBoxConfigProfiles, "toolStripComboBoxConfigProfiles");
            this.toolStripComboBoxConfigProfiles.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxConfigProfiles_SelectedIndexChanged);

            this.toolStripButtonNewProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewProfile.Image = global::ExportAttachments.Properties.Resources.document_empty;
            resources.ApplyResources(this.toolStripButtonNewProfile, "toolStripButtonNewProfile");
            this.toolStripButtonNewProfile.Name = "toolStripButtonNewProfile";
            this.toolStripButtonNewProfile.Click += new System.EventHandler(this.toolStripButtonNewProfile_Click);

            this.toolStripButtonCopyProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyProfile.Image = global::ExportAttachments.Properties.Resources.documents_empty;
            resources.ApplyResources(this.toolStripButtonCopyProfile, "toolStripButtonCopyProfile");
            this.toolStripButtonCopyProfile.Name = "toolStripButtonCopyProfile";
            this.toolStripButtonCopyProfile.Click += new System.EventHandler(this.toolStripButtonCopyProfile_Click);

            this.toolStripButtonRenameProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRenameProfile.Image = global::ExportAttachments.Properties.Resources.pencil;
            resources.ApplyResources(this.toolStripButtonRenameProfile, "toolStripButtonRenameProfile");
            this.toolStripButtonRenameProfile.Name = "toolStripButtonRenameProfile";
            this.toolStripButtonRenameProfile.Click += new System.EventHandler(this.toolStripButtonRenameProfile_Click);

            this.toolStripButtonDeleteProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteProfile.Image = global::ExportAttachments.Properties.Resources.delete1;
            resources.ApplyResources(this.toolStripButtonDeleteProfile, "toolStripButtonDeleteProfile");
            this.toolStripButtonDeleteProfile.Name = "toolStripButtonDeleteProfile";
            this.toolStripButtonDeleteProfile.Click += new System.EventHandler(this.toolStripButtonDeleteProfile_Click);

            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.toolStripConfigProfiles);
            this.Controls.Add(this.btnSaveAsDefault);
            this.Controls.Add(this.tabControlConfigSettings);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigSettingsForm";
            this.ShowInTaskbar = false;
            this.Tag = "";
            this.cmsSystemVariables.ResumeLayout(false);
            this.cmsFolderVariables.ResumeLayout(false);
            this.cmsMetadataFolderVariables.ResumeLayout(false);
            this.cmsRootArchiveFolderVariables.ResumeLayout(false);
            this.cmsLogFolderVariables.ResumeLayout(false);
            this.cmsCommandlineVariables.ResumeLayout(false);
            this.cmsProcessPathVariables.ResumeLayout(false);
            this.cmsATTFilenameVariables.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.tabPageLog.PerformLayout();
            this.tabPageCommandLine.ResumeLayout(false);
            this.tabPageCommandLine.PerformLayout();
            this.groupBoxUseCommandline.ResumeLayout(false);
            this.groupBoxUseCommandline.PerformLayout();
            this.tabPageMetadataExportSettings.ResumeLayout(false);
            this.tabPageMetadataExportSettings.PerformLayout();
            this.groupBoxMetadataExportSettings.ResumeLayout(false);
            this.groupBoxMetadataExportSettings.PerformLayout();
            this.tabPageArchiveSettings.ResumeLayout(false);
            this.tabControlArchiveSettings.ResumeLayout(false);
            this.tabPageConfigArchiveSettings.ResumeLayout(false);
            this.tabPageConfigArchiveSettings.PerformLayout();
            this.groupBoxArchiveSettings.ResumeLayout(false);
            this.groupBoxArchiveSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCounter)).EndInit();
            this.groupBoxSentFolder.ResumeLayout(false);
            this.groupBoxSentFolder.PerformLayout();
            this.tabPageAfterArchiveSettings.ResumeLayout(false);
            this.groupBoxAfterUpload.ResumeLayout(false);
            this.groupBoxAfterUpload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDefaultPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updReconnectTimes)).EndInit();
            this.tabControlConfigSettings.ResumeLayout(false);
            this.toolStripConfigProfiles.ResumeLayout(false);
            this.toolStripConfigProfiles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container for the context menus and the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Variable menu for txtDestinationPathFolder, opened by btnInteractiveSelect.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsFolderVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiDate2;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay2;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth2;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear2;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubject2;
        private System.Windows.Forms.ToolStripMenuItem tsmiFrom2;
        private System.Windows.Forms.ToolStripMenuItem tsmiToAll2;
        private System.Windows.Forms.ToolStripMenuItem tsmiToFirst2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLName2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLUser2;
        private System.Windows.Forms.ToolStripMenuItem tsmiThreadID2;
        private System.Windows.Forms.ToolStripMenuItem tsmiMessageID2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLPath2;
        private System.Windows.Forms.ToolStripMenuItem tsmiTime2;
        private System.Windows.Forms.ContextMenuStrip cmsSystemVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername5;
        /// <summary>
        /// Variable menu for txtDestinationMetadataFolder.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsMetadataFolderVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername3;
        /// <summary>
        /// Variable menu for txtRootArchiveFolder.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsRootArchiveFolderVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername;
        /// <summary>
        /// Variable menu for txtDestinationLogFolder.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsLogFolderVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername2;
        private System.Windows.Forms.ToolTip tipBrowseAndVariables;
        private System.Windows.Forms.Button btnSaveAsDefault;
        /// <summary>
        /// Variable menu for txtCommandline, with more entries than the folder menus.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsCommandlineVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiDate4;
        private System.Windows.Forms.ToolStripMenuItem tsmiTime4;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay4;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth4;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear4;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubject4;
        private System.Windows.Forms.ToolStripMenuItem tsmiFrom4;
        private System.Windows.Forms.ToolStripMenuItem tsmiToAll4;
        private System.Windows.Forms.ToolStripMenuItem tsmiToFirst4;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLPath4;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLUser4;
        private System.Windows.Forms.ToolStripMenuItem tsmiThreadID4;
        private System.Windows.Forms.ToolStripMenuItem tsmiMessageID4;
        private System.Windows.Forms.ToolStripMenuItem tsmiCounter4;
        private System.Windows.Forms.ToolStripMenuItem tsmiPDFPath4;
        private System.Windows.Forms.ToolStripMenuItem tsmiAttCount4;
        private System.Windows.Forms.ToolStripMenuItem tsmiAttNames4;
        private System.Windows.Forms.ToolStripMenuItem tsmiSysUsername4;
        /// <summary>
        /// Variable menu for txtProcess.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsProcessPathVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername6;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLName4;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilename4;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay22;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth22;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear22;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay24;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth24;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear24;
        private System.Windows.Forms.ToolStripMenuItem tsmiCounter2;
        /// <summary>
        /// Variable menu for txtAttachmentArchiveFilename.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsATTFilenameVariables;
        private System.Windows.Forms.ToolStripMenuItem tsmiDate7;
        private System.Windows.Forms.ToolStripMenuItem tsmiTime7;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay7;
        private System.Windows.Forms.ToolStripMenuItem tsmiDay27;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth7;
        private System.Windows.Forms.ToolStripMenuItem tsmiMonth27;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear7;
        private System.Windows.Forms.ToolStripMenuItem tsmiYear27;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubject7;
        private System.Windows.Forms.ToolStripMenuItem tsmiFrom7;
        private System.Windows.Forms.ToolStripMenuItem tsmiToAll7;
        private System.Windows.Forms.ToolStripMenuItem tsmiToFirst7;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLName7;
        private System.Windows.Forms.ToolStripMenuItem tsmiOLUser7;
        private System.Windows.Forms.ToolStripMenuItem tsmiThreadID7;
        private System.Windows.Forms.ToolStripMenuItem tsmiMessageID7;
        private System.Windows.Forms.ToolStripMenuItem tsmiCounter7;
        private System.Windows.Forms.ToolStripMenuItem tsmiAttFilename7;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.Button btnBrowseLogFolder;
        private System.Windows.Forms.Button btnSelectLogFolderVariables;
        /// <summary>
        /// Checked in the designer; ClearFields unchecks it for new profiles.
        /// </summary>
        private System.Windows.Forms.CheckBox chkCreateLog;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.TextBox txtDestinationLogFolder;
        private System.Windows.Forms.TextBox txtDestinationLogFilename;
        private System.Windows.Forms.Label lblDestinationLogFolder;
        private System.Windows.Forms.Label lblDestinationLogFilename;
        private System.Windows.Forms.TabPage tabPageCommandLine;
        private System.Windows.Forms.CheckBox chkDoNotDeleteTemp;
        private System.Windows.Forms.CheckBox chkSequentialCall;
        private System.Windows.Forms.GroupBox groupBoxUseCommandline;
        private System.Windows.Forms.Button btnSelectVariablesForProcessPath;
        private System.Windows.Forms.Button btnSelectVariablesCommandline;
        private System.Windows.Forms.Button btnBrowseProcess;
        /// <summary>
        /// Required by both save paths while Use command line is checked.
        /// </summary>
        private System.Windows.Forms.TextBox txtCommandline;
        private System.Windows.Forms.Label lblFolder;
        /// <summary>
        /// Required by both save paths while Use command line is checked; filled by
        /// btnBrowseProcess_Click or typed.
        /// </summary>
        private System.Windows.Forms.TextBox txtProcess;
        private System.Windows.Forms.Label lblCommandline;
        private System.Windows.Forms.CheckBox chkUseCommandline;
        private System.Windows.Forms.TabPage tabPageMetadataExportSettings;
        private System.Windows.Forms.CheckBox chkAddColumnHeader;
        private System.Windows.Forms.Label lblExportAs;
        private System.Windows.Forms.CheckBox chkExportMetadata;
        private System.Windows.Forms.ComboBox cmbMetadataType;
        private System.Windows.Forms.Label lblExportVariables;
        private System.Windows.Forms.CheckBox chkCreateSingleMetadata;
        /// <summary>
        /// Item texts come from resources; checked texts are stored in the MetadataVariables
        /// attribute exactly as shown.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chkListExportVariables;
        private System.Windows.Forms.GroupBox groupBoxMetadataExportSettings;
        private System.Windows.Forms.Button btnBrowseMetadataFolder;
        private System.Windows.Forms.TextBox txtDestinationMetadataFolder;
        private System.Windows.Forms.Label lblDestinationMetadataFolder;
        private System.Windows.Forms.Button btnSelectDestinationMetadataFolder;
        private System.Windows.Forms.Label lblDestinationMetadataFilename;
        private System.Windows.Forms.TextBox txtDestinationMetadataFilename;
        private System.Windows.Forms.TabPage tabPageArchiveSettings;
        private System.Windows.Forms.TabControl tabControlArchiveSettings;
        private System.Windows.Forms.TabPage tabPageConfigArchiveSettings;
        private System.Windows.Forms.Label lblRootSettingsFolder;
        /// <summary>
        /// Changing its text recomputes the profile paths through
        /// txtRootSettingsFolder_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox txtRootSettingsFolder;
        private System.Windows.Forms.GroupBox groupBoxArchiveSettings;
        private System.Windows.Forms.Button btnATTFilenameBasedOnVariables;
        private System.Windows.Forms.Label lblAttachmentArchiveFilename;
        private System.Windows.Forms.Button btnBrowseRootFolder;
        private System.Windows.Forms.TextBox txtAttachmentArchiveFilename;
        private System.Windows.Forms.Button btnSelectRootFolderVariables;
        private System.Windows.Forms.Label lblCounter;
        /// <summary>
        /// Range 1 to 10000, which bounds the Counter attribute a profile can load.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCounter;
        private System.Windows.Forms.TextBox txtRootArchiveFolder;
        private System.Windows.Forms.Label lblRootArchiveFolder;
        private System.Windows.Forms.Label lblDestinationPathFolder;
        private System.Windows.Forms.TextBox txtDestinationPathFolder;
        private System.Windows.Forms.Button btnInteractiveSelect;
        private System.Windows.Forms.GroupBox groupBoxSentFolder;
        private System.Windows.Forms.TextBox txtCurrentFromAddress;
        private System.Windows.Forms.Label lblCurrentFromAddress;
        private System.Windows.Forms.Button btnSearchRootSettingsFolder;
        private System.Windows.Forms.TabPage tabPageAfterArchiveSettings;
        private System.Windows.Forms.GroupBox groupBoxAfterUpload;
        private System.Windows.Forms.CheckBox chkAutoclosestatus;
        private System.Windows.Forms.Button btnRefreshCategory;
        private System.Windows.Forms.CheckBox chkDeleteWithConfirmation;
        /// <summary>
        /// Read-only in the designer, so it is only filled by the Outlook folder picker or a loaded
        /// profile.
        /// </summary>
        private System.Windows.Forms.TextBox txtArchiveEmailFolder;
        private System.Windows.Forms.CheckBox chkDeleteArchivedEmails;
        private System.Windows.Forms.CheckBox chKMoveToEmailFolder;
        private System.Windows.Forms.Button btnSelectArchiveEmailFolder;
        /// <summary>
        /// Drop-down list holding Outlook category names; rebuilt from the profile load and the
        /// refresh button.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCategories;
        private System.Windows.Forms.CheckBox chkMarkArchivedItems;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.NumericUpDown updDefaultPriority;
        private System.Windows.Forms.Label lblDefaultPriority;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.NumericUpDown updTimeout;
        private System.Windows.Forms.Label lblTimeoutUnit;
        private System.Windows.Forms.Label lblReconnect;
        private System.Windows.Forms.NumericUpDown updReconnectTimes;
        private System.Windows.Forms.Label lblTimes;
        /// <summary>
        /// All its pages are disabled together when the profile or its file is read-only.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlConfigSettings;
        private System.Windows.Forms.ToolStrip toolStripConfigProfiles;
        /// <summary>
        /// Lists the profile files of configFolder; its selection drives loading and saving of
        /// profiles.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxConfigProfiles;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewProfile;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopyProfile;
        private System.Windows.Forms.ToolStripButton toolStripButtonRenameProfile;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteProfile;
        private System.Windows.Forms.ToolStripLabel toolStripLabelConfigProfile;
        /// <summary>
        /// Must not be empty when OK is pressed.
        /// </summary>
        private System.Windows.Forms.TextBox txtExtensions;
        private System.Windows.Forms.Label lblAcceptedExtension;
        private System.Windows.Forms.Button btnDeleteAddress;
        private System.Windows.Forms.Button btnAddAddress;
        private System.Windows.Forms.Label lblAddresses;
        /// <summary>
        /// Entries are saved joined by ';' in the AddressesDomains attribute.
        /// </summary>
        private System.Windows.Forms.ListBox listAddresses;
        #endregion
    }
}
