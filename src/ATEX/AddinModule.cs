using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Aspose.Cells;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using PrepareFilesForProcessing;

namespace ExportAttachments
{
    [ProgId("ExportAttachments.AddinModule")]
    [Guid("6A6078BD-CF22-4E7B-A767-0FDA8423A866")]
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// The culture must be set before InitializeComponent, because the ComponentResourceManager
        /// calls in it pick localized captions according to the thread's CurrentUICulture at that
        /// moment.
        /// </summary>
        public AddinModule()
            : base()
        {
            SetThreadLanguage();
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
            Utils.AppTitle = "ATEX - Attachment Export";
        }

        #region local variables

        /// <summary>
        /// The settings form is built once at startup and rebuilt by the config button; its
        /// UseCommandline value is kept in step with the ribbon check box and with
        /// processingSettings.
        /// </summary>
        private ConfigSettingsForm settings = null;
        /// <summary>
        /// Null until a profile XML has been parsed; ArchiveAttachments and ArchiveEmails do
        /// nothing while it or settings is null.
        /// </summary>
        private ProcessingSettings processingSettings = null;
        /// <summary>
        /// Full path of the selected profile file, built as &lt;settings root&gt;\Config\&lt;user
        /// name with invalid characters replaced by "_"&gt;\&lt;profile&gt;.xml.
        /// </summary>
        private string xmlConfigSettings = "";
        private string configFolder = "";
        /// <summary>
        /// Profile name without extension; it is read from and written to the SelectedConfigProfile
        /// registry value, with "Standard" as the fallback.
        /// </summary>
        private string SelectedConfigProfile = "";
        private Categories categories = null;

        /// <summary>
        /// Static, so the license is applied once per process: InitLicenses returns early as soon
        /// as this field is non-null.
        /// </summary>
        private static Aspose.Cells.License cellsLicense;

        /// <summary>
        /// Working list for one attachment export; ArchiveAttachmentSelection clears it in its
        /// finally block so the next run starts empty.
        /// </summary>
        private List<Attachment> attachmentsList = new List<Attachment>();
        /// <summary>
        /// Filled when Office asks the attachment context-menu button for its Enabled state, and
        /// read by that button's click, which comes afterwards.
        /// </summary>
        private List<Attachment> attachmentSelectionFromContextMenu = new List<Attachment>();
        /// <summary>
        /// True only while the context-menu click handler runs ArchiveAttachmentSelection, which
        /// tells it to use the pre-filtered list instead of querying the selection again.
        /// </summary>
        private bool fromContextMenu = false;

        /// <summary>
        /// Only released at finalize; nothing in this class assigns it.
        /// </summary>
        private MAPIFolder sentItemsFolder = null;
        /// <summary>
        /// Reassigned from the store of the explorer's current folder before each save or settings
        /// dialog, and released at finalize.
        /// </summary>
        private MAPIFolder deletedItemsFolder = null;

        private NameSpace mapi = null;
        /// <summary>
        /// Root of the default store; every export and assignment handler passes it to IsRootFolder
        /// and returns at once when the current folder matches.
        /// </summary>
        private Folder rootFolder = null;

        /// <summary>
        /// Number of matching attachments found by the latest ArchiveEmails call; it is reset at
        /// the start of each call and zero means nothing is saved.
        /// </summary>
        private int attachmentsCount = 0;

        /// <summary>
        /// Root folder for configuration, resolved by GetRootSettingsFolder; an empty value skips
        /// all profile-file handling in AddinInitialize.
        /// </summary>
        private string settingsFolderPath = "";
        /// <summary>
        /// Used under HKEY_CURRENT_USER for SelectedConfigProfile and AutoSelect, and under
        /// HKEY_LOCAL_MACHINE for SettingsFolderPath.
        /// </summary>
        private string registryPath = @"Software\GalviVel\ExportAttachments";

        /// <summary>
        /// Accumulator for the recursive folder walk; GetSelectedEmails replaces it with a new list
        /// before each walk so runs do not mix.
        /// </summary>
        private List<MailItem> emailsFromFolder = new List<MailItem>();

        /// <summary>
        /// Win32 SetCursor shows the wait cursor while an export or assignment runs; each caller
        /// restores the default cursor in a finally block.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursor")]
        public static extern IntPtr SetCursor(IntPtr cursorHandle);

        #endregion

        /// <summary>
        /// Wraps the license bytes embedded in the project resources in a memory stream for
        /// License.SetLicense.
        /// </summary>
        private static System.IO.Stream GetLicStream()
        {
            System.IO.Stream stream = new MemoryStream(Properties.Resources.Aspose_Total);
            return stream;
        }

        static AddinModule()
        {

        }


        /// <summary>
        /// cellsLicense is assigned before SetLicense runs, so if SetLicense throws, the error is
        /// swallowed and later calls still return early without another attempt.
        /// </summary>
        private static void InitLicenses()
        {
            try
            {
                if ((cellsLicense != null)) { return; }
                cellsLicense = new Aspose.Cells.License();

                System.IO.Stream stream = GetLicStream();
                cellsLicense.SetLicense(stream);
            }
            catch { }

        }

        private bool IsLicense()
        {
            bool retVal = true;
            return retVal;
        }

        /// <summary>
        /// Shows the offline message itself as a side effect, so callers only need to return when
        /// it yields true.
        /// </summary>
        private bool OutlookIsOffline()
        {
            if ((mapi != null))
            {
                if ((mapi.Offline))
                {
                    Utils.DisplayMessage(Properties.Resources.msgOffline);
                }
            }
            return mapi.Offline;
        }

        /// <summary>
        /// Runs before the ribbon is used, in this order: license, MAPI namespace, settings root,
        /// registry values, then making sure the selected profile file exists.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            InitLicenses();
            try { mapi = OutlookApp.GetNamespace("MAPI"); } catch { }

            settingsFolderPath = GetRootSettingsFolder();

            try
            {
                // OpenSubKey yields null when the key is missing; the GetValue call then throws,
                // the catch leaves SelectedConfigProfile at "" and AutoSelect unpressed, and the
                // empty name sends the code into the reset branch below.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
                {
                    SelectedConfigProfile = key.GetValue("SelectedConfigProfile", "Standard").ToString();
                    adxRibbonCheckBoxAutoSelect.Pressed = Boolean.Parse(key.GetValue("AutoSelect", "False").ToString());
                    key.Close();
                }
            }
            catch { }
            // With auto-selection on, the profile is chosen per message during export, so the
            // manual profile combo box is disabled.
            adxRibbonComboBoxExportSettings.Enabled = !adxRibbonCheckBoxAutoSelect.Pressed;

            if ((settingsFolderPath != null && settingsFolderPath.Length > 0))
            {
                configFolder = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"));
                string[] files = null;
                try
                {
                    files = System.IO.Directory.GetFiles(configFolder, "*.xml");
                }
                catch { }
                // Resets the stored profile to "Standard" when the user's config folder holds no
                // XML files or no profile name was read; for example, on a first run both hold and
                // the registry is seeded.
                if ((files == null || files.Length == 0 || SelectedConfigProfile.Length == 0))
                {
                    try
                    {
                        // CreateSubKey opens the key for writing, creating it if needed; the
                        // reread afterwards brings the field into line with what was actually
                        // stored.
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
                        {
                            key.SetValue("SelectedConfigProfile", "Standard");
                            key.Close();
                        }
                    }
                    catch { }
                    try
                    {
                        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
                        {
                            SelectedConfigProfile = key.GetValue("SelectedConfigProfile", "Standard").ToString();
                            key.Close();
                        }
                    }
                    catch { }

                }
            }

            // Runs only with a usable root folder and a profile name, and builds the per-user path
            // of the selected profile file.
            if ((settingsFolderPath != null && settingsFolderPath.Length > 0 && SelectedConfigProfile.Length > 0))
            {
                configFolder = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"));
                string configFolderInstall = System.IO.Path.Combine(settingsFolderPath, "Config", "Standard.xml");
                xmlConfigSettings = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), SelectedConfigProfile + ".xml");
                // Standard.xml at the Config root is the template; it is copied only when the
                // user's profile file is missing, so an existing file is never overwritten. A
                // missing "Sales.xml" would be created with the template's content.
                if (System.IO.File.Exists(configFolderInstall))
                {
                    try
                    {
                        if (!System.IO.File.Exists(xmlConfigSettings))
                        {
                            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(xmlConfigSettings)))
                            {
                                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(xmlConfigSettings));
                            }
                            System.IO.File.Copy(configFolderInstall, xmlConfigSettings);
                        }
                    }
                    catch { }
                }
            }

        }

        /// <summary>
        /// Gets the session, the current folder, the categories and the store root, builds the
        /// settings form if needed, and loads processingSettings from the profile file resolved in
        /// AddinInitialize.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            NameSpace ns = null;
            Folder currentMailFolder = null;
            try
            {
                ns = OutlookApp.Session;
                currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
                categories = ns.Categories;
                rootFolder = ns.DefaultStore.GetRootFolder() as Folder;
            }
            catch { }

            // The form is created only once here; its UseCommandline value sets the ribbon check
            // box's initial state.
            if ((settings == null))
            {
                try
                {
                    settings = new ConfigSettingsForm(categories, ns, CurrentInstance, deletedItemsFolder, currentMailFolder);
                    adxRibbonCheckBoxUseCommandline.Pressed = settings.UseCommandline;
                }
                catch { }
            }
            if ((settings != null))
            {
                try
                {
                    if ((System.IO.File.Exists(xmlConfigSettings)))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external resources that the XML refers to are not
                        // fetched while loading.
                        doc.XmlResolver = null;
                        doc.Load(xmlConfigSettings);
                        XmlElement configSettings = doc.DocumentElement;
                        processingSettings = new ProcessingSettings();
                        // GetSettingsFromXml returns the object that is kept; the fresh instance
                        // only serves to call it.
                        processingSettings = processingSettings.GetSettingsFromXml(configSettings);
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are shown only while online; when offline, OutlookIsOffline has
                    // already shown its own message.
                    if (!OutlookIsOffline())
                    {
                        Utils.DisplayError("", ex);
                    }
                }
                finally
                {
                    // Releases the runtime callable wrappers taken above, even when loading
                    // failed; a failure to release is ignored.
                    try
                    {
                        if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); };
                        if ((categories != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(categories); };
                        if ((ns != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(ns); };
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Releases the COM objects cached in fields when the add-in unloads; any failure is
        /// swallowed so unloading goes on.
        /// </summary>
        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            try
            {
                if ((categories != null))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(categories);
                }
                if ((deletedItemsFolder != null))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(deletedItemsFolder);
                }
                if ((sentItemsFolder != null))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(sentItemsFolder);
                }
                if ((rootFolder != null))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(rootFolder);
                }
            }
            catch { }
        }


        /// <summary>
        /// Probes the LanguageResources keys from the newer Office version to the older ones,
        /// checking the current user before the machine at each step, and uses the UILanguage value
        /// as a culture identifier.
        /// </summary>
        private void SetThreadLanguage()
        {
            try
            {
                int UILanguage = 1033;
                string sRegKey = @"Software\Microsoft\Office\15.0\Common\LanguageResources";
                RegistryKey officeLanguageKey = Registry.CurrentUser.OpenSubKey(sRegKey);
                if (officeLanguageKey == null)
                {
                    sRegKey = @"Software\Microsoft\Office\15.0\Common\LanguageResources";
                    officeLanguageKey = Registry.LocalMachine.OpenSubKey(sRegKey);
                    if (officeLanguageKey == null)
                    {
                        sRegKey = @"Software\Microsoft\Office\14.0\Common\LanguageResources";
                        officeLanguageKey = Registry.CurrentUser.OpenSubKey(sRegKey);
                        if (officeLanguageKey == null)
                        {
                            sRegKey = @"Software\Microsoft\Office\14.0\Common\LanguageResources";
                            officeLanguageKey = Registry.LocalMachine.OpenSubKey(sRegKey);
                            if (officeLanguageKey == null)
                            {
                                sRegKey = @"Software\Microsoft\Office\12.0\Common\LanguageResources";
                                officeLanguageKey = Registry.CurrentUser.OpenSubKey(sRegKey);
                                if (officeLanguageKey == null)
                                {
                                    sRegKey = @"Software\Microsoft\Office\12.0\Common\LanguageResources";
                                    officeLanguageKey = Registry.LocalMachine.OpenSubKey(sRegKey);
                                }
                            }
                        }
                    }
                }
                // The first key found is the only one read: if it exists but has no UILanguage
                // value, it is closed and the thread culture stays unchanged, with no fallback to
                // older keys. A value that is not a DWORD fails the int cast and the catch leaves
                // the culture alone.
                if (officeLanguageKey != null)
                    if (officeLanguageKey.GetValue("UILanguage") != null)
                    {
                        UILanguage = (int)officeLanguageKey.GetValue("UILanguage");
                        officeLanguageKey.Close();
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(UILanguage);
                    }
                    else
                        officeLanguageKey.Close();
            }
            catch { }
        }

        /// <summary>
        /// Returns the settings root. It prefers the RootFolderPath attribute in
        /// SettingsFolderInfo.xml under the common application data folder; otherwise it reads the
        /// machine registry and writes the info file so later calls read the file.
        /// </summary>
        private string GetRootSettingsFolder()
        {
            string retVal = "";
            string settingsFolderInfoPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments", "SettingsFolderInfo.xml");
            // The ExportAttachments folder must exist before the info file can be saved into it.
            if ((!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(settingsFolderInfoPath))))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(settingsFolderInfoPath));
                }
                catch { }
            }

            // If the file exists but cannot be parsed or has no RootFolderPath attribute, retVal
            // stays empty.
            if ((System.IO.File.Exists(settingsFolderInfoPath)))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(settingsFolderInfoPath);
                    XmlElement settingsFolderRoot = doc.DocumentElement;
                    if ((settingsFolderRoot.HasAttribute("RootFolderPath")))
                    {
                        retVal = settingsFolderRoot.Attributes["RootFolderPath"].Value;
                        if ((retVal == null))
                        {
                            retVal = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments";
                        }
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    // If the machine key is missing, GetValue on the null key throws, retVal stays
                    // empty, and that empty path is what gets written to the info file below.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPath))
                    {
                        retVal = key.GetValue("SettingsFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments").ToString();
                        key.Close();
                    }
                }
                catch { }
                // Writes <InfoRootSettingsFolder RootFolderPath="..."/>, so this branch runs only
                // until the file exists.
                try
                {
                    XmlDocument newDoc = new XmlDocument();
                    XmlElement settingsFolderRootNew = newDoc.CreateElement("InfoRootSettingsFolder");
                    newDoc.AppendChild(settingsFolderRootNew);
                    XmlAttribute pathAttribute = newDoc.CreateAttribute("RootFolderPath");
                    pathAttribute.Value = retVal;
                    settingsFolderRootNew.Attributes.Append(pathAttribute);
                    newDoc.Save(settingsFolderInfoPath);
                }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Walks depth-first: first the folder's own mail items are appended to emailsFromFolder,
        /// skipping meetings, contacts and other non-mail items, then each subfolder is visited in
        /// turn.
        /// </summary>
        private void GetItemsFromFolder(Folder f)
        {
            Items currentItems = f.Items;
            if (currentItems.Count > 0)
            {
                foreach (object o in currentItems)
                {
                    if ((o is MailItem))
                    {
                        emailsFromFolder.Add((MailItem)o);
                    }
                }
            }
            if (f.Folders.Count > 0)
            {
                foreach (Folder fo in f.Folders)
                {
                    GetItemsFromFolder(fo);
                }
            }
        }

        /// <summary>
        /// With isFolder true, the whole folder tree is collected; otherwise only the mail items in
        /// the explorer selection. An exception stops collection and returns whatever was gathered
        /// up to then. The caller owns the MailItem objects and must release them.
        /// </summary>
        private List<MailItem> GetSelectedEmails(bool isFolder, Folder currentMailFolder)
        {
            List<MailItem> selectedEmails = new List<MailItem>();
            Selection currentSelection = null;
            try
            {
                if ((isFolder))
                {
                    emailsFromFolder = new List<MailItem>();
                    GetItemsFromFolder(currentMailFolder);
                    selectedEmails.AddRange(emailsFromFolder);
                }
                else if (OutlookApp.ActiveExplorer() != null)
                {
                    // Only MailItem entries are kept, so a selection made only of non-mail items
                    // gives an empty list.
                    currentSelection = OutlookApp.ActiveExplorer().Selection;
                    if ((currentSelection != null && currentSelection.Count > 0))
                    {
                        foreach (object o in currentSelection)
                        {
                            if ((o is MailItem))
                            {
                                selectedEmails.Add((MailItem)o);
                            }
                        }
                    }
                }
            }
            catch { }
            finally
            {
                try { if ((currentSelection != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentSelection); } }
                catch { }
            }

            return selectedEmails;
        }

        /// <summary>
        /// Prefers the attachment selection of the active inspector, an open mail window, and falls
        /// back to the explorer's reading-pane selection. The returned Attachment objects belong to
        /// the caller.
        /// </summary>
        private List<Attachment> GetSelectedAttachments()
        {
            List<Attachment> selectedAttachments = new List<Attachment>();
            AttachmentSelection currentSelection = null;
            Inspector attachmentsInspector = null;
            try
            {
                if (OutlookApp.ActiveExplorer() != null)
                {
                    try
                    {
                        attachmentsInspector = OutlookApp.ActiveInspector();
                    }
                    catch { }
                    if ((attachmentsInspector != null))
                    {
                        currentSelection = attachmentsInspector.AttachmentSelection;
                    }
                    else
                    {
                        currentSelection = OutlookApp.ActiveExplorer().AttachmentSelection;
                    }

                    if ((currentSelection != null) && (currentSelection.Count > 0))
                    {
                        foreach (object o in currentSelection)
                        {
                            if ((o is Attachment))
                            {
                                selectedAttachments.Add((Attachment)o);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    if ((currentSelection != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentSelection); }
                    if ((attachmentsInspector != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(attachmentsInspector); }
                }
                catch { }
            }
            return selectedAttachments;
        }

        /// <summary>
        /// Saves a prepared attachment list. A command-line setup without a ProcessExe is rejected
        /// before anything is written.
        /// </summary>
        private void ArchiveAttachments(List<Attachment> attachments, Folder currentMailFolder)
        {
            if ((processingSettings != null && settings != null))
            {
                int attCopied = 0;
                int attNotCopied = 0;

                // The copied count is read back from this static counter after the save, so it is
                // zeroed first to keep totals from earlier runs out.
                PrepareFilesForProcessing.PrepareFiles.AttCopiedLocal = 0;
                PrepareFilesForProcessing.PrepareFiles.OutlookApp = OutlookApp;
                MailItem currentMailItem = null;
                if ((processingSettings.UseCommandline && processingSettings.ProcessExe.Length == 0))
                {
                    Utils.DisplayError(Properties.Resources.destinationProcess, null);
                    return;
                }
                if ((attachments.Count > 0))
                {
                    try
                    {
                        // Deleted Items is taken from the store of the folder being viewed, which
                        // may differ from the default store.
                        deletedItemsFolder = OutlookApp.ActiveExplorer().CurrentFolder.Store.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
                        KeyValuePair<bool, string> correctedConfig = PrepareFilesForProcessing.PrepareFiles.SaveAttachmentsLocal(attachments, currentMailFolder, deletedItemsFolder, processingSettings);
                        // A false key with a profile name means the save asked for another
                        // profile: the name is put in the combo box and loaded through
                        // ChangeExportProfile.
                        if ((!correctedConfig.Key && correctedConfig.Value.Length > 0))
                        {
                            try
                            {
                                adxRibbonComboBoxExportSettings.Text = correctedConfig.Value;
                                ChangeExportProfile();
                            }
                            catch { }
                        }
                        attCopied = PrepareFilesForProcessing.PrepareFiles.AttCopiedLocal;
                        attNotCopied = attachments.Count - attCopied;
                        if (!processingSettings.UseCommandline)
                        {
                            // Example: 3 attachments with a counter of 2 shows "2/3 <copied text>
                            // 1". No summary is shown in command-line mode.
                            Utils.DisplayMessage(attCopied.ToString() + "/" + attachments.Count.ToString() + " " + Properties.Resources.attCopied + " " + attNotCopied.ToString());
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utils.DisplayError("", ex);
                    }
                    finally
                    {
                        try { if ((currentMailItem != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailItem); } }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the attachments from the context-menu capture or from the current selection and
        /// exports them under a wait cursor. It releases currentMailFolder, so callers must not use
        /// it afterwards.
        /// </summary>
        private void ArchiveAttachmentSelection(Folder currentMailFolder)
        {
            SetCursor(System.Windows.Forms.Cursors.WaitCursor.Handle);
            try
            {
                if ((fromContextMenu))
                {
                    // attachmentsList is empty here because each run clears it in finally.
                    attachmentsList.AddRange(attachmentSelectionFromContextMenu);
                }
                else
                {
                    attachmentsList = GetSelectedAttachments();
                }
                ArchiveAttachments(attachmentsList, currentMailFolder);
            }
            finally
            {
                try
                {
                    attachmentsList.Clear();
                    if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); }
                }
                catch { }
                SetCursor(System.Windows.Forms.Cursors.Default.Handle);
            }
        }

        /// <summary>
        /// Builds one list of matching, non-embedded attachments from all given mails and saves it
        /// in a single call, showing the no-attachments message when none match.
        /// </summary>
        private void ArchiveEmails(List<MailItem> emails, Folder currentMailFolder)
        {
            if ((processingSettings != null && settings != null))
            {
                int attCopied = 0;
                int attNotCopied = 0;

                PrepareFilesForProcessing.PrepareFiles.AttCopiedLocal = 0;
                PrepareFilesForProcessing.PrepareFiles.OutlookApp = OutlookApp;
                attachmentsCount = 0;
                if ((processingSettings.UseCommandline && processingSettings.ProcessExe.Length == 0))
                {
                    Utils.DisplayError(Properties.Resources.destinationProcess, null);
                    return;
                }
                if ((emails.Count > 0))
                {
                    List<Attachment> allAttachments = new List<Attachment>();
                    try
                    {
                        foreach (MailItem m in emails)
                        {
                            List<string> allowedExtensions = new List<string>();
                            // With auto-selection, each message gets the extension list of the
                            // profile that GetProfileForMessage names for it; an empty name or a
                            // missing profile file leaves the list empty and that message adds
                            // nothing. The save below still uses processingSettings.
                            if ((adxRibbonCheckBoxAutoSelect.Pressed == true))
                            {
                                string profile = PrepareFilesForProcessing.PrepareFiles.GetProfileForMessage(m, currentMailFolder, processingSettings);
                                if ((profile.Length > 0))
                                {
                                    string profilePath = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), profile + ".xml");
                                    if ((System.IO.File.Exists(profilePath)))
                                    {
                                        allowedExtensions = PrepareFilesForProcessing.PrepareFiles.GetExtensionsFromProfile(profilePath);
                                    }
                                }
                            }
                            else
                            {
                                allowedExtensions = processingSettings.ExtensionsList;
                            }
                            if ((allowedExtensions.Count > 0))
                            {
                                foreach (Attachment a in m.Attachments)
                                {
                                    // Extensions are compared without the dot and in lower case:
                                    // "Report.PDF" gives ".PDF", then "PDF", then "pdf".
                                    if ((allowedExtensions.Contains(System.IO.Path.GetExtension(a.FileName).Trim('.').ToLower()) && !MAPI.IsEmbbededAtt(a)))
                                    {
                                        ++attachmentsCount;
                                        allAttachments.Add(a);
                                    }
                                }
                            }
                        }
                        // Returning here skips the save entirely, so nothing is written when no
                        // attachment matched.
                        if ((attachmentsCount == 0))
                        {
                            Utils.DisplayMessage(Properties.Resources.noAttachments);
                            return;
                        }
                        deletedItemsFolder = OutlookApp.ActiveExplorer().CurrentFolder.Store.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);

                        KeyValuePair<bool, string> correctedConfig = PrepareFilesForProcessing.PrepareFiles.SaveAttachmentsLocal(allAttachments, currentMailFolder, deletedItemsFolder, processingSettings);
                        if ((!correctedConfig.Key && correctedConfig.Value.Length > 0))
                        {
                            try
                            {
                                adxRibbonComboBoxExportSettings.Text = correctedConfig.Value;
                                ChangeExportProfile();
                            }
                            catch { }
                        }
                        attCopied = PrepareFilesForProcessing.PrepareFiles.AttCopiedLocal;
                        attNotCopied = allAttachments.Count - attCopied;
                        if (!processingSettings.UseCommandline)
                        {
                            Utils.DisplayMessage(attCopied.ToString() + "/" + allAttachments.Count.ToString() + " " + Properties.Resources.attCopied + " " + attNotCopied.ToString());
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utils.DisplayError("", ex);
                    }
                }
                else
                {
                    // An empty mail list, such as a selection with no mail items, shows the same
                    // message as a list with no matching attachments.
                    Utils.DisplayMessage(Properties.Resources.noAttachments);
                }
            }
        }

        /// <summary>
        /// Collects the mails and exports them under a wait cursor; afterwards it releases every
        /// MailItem and the folder, even when the export threw.
        /// </summary>
        private void ArchiveEmailSelection(bool isFolder, Folder currentMailFolder)
        {
            List<MailItem> selectedEmails = new List<MailItem>();
            SetCursor(System.Windows.Forms.Cursors.WaitCursor.Handle);
            try
            {
                selectedEmails = GetSelectedEmails(isFolder, currentMailFolder);
                ArchiveEmails(selectedEmails, currentMailFolder);

            }
            finally
            {
                try
                {
                    foreach (MailItem m in selectedEmails) { System.Runtime.InteropServices.Marshal.ReleaseComObject(m); }
                    selectedEmails.Clear();
                    if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); }
                }
                catch { }
                SetCursor(System.Windows.Forms.Cursors.Default.Handle);
            }
        }

        /// <summary>
        /// Records each distinct sender address, or with needAdr false each sender domain, of the
        /// selected mails or the folder tree in the current profile. Entries already recorded in
        /// another profile are moved only after the user confirms.
        /// </summary>
        private void AssignAddressesOrDomainsToCurrentProfile(bool isFolder, Folder currentMailFolder, bool needAdr)
        {
            List<MailItem> selectedEmails = new List<MailItem>();
            List<string> addressesOrDomains = new List<string>();
            SetCursor(System.Windows.Forms.Cursors.WaitCursor.Handle);
            try
            {
                selectedEmails = GetSelectedEmails(isFolder, currentMailFolder);
                if ((selectedEmails.Count > 0))
                {
                    foreach (MailItem m in selectedEmails)
                    {
                        string adr = PrepareFilesForProcessing.PrepareFiles.GetFromAddress(m, currentMailFolder, processingSettings);
                        string dom = "";
                        if ((!needAdr))
                        {
                            dom = adr.Length > 0 && adr.Contains("@") ? (adr.Split('@') != null && adr.Split('@').Length > 1 ? adr.Split('@')[1] : "") : "";
                        }
                        if ((needAdr))
                        {
                            if ((adr.Length > 0 && !addressesOrDomains.Contains(adr)))
                            {
                                addressesOrDomains.Add(adr);
                            }
                        }
                        else if ((dom.Length > 0 && !addressesOrDomains.Contains(dom)))
                        {
                            addressesOrDomains.Add(dom);
                        }
                    }

                    string settingsProfile = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), SelectedConfigProfile + ".xml");
                    // Maps each recorded address or domain to the profile file it belongs to; the
                    // profile name is compared through the file name without extension.
                    Dictionary<string, string> assignedAddressesDomains = PrepareFilesForProcessing.PrepareFiles.GetAllAddressesAndDomains();
                    if ((addressesOrDomains.Count > 0))
                    {
                        Dictionary<string, string> toAssign = new Dictionary<string, string>();
                        Dictionary<string, string> toRessign = new Dictionary<string, string>();
                        foreach (string s in addressesOrDomains)
                        {
                            try
                            {
                                // By operator precedence this is true whenever s is not yet a key:
                                // an empty map or a missing key both lead to a new assignment.
                                if ((assignedAddressesDomains.Count > 0 && !assignedAddressesDomains.ContainsKey(s) || assignedAddressesDomains.Count == 0))
                                {
                                    toAssign.Add(s, SelectedConfigProfile);
                                }
                                else if ((assignedAddressesDomains.Count > 0 && assignedAddressesDomains.ContainsKey(s)
                                     && System.IO.Path.GetFileNameWithoutExtension(assignedAddressesDomains[s]) != SelectedConfigProfile))
                                {
                                    toRessign.Add(s, assignedAddressesDomains[s]);
                                }
                            }
                            catch { }
                        }
                        if ((toAssign.Count > 0))
                        {
                            foreach (KeyValuePair<string, string> addressDomain in toAssign)
                            {
                                try
                                {
                                    PrepareFilesForProcessing.PrepareFiles.AddAddresseDomainToProfile(addressDomain.Key, settingsProfile);
                                }
                                catch { }
                            }
                        }
                        bool hasbeenreassigned = false;
                        if ((toRessign.Count > 0))
                        {
                            string assignedTo = "";
                            foreach (KeyValuePair<string, string> addressDomain in toRessign)
                            {
                                // Builds one line per entry, such as "example.org (Sales)", for
                                // the confirmation prompt.
                                assignedTo += "\r\n" + addressDomain.Key + " (" + System.IO.Path.GetFileNameWithoutExtension(addressDomain.Value) + ")";
                            }
                            if ((Utils.AskYesNo(Properties.Resources.adrReassign + "\r\n\r\n" + Properties.Resources.adrAlreadyAssigned + " " + assignedTo, MessageBoxDefaultButton.Button1) == true))
                            {
                                foreach (KeyValuePair<string, string> addressDomain in toRessign)
                                {
                                    if (System.IO.Path.GetFileNameWithoutExtension(addressDomain.Value) != SelectedConfigProfile)
                                    {
                                        try
                                        {
                                            // Removes the entry from the old profile file before
                                            // adding it to the current one, so it ends up recorded
                                            // in one profile only.
                                            PrepareFilesForProcessing.PrepareFiles.DeleteAddresseDomainFromProfile(addressDomain.Key, addressDomain.Value);
                                            PrepareFilesForProcessing.PrepareFiles.AddAddresseDomainToProfile(addressDomain.Key, settingsProfile);
                                        }
                                        catch { }
                                    }
                                }
                                hasbeenreassigned = true;
                            }
                        }
                        // The confirmation message appears if anything new was added or if the
                        // user accepted the move; declining with nothing new shows no message.
                        if ((toAssign.Count > 0 || (toRessign.Count > 0 && hasbeenreassigned != false)))
                        {
                            Utils.DisplayMessage(Properties.Resources.adrAssigned);
                        }
                    }
                }
            }
            finally
            {
                try
                {
                    foreach (MailItem m in selectedEmails) { System.Runtime.InteropServices.Marshal.ReleaseComObject(m); }
                    selectedEmails.Clear();
                    if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); }
                }
                catch { }
                SetCursor(System.Windows.Forms.Cursors.Default.Handle);
            }
        }

        /// <summary>
        /// Opens the archive root in Windows Explorer, but only when settings are loaded and the
        /// folder exists; otherwise the click does nothing.
        /// </summary>
        private void OpenArchiveFolder()
        {
            if ((processingSettings != null && processingSettings.RootArchiveFolder.Length > 0 && System.IO.Directory.Exists(processingSettings.RootArchiveFolder)))
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                try
                {
                    string windir = Environment.GetEnvironmentVariable("WINDIR");
                    proc.StartInfo.FileName = windir + @"\explorer.exe";
                    // The path is quoted so a folder name with spaces reaches explorer.exe as a
                    // single argument.
                    proc.StartInfo.Arguments = "\"" + processingSettings.RootArchiveFolder + "\"";
                    proc.Start();
                }
                catch (System.Exception ex)
                {
                    Utils.DisplayError("", ex);
                }
                finally
                {
                    // Close and Dispose free only this Process object's handle; the Explorer
                    // window that was started stays open.
                    proc.Close();
                    proc.Dispose();
                }
            }
        }

        private void adxRibbonButtonOpenArchiveFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            OpenArchiveFolder();
        }

        /// <summary>
        /// Opens the log with its default application. A file name without an extension gets
        /// ".txt": "export" becomes "export.txt", while "export.log" is kept. A missing log does
        /// nothing, and unloaded settings end in the error dialog.
        /// </summary>
        private void adxRibbonButtonShowLog_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                string extension = System.IO.Path.GetExtension(processingSettings.DestinationLogFilename).ToLower();
                string logPath = System.IO.Path.Combine(processingSettings.DestinationLogFolder, processingSettings.DestinationLogFilename + (extension != "" ? "" : ".txt"));
                if ((System.IO.File.Exists(logPath)))
                {
                    System.Diagnostics.Process.Start(logPath);
                }
            }
            catch (System.Exception ex)
            {
                Utils.DisplayError("", ex);
            }
        }

        /// <summary>
        /// For the folder context menu: it checks the offline state, refuses the store root, asks
        /// for confirmation with the folder name, then exports recursively through the whole folder
        /// tree.
        /// </summary>
        private void adxRibbonButtonArchiveFolderEmails_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            if ((currentMailFolder != null))
            {
                if ((Utils.AskYesNo(Properties.Resources.processFolder + " <" + currentMailFolder.Name + ">?", MessageBoxDefaultButton.Button1) == false))
                {
                    return;
                }
            }
            ArchiveEmailSelection(true, currentMailFolder);
        }

        /// <summary>
        /// For the mail context menu: it exports the attachments of the selected mails in the
        /// current folder.
        /// </summary>
        private void adxRibbonButtonContextMenuArchiveEmail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        /// <summary>
        /// Office queries Visible each time the mail context menu opens. The item is shown only
        /// when some selected mail has a matching non-embedded attachment. With no settings loaded,
        /// e.Value is left unset.
        /// </summary>
        private void adxRibbonButtonContextMenuArchiveEmail_PropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            if (e.PropertyType == ADXRibbonControlPropertyType.Visible)
            {
                if ((processingSettings == null)) { return; }
                Selection currentSelection = OutlookApp.ActiveExplorer().Selection;
                int attCount = 0;
                try
                {
                    foreach (MailItem m in currentSelection.OfType<MailItem>())
                    {
                        foreach (Attachment a in m.Attachments)
                        {
                            if ((processingSettings.ExtensionsList.Contains(System.IO.Path.GetExtension(a.FileName).Trim('.').ToLower()) && !MAPI.IsEmbbededAtt(a)))
                            {
                                // Only whether attCount is above zero is used, so how much is
                                // added per match makes no difference to the result.
                                attCount += m.Attachments.Count;
                            }
                        }
                    }
                }
                catch { }
                finally
                {
                    try { if ((currentSelection != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentSelection); } }
                    catch { }
                }
                e.Value = attCount > 0;
            }
        }

        /// <summary>
        /// fromContextMenu tells ArchiveAttachmentSelection to use the attachments captured when
        /// the menu's Enabled state was queried, and it is reset after the run.
        /// </summary>
        private void adxRibbonButtonArchiveAttachments_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            fromContextMenu = true;
            ArchiveAttachmentSelection(currentMailFolder);
            fromContextMenu = false;
        }

        /// <summary>
        /// For the attachment context menu, e.Context is the right-clicked AttachmentSelection.
        /// Matching attachments are kept for the later click, and the list is cleared first so
        /// attachments from an earlier menu do not remain.
        /// </summary>
        private void adxRibbonButtonArchiveAttachments_PropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            if (e.PropertyType == ADXRibbonControlPropertyType.Enabled)
            {
                attachmentSelectionFromContextMenu.Clear();
                int attCount = 0;
                object obj = e.Context;
                if ((obj != null))
                {
                    if ((obj is AttachmentSelection))
                    {
                        foreach (Attachment a in (AttachmentSelection)obj)
                        {
                            if ((processingSettings.ExtensionsList.Contains(System.IO.Path.GetExtension(a.FileName).Trim('.').ToLower()) && !MAPI.IsEmbbededAtt(a)))
                            {
                                attachmentSelectionFromContextMenu.Add(a);
                                ++attCount;
                            }
                        }
                    }
                    try
                    {
                        // The context object is released once the matches are copied; the kept
                        // Attachment entries are separate references used by the click.
                        if ((obj != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(obj); }
                    }
                    catch { }
                }
                e.Value = (attCount > 0);
            }
        }

        private void adxRibbonButtonOpenArchiveFolderFromAtt_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            OpenArchiveFolder();
        }

        /// <summary>
        /// The main part of the explorer-tab split button runs the same selected-mail export as its
        /// "emails" menu entry.
        /// </summary>
        private void adxRibbonSplitButtonArchive_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        private void adxRibbonButtonArchiveMessages_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        /// <summary>
        /// The folder entry of the explorer-tab split menu confirms, then exports the current
        /// folder and all its subfolders.
        /// </summary>
        private void adxRibbonButtonArchiveFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            if ((currentMailFolder != null))
            {
                if ((Utils.AskYesNo(Properties.Resources.processFolder + " <" + currentMailFolder.Name + ">?", MessageBoxDefaultButton.Button1) == false))
                {
                    return;
                }
            }
            ArchiveEmailSelection(true, currentMailFolder);
        }

        /// <summary>
        /// Opens the settings dialog modally. On OK it rereads the profile name from the registry,
        /// which the dialog may have changed, resolves the root again, and reloads
        /// processingSettings. On Cancel it returns, and the finally block still releases the COM
        /// objects.
        /// </summary>
        private void adxRibbonButtonConfig_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            categories = OutlookApp.Session.Categories;
            NameSpace ns = OutlookApp.Session;
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            try
            {
                deletedItemsFolder = OutlookApp.ActiveExplorer().CurrentFolder.Store.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
                using (settings = new ConfigSettingsForm(categories, ns, CurrentInstance, deletedItemsFolder, currentMailFolder))
                {
                    if (settings.ShowDialog() != DialogResult.OK) { return; }
                    try
                    {
                        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
                        {
                            SelectedConfigProfile = key.GetValue("SelectedConfigProfile", "Standard").ToString();
                            key.Close();
                        }
                    }
                    catch { }
                    settingsFolderPath = GetRootSettingsFolder();
                    xmlConfigSettings = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), SelectedConfigProfile + ".xml");
                    // If the chosen profile file does not exist, the previous processingSettings
                    // stay in use.
                    if ((System.IO.File.Exists(xmlConfigSettings)))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(xmlConfigSettings);
                        XmlElement configSettings = doc.DocumentElement;
                        processingSettings = new ProcessingSettings();
                        processingSettings = processingSettings.GetSettingsFromXml(configSettings);
                    }
                    adxRibbonCheckBoxUseCommandline.Pressed = processingSettings.UseCommandline;
                }
            }
            catch (System.Exception ex)
            {
                Utils.DisplayError("", ex);
            }
            finally
            {
                try
                {
                    if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); };
                    if ((categories != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(categories); };
                    if ((ns != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(ns); };
                }
                catch { }
            }
        }

        /// <summary>
        /// Makes the combo box text the active profile: it stores the name in the registry and
        /// loads &lt;configFolder&gt;\&lt;name&gt;.xml. configFolder is the one computed at
        /// initialization, and a missing file leaves processingSettings unchanged.
        /// </summary>
        private void ChangeExportProfile()
        {
            SelectedConfigProfile = adxRibbonComboBoxExportSettings.Text;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
                {
                    key.SetValue("SelectedConfigProfile", SelectedConfigProfile);
                    key.Close();
                }
            }
            catch { }
            try
            {
                string config = System.IO.Path.Combine(configFolder, SelectedConfigProfile + ".xml");
                if ((System.IO.File.Exists(config)))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(config);
                    XmlElement configSettings = doc.DocumentElement;
                    processingSettings = new ProcessingSettings();
                    processingSettings = processingSettings.GetSettingsFromXml(configSettings);
                }
            }
            catch { }
        }

        private void adxRibbonComboBoxExportSettings_OnChange(object sender, IRibbonControl Control, string text)
        {
            ChangeExportProfile();
        }

        /// <summary>
        /// Writes the check box state as "True" or "False" to the UseCommandline attribute of the
        /// profile named in the combo box. Only an existing attribute is changed, none is added.
        /// The state is then copied to the form and to processingSettings.
        /// </summary>
        private void adxRibbonCheckBoxUseCommandline_OnClick(object sender, IRibbonControl control, bool pressed)
        {

            try
            {
                settingsFolderPath = GetRootSettingsFolder();
                xmlConfigSettings = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), adxRibbonComboBoxExportSettings.Text + ".xml");
                if ((System.IO.File.Exists(xmlConfigSettings)))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(xmlConfigSettings);
                    XmlElement configSettings = doc.DocumentElement;
                    foreach (XmlAttribute attrib in configSettings.Attributes)
                    {
                        if (attrib.Name == "UseCommandline")
                        {
                            attrib.Value = adxRibbonCheckBoxUseCommandline.Pressed.ToString();
                        }
                    }
                    if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(xmlConfigSettings)))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(xmlConfigSettings));
                    }
                    doc.Save(xmlConfigSettings);
                }
            }
            catch { }
            if ((settings != null && processingSettings != null))
            {
                settings.UseCommandline = adxRibbonCheckBoxUseCommandline.Pressed;
                processingSettings.UseCommandline = settings.UseCommandline;
            }
        }

        /// <summary>
        /// The split button on the built-in Mail tab runs the same selected-mail export as the
        /// custom tab.
        /// </summary>
        private void adxRibbonSplitButtonArchiveMainMenu_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        private void adxRibbonButtonArchEmails_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        /// <summary>
        /// Same confirm-then-recurse path as the other folder entries, reached from the Mail tab
        /// menu.
        /// </summary>
        private void adxRibbonButtonArchFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            if ((currentMailFolder != null))
            {
                if ((Utils.AskYesNo(Properties.Resources.processFolder + " <" + currentMailFolder.Name + ">?", MessageBoxDefaultButton.Button1) == false))
                {
                    return;
                }
            }
            ArchiveEmailSelection(true, currentMailFolder);
        }

        /// <summary>
        /// For an open mail window: it exports only the inspector's current item, not the explorer
        /// selection. The root-folder check still uses the explorer's current folder, and no wait
        /// cursor is shown.
        /// </summary>
        private void adxRibbonButtonArchiveEmailsReadMail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            List<MailItem> selectedEmail = new List<MailItem>();
            Inspector currentInspector = null;
            MailItem item = null;
            try
            {
                currentInspector = OutlookApp.ActiveInspector();
                if ((currentInspector != null))
                {
                    item = currentInspector.CurrentItem as MailItem;
                }
                if ((item != null))
                {
                    selectedEmail.Add(item);
                }
            }
            catch { }
            // A non-mail item or a missing inspector leaves the list empty, so ArchiveEmails shows
            // the no-attachments message.
            ArchiveEmails(selectedEmail, currentMailFolder);
            try
            {
                selectedEmail.Clear();
                if ((item != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(item); }
                if ((currentInspector != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentInspector); }
                if ((currentMailFolder != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentMailFolder); }
            }
            catch { }
        }

        /// <summary>
        /// Shows the read-mail button only when the open mail has a matching non-embedded
        /// attachment; any failure keeps the count at zero and hides it.
        /// </summary>
        private void adxRibbonButtonArchiveEmailsReadMail_PropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            if (e.PropertyType == ADXRibbonControlPropertyType.Visible)
            {
                Inspector currentInspector = null;
                MailItem item = null;
                try
                {
                    currentInspector = OutlookApp.ActiveInspector();
                    if ((currentInspector != null))
                    {
                        item = currentInspector.CurrentItem as MailItem;
                    }
                }
                catch { }
                int attCount = 0;
                try
                {
                    if ((item != null))
                    {
                        foreach (Attachment a in item.Attachments)
                        {
                            if ((processingSettings.ExtensionsList.Contains(System.IO.Path.GetExtension(a.FileName).Trim('.').ToLower()) && !MAPI.IsEmbbededAtt(a)))
                            {
                                attCount += item.Attachments.Count;
                            }
                        }
                    }
                }
                catch { }
                finally
                {
                    try
                    {
                        if ((item != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(item); }
                        if ((currentInspector != null)) { System.Runtime.InteropServices.Marshal.ReleaseComObject(currentInspector); }
                    }
                    catch { }
                }
                e.Value = attCount > 0;
            }
        }

        /// <summary>
        /// On the Attachments tab, fromContextMenu is false, so the attachments are read from the
        /// current selection at click time.
        /// </summary>
        private void adxRibbonButtonArchiveAttach_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveAttachmentSelection(currentMailFolder);
        }

        /// <summary>
        /// Enables the Attachments-tab button only when a selected attachment matches; an empty
        /// extension list always disables it. The attachments fetched only for this check are
        /// released afterwards.
        /// </summary>
        private void adxRibbonButtonArchiveAttachmentsRibbon_PropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            if (e.PropertyType == ADXRibbonControlPropertyType.Enabled)
            {
                List<Attachment> selectedAttachments = GetSelectedAttachments();
                int attCount = 0;
                try
                {
                    foreach (Attachment a in selectedAttachments)
                    {
                        if (processingSettings.ExtensionsList.Count > 0)
                        {
                            if ((processingSettings.ExtensionsList.Contains(System.IO.Path.GetExtension(a.FileName).Trim('.').ToLower()) && !MAPI.IsEmbbededAtt(a)))
                            {
                                ++attCount;
                            }
                        }
                    }
                }
                catch { }
                finally
                {
                    try { if ((selectedAttachments != null)) { foreach (Attachment a in selectedAttachments) { System.Runtime.InteropServices.Marshal.ReleaseComObject(a); } } }
                    catch { }
                }
                e.Value = attCount > 0;
            }
        }

        /// <summary>
        /// The keyboard shortcut takes the same path as exporting the selected mails.
        /// </summary>
        private void adxKeyboardShortcutExportAttachments_Action(object sender)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            ArchiveEmailSelection(false, currentMailFolder);
        }

        /// <summary>
        /// Records the sender addresses of the selected mails in the current profile.
        /// </summary>
        private void adxRibbonButtonAddAddresse_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, true);
        }

        /// <summary>
        /// Records the sender domains of the selected mails in the current profile.
        /// </summary>
        private void adxRibbonButtonAddDomain_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, false);
        }

        /// <summary>
        /// The main part of the message context split button records addresses, like its first menu
        /// entry.
        /// </summary>
        private void adxRibbonSplitButtonAssignAdrDomainFromMessage_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, true);
        }

        /// <summary>
        /// Records the sender addresses of every mail in the current folder and its subfolders.
        /// </summary>
        private void adxRibbonButtonAddAddresseFromFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(true, currentMailFolder, true);
        }

        /// <summary>
        /// Records the sender domains of every mail in the current folder and its subfolders.
        /// </summary>
        private void adxRibbonButtonAddDomainFromFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(true, currentMailFolder, false);
        }

        /// <summary>
        /// The main part of the folder context split button records addresses from the whole folder
        /// tree.
        /// </summary>
        private void adxRibbonSplitButtonAssignAdrDomainFromFolder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(true, currentMailFolder, true);
        }

        /// <summary>
        /// Explorer-tab menu entry: records the sender addresses of the selection.
        /// </summary>
        private void adxRibbonButtonAddAddresses_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, true);
        }

        /// <summary>
        /// Explorer-tab menu entry: records the sender domains of the selection.
        /// </summary>
        private void adxRibbonButtonAddDomains_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, false);
        }

        /// <summary>
        /// The main part of the explorer-tab split button records addresses from the selection.
        /// </summary>
        private void adxRibbonSplitButtonAssignAdrDomainsToProfile_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (OutlookIsOffline()) { return; }
            Folder currentMailFolder = OutlookApp.ActiveExplorer().CurrentFolder as Folder;
            if (PrepareFilesForProcessing.PrepareFiles.IsRootFolder(currentMailFolder, rootFolder)) { return; }
            AssignAddressesOrDomainsToCurrentProfile(false, currentMailFolder, true);
        }

        /// <summary>
        /// Keeps the combo box disabled while auto-selection is on, and stores the state as "True"
        /// or "False", the form that Boolean.Parse reads back at startup.
        /// </summary>
        private void adxRibbonCheckBoxAutoSelect_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            adxRibbonComboBoxExportSettings.Enabled = !adxRibbonCheckBoxAutoSelect.Pressed;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
                {
                    key.SetValue("AutoSelect", adxRibbonCheckBoxAutoSelect.Pressed.ToString());
                    key.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the address and domain list dialog for the current profile file; a failure opening
        /// it is ignored and nothing is shown.
        /// </summary>
        private void adxRibbonButtonAdrDomainsList_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                string configPath = System.IO.Path.Combine(settingsFolderPath, "Config", Utils.ReplaceInvalidChars(Environment.UserName, false, "_"), SelectedConfigProfile + ".xml");
                using (AddressesDomains adresses = new AddressesDomains(configPath))
                {
                    if (adresses.ShowDialog() != DialogResult.OK) { return; }
                }              
            }
            catch { }
        }
    }
}
