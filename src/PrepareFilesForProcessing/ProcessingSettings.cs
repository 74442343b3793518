/*
 * Holds one archive profile as typed properties with defaults, and fills a new instance from the
 * attributes of a profile's root element. GetSettingsFromXml reads each attribute by name and
 * keeps the default when the attribute is absent. Folder attributes pass through
 * Utils.FolderPathFromVariables, while extensions, metadata variables and domains become lists.
 * The archiving code passes the resulting object around and changes its Counter and
 * MakeBackupExcel in memory during a run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Office.Interop.Outlook;

namespace PrepareFilesForProcessing
{
    // One profile (<root>/Config/<user>/<profile>.xml) as ConfigSettingsForm writes it: a property per attribute.
    public class ProcessingSettings
    {
        /// <summary>
        /// Empty unless the profile was loaded from a file. The archiving code uses it to rewrite
        /// the profile and as its cache key.
        /// </summary>
        public string ProfilePath { get; set; } = "";
        public string ReadOnlyConfig { get; set; } = "NO";
        public string Extensions { get; set; } = "PDF";
        /// <summary>
        /// Starts empty and is filled only by GetSettingsFromXml, so a fresh instance matches no
        /// extension despite the Extensions default.
        /// </summary>
        public List<string> ExtensionsList { get; set; } = new List<string>();
        public string RootArchiveFolder { get; set; } = "";
        public string DestinationPathFolder { get; set; } = "";
        public string AttachmentArchiveFilename { get; set; } = "%ATT FILENAME%";
        /// <summary>
        /// The value the next saved attachment gets as %COUNTER%; it advances once per saved
        /// attachment.
        /// </summary>
        public int Counter { get; set; } = 1;
        public bool MarkArchivedItems { get; set; } = false;
        public bool AutocloseStatus { get; set; } = false;
        public string SelectedCategory { get; set; } = "";
        public bool MoveToEmailFolder { get; set; } = false;
        public string OLArchiveEmailFolder { get; set; } = "";
        public bool DeleteArchivedEmails { get; set; } = false;
        public bool DeleteWithConfirmation { get; set; } = false;
        public bool ExportMetadata { get; set; } = false;
        public bool CreateSingleMetadata { get; set; } = false;
        public bool AddColumnHeader { get; set; } = true;
        /// <summary>
        /// "CSV" and "XML" are matched case-insensitively by the metadata writer; any other value
        /// writes an Excel workbook.
        /// </summary>
        public string MetadataType { get; set; } = "XLS";
        public string DestinationMetadataFolder { get; set; } = "";
        public string DestinationMetadataFilename { get; set; } = "metadata";
        public bool MakeBackupExcel { get; set; } = false;
        /// <summary>
        /// Tokens such as "%DATE%", whose order gives the column order of the metadata.
        /// </summary>
        public List<string> MetadataVariables { get; set; } = new List<string>();
        public bool CreateLog { get; set; } = true;
        public string DestinationLogFolder { get; set; } = "";
        public string DestinationLogFilename { get; set; } = "log.txt";
        public bool UseCommandline { get; set; } = false;
        public bool SequentialCall { get; set; } = false;
        public bool DoNotDeleteTemp { get; set; } = false;
        public string ProcessExe { get; set; } = "";
        /// <summary>
        /// Command-line template; the default hands the program the saved file's full path.
        /// </summary>
        public string CommandlineVariables { get; set; } = "%PATH%";
        public string CurrentUser { get; set; } = "";
        public string CurrentFromAddress { get; set; } = "";
        public List<string> AddressesDomains { get; set; } = new List<string>();

        /// <summary>
        /// Ignores the instance it is called on and returns a new one. Absent attributes keep the
        /// defaults above. A present Counter that is not an integer, or a flag that is not
        /// "True"/"False", throws, and the whole load fails with it.
        /// </summary>
        public ProcessingSettings GetSettingsFromXml(XmlElement configSettings)
        {
            ProcessingSettings settings = new ProcessingSettings();
            try
            {
                // For a document loaded from a file, BaseURI is that file's URI, and LocalPath
                // turns it back into a path. A document loaded from text has no BaseURI, so
                // ProfilePath stays "".
                if (!String.IsNullOrEmpty(configSettings.OwnerDocument.BaseURI))
                    settings.ProfilePath = new Uri(configSettings.OwnerDocument.BaseURI).LocalPath;
            }
            catch { }
            settings.ReadOnlyConfig = Text(configSettings, "ReadOnlyConfig", settings.ReadOnlyConfig);
            settings.Extensions = Text(configSettings, "Extensions", settings.Extensions);
            settings.ExtensionsList = GetExtensionsList(settings.Extensions);
            // An absent folder attribute gives "" before the variables are resolved.
            settings.RootArchiveFolder = Utils.FolderPathFromVariables(Text(configSettings, "RootArchiveFolder", ""));
            settings.DestinationPathFolder = Text(configSettings, "DestinationPathFolder", settings.DestinationPathFolder);
            settings.AttachmentArchiveFilename = Text(configSettings, "AttachmentArchiveFilename", settings.AttachmentArchiveFilename);
            settings.Counter = Int32.Parse(Text(configSettings, "Counter", settings.Counter.ToString()));
            settings.MarkArchivedItems = Flag(configSettings, "MarkArchivedItems", settings.MarkArchivedItems);
            settings.AutocloseStatus = Flag(configSettings, "AutocloseStatus", settings.AutocloseStatus);
            settings.SelectedCategory = Text(configSettings, "SelectedCategory", settings.SelectedCategory);
            settings.MoveToEmailFolder = Flag(configSettings, "MoveToEmailFolder", settings.MoveToEmailFolder);
            settings.OLArchiveEmailFolder = Text(configSettings, "OLArchiveEmailFolder", settings.OLArchiveEmailFolder);
            settings.DeleteArchivedEmails = Flag(configSettings, "DeleteArchivedEmails", settings.DeleteArchivedEmails);
            settings.DeleteWithConfirmation = Flag(configSettings, "DeleteWithConfirmation", settings.DeleteWithConfirmation);
            settings.ExportMetadata = Flag(configSettings, "ExportMetadata", settings.ExportMetadata);
            settings.CreateSingleMetadata = Flag(configSettings, "CreateSingleMetadata", settings.CreateSingleMetadata);
            settings.AddColumnHeader = Flag(configSettings, "AddColumnHeader", settings.AddColumnHeader);
            settings.MetadataType = Text(configSettings, "MetadataType", settings.MetadataType);
            settings.DestinationMetadataFolder = Utils.FolderPathFromVariables(Text(configSettings, "DestinationMetadataFolder", ""));
            settings.DestinationMetadataFilename = Text(configSettings, "DestinationMetadataFilename", settings.DestinationMetadataFilename);
            settings.MakeBackupExcel = Flag(configSettings, "MakeBackupExcel", settings.MakeBackupExcel);
            // An entry like "Date (%DATE%)" keeps only the part inside the parentheses, "%DATE%";
            // an entry without "(" is kept untrimmed.
            foreach (string item in Text(configSettings, "MetadataVariables", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                settings.MetadataVariables.Add(item.Contains("(") ? item.Substring(item.IndexOf("(") + 1).TrimEnd(')') : item);
            settings.CreateLog = Flag(configSettings, "CreateLog", settings.CreateLog);
            settings.DestinationLogFolder = Utils.FolderPathFromVariables(Text(configSettings, "DestinationLogFolder", ""));
            settings.DestinationLogFilename = Text(configSettings, "DestinationLogFilename", settings.DestinationLogFilename);
            settings.UseCommandline = Flag(configSettings, "UseCommandline", settings.UseCommandline);
            settings.SequentialCall = Flag(configSettings, "SequentialCall", settings.SequentialCall);
            settings.DoNotDeleteTemp = Flag(configSettings, "DoNotDeleteTemp", settings.DoNotDeleteTemp);
            settings.ProcessExe = Utils.FolderPathFromVariables(Text(configSettings, "ProcessExe", ""));
            settings.CommandlineVariables = Text(configSettings, "CommandlineVariables", settings.CommandlineVariables);
            settings.CurrentUser = Text(configSettings, "CurrentUser", settings.CurrentUser);
            settings.CurrentFromAddress = Text(configSettings, "CurrentFromAddress", settings.CurrentFromAddress);
            // Entries are split on ';' but not trimmed, so "a.com; b.com" keeps the blank before
            // "b.com".
            settings.AddressesDomains.AddRange(Text(configSettings, "AddressesDomains", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            return settings;
        }

        // Extensions as the profile lists them ("PDF; .docx,xls"): lower case, dots trimmed.
        public static List<string> GetExtensionsList(string extensions)
        {
            List<string> list = new List<string>();
            // "PDF; .docx,xls" gives pdf, docx and xls. Semicolons, commas, blanks and tabs all
            // separate, and repeats like "pdf,PDF" collapse to one entry.
            foreach (string item in (extensions ?? "").Split(new char[] { ';', ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string extension = item.Trim('.').ToLower();
                if (extension.Length > 0 && !list.Contains(extension))
                    list.Add(extension);
            }
            return list;
        }

        // The root folder of the store that holds the given folder.
        public Folder GetDefaultFolder(Folder folder)
        {
            if (folder == null) return null;
            // Null for a null folder, and also when the root is not a Folder.
            return folder.Store.GetRootFolder() as Folder;
        }

        /// <summary>
        /// A present but empty attribute gives "" rather than the default.
        /// </summary>
        private static string Text(XmlElement configSettings, string name, string defaultValue)
        {
            return configSettings.HasAttribute(name) ? configSettings.GetAttribute(name) : defaultValue;
        }

        private static bool Flag(XmlElement configSettings, string name, bool defaultValue)
        {
            // Boolean.Parse takes "True" or "False" in any case, with surrounding blanks allowed;
            // any other text throws.
            return configSettings.HasAttribute(name) ? Boolean.Parse(configSettings.GetAttribute(name)) : defaultValue;
        }
    }
}
