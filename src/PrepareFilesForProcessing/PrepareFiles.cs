/*
 * Archives the attachments of selected mails. Attachments are grouped by mail and a profile is
 * picked for each mail. Every attachment whose extension the profile lists is saved under a folder
 * and name built from variables, then either logged and written to metadata or handed to the
 * profile's program. GetVariables supplies the token values that ReplaceVariables puts into names
 * and command lines. Started programs are tracked as ProgramRun objects and awaited, with their
 * temp folders removed, before any mail's after-archive actions run. Advanced profile counters are
 * written back to their files last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace PrepareFilesForProcessing
{
    public static partial class PrepareFiles
    {
        /// <summary>
        /// Read through the property accessor for %MESSAGE ID%.
        /// </summary>
        private const string PR_INTERNET_MESSAGE_ID = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        /// <summary>
        /// Counts attachments copied to the archive plus programs started. It is static and never
        /// reset here, so it accumulates across calls.
        /// </summary>
        public static int AttCopiedLocal = 0;
        public static _Application OutlookApp = null;

        /// <summary>
        /// Compares by FolderPath text rather than object identity, so two wrappers of one folder
        /// match; null on either side gives false.
        /// </summary>
        public static bool IsRootFolder(Folder folder, Folder rootFolder)
        {
            if (folder == null || rootFolder == null) return false;
            return folder.FolderPath == rootFolder.FolderPath;
        }

        // Saves the attachments (those of the profile's extensions, no inline pictures) into the archive, or with
        // UseCommandline into temporary folders handed to ProcessExe; then the after-archive actions of each mail.
        // (false, <profile>) when the profile file was rewritten (counter), so that the add-in reloads it.
        public static KeyValuePair<bool, string> SaveAttachmentsLocal(List<Attachment> attachments, Folder currentMailFolder, MAPIFolder deletedItemsFolder, ProcessingSettings settings)
        {
            // A new id for each call: the seconds elapsed since a fixed start date, or the
            // previous id plus one when two calls fall in the same second, so ids keep rising
            // within a process.
            transactionID = Math.Max(transactionID + 1, (int)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds);
            bool autoSelect = false;
            // The auto-select switch is a current-user registry value; a missing key, a missing
            // value or unparsable text leaves it off.
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\GalviVel\ExportAttachments"))
                {
                    if (key != null) autoSelect = Boolean.Parse(key.GetValue("AutoSelect", "False").ToString());
                }
            }
            catch { }

            List<MailItem> mails = new List<MailItem>();
            Dictionary<MailItem, List<Attachment>> mailAttachments = new Dictionary<MailItem, List<Attachment>>();
            // Groups attachments by parent mail, keeping the order in which mails first appear; an
            // attachment whose parent is not a mail item is skipped.
            foreach (Attachment attachment in attachments)
            {
                MailItem mail = attachment.Parent as MailItem;
                if (mail == null) continue;
                if (!mailAttachments.ContainsKey(mail))
                {
                    mails.Add(mail);
                    mailAttachments[mail] = new List<Attachment>();
                }
                mailAttachments[mail].Add(attachment);
            }

            // Profile cache keyed by path, case-insensitive. It is seeded with the given profile,
            // so an auto-selected profile with the same path reuses this object and its counter.
            Dictionary<string, ProcessingSettings> profiles = new Dictionary<string, ProcessingSettings>(StringComparer.OrdinalIgnoreCase);
            profiles[settings.ProfilePath] = settings;
            List<ProcessingSettings> counterAdvanced = new List<ProcessingSettings>();
            List<KeyValuePair<MailItem, ProcessingSettings>> archivedMails = new List<KeyValuePair<MailItem, ProcessingSettings>>();
            List<ProgramRun> runs = new List<ProgramRun>();
            foreach (MailItem mail in mails)
            {
                ProcessingSettings mailSettings = autoSelect ? GetSettingsForMail(mail, currentMailFolder, settings, profiles) : settings;
                int saved = 0;
                bool failed = false;
                foreach (Attachment attachment in mailAttachments[mail])
                {
                    // Only listed extensions pass, and no inline pictures: "Scan.PDF" gives "pdf".
                    // A file without an extension gives "", which GetExtensionsList never puts in
                    // the list.
                    if (!mailSettings.ExtensionsList.Contains(Path.GetExtension(attachment.FileName).Trim('.').ToLower()) || MAPI.IsEmbbededAtt(attachment)) continue;
                    string savedPath = SaveAttachment(mail, attachment, mailSettings);
                    if (savedPath == null)
                    {
                        failed = true;
                        continue;
                    }
                    Dictionary<string, string> values = GetVariables(mail, attachment, savedPath, mailSettings);
                    // The counter advances only after both variable lookups, so %COUNTER% shows
                    // the value before the step. With Counter 1, two attachments get 1 and 2, and
                    // the profile is saved with 3.
                    mailSettings.Counter++;
                    if (!counterAdvanced.Contains(mailSettings)) counterAdvanced.Add(mailSettings);
                    if (mailSettings.UseCommandline)
                    {
                        ProgramRun run = StartProgram(mail, savedPath, values, mailSettings);
                        if (run == null)
                        {
                            failed = true;
                            continue;
                        }
                        runs.Add(run);
                        // With SequentialCall each program is awaited, and its temp folder
                        // removed, before the next attachment is saved. Otherwise the programs run
                        // side by side until the loop below.
                        if (mailSettings.SequentialCall) WaitForProgram(run);
                    }
                    else
                    {
                        AttCopiedLocal++;
                        Utils.WriteLog(transactionID, true, "\"" + mail.Subject + "\";" + attachment.FileName + ";" + savedPath, mailSettings.DestinationLogFolder, mailSettings.DestinationLogFilename, mailSettings.CreateLog);
                        // a rewritten profile (backup flag cleared) is reloaded as for the counter, which has advanced too
                        if (mailSettings.ExportMetadata) WriteMetadata(mailSettings, values);
                    }
                    saved++;
                }
                // A mail gets its after-archive actions only when at least one attachment was
                // saved and none failed. A mail whose attachments were all filtered out is left
                // alone.
                if (saved > 0 && !failed) archivedMails.Add(new KeyValuePair<MailItem, ProcessingSettings>(mail, mailSettings));
            }
            // Runs still going are awaited here, so ApplySettingsAfterArchive starts only after
            // every program has exited and its temp folder has been handled.
            foreach (ProgramRun run in runs)
            {
                if (!run.Finished) WaitForProgram(run);
            }
            foreach (KeyValuePair<MailItem, ProcessingSettings> archived in archivedMails)
                ExportAttachments.ConfigSettingsForm.ApplySettingsAfterArchive(archived.Value, archived.Key, deletedItemsFolder, currentMailFolder, transactionID);

            // Each advanced profile gets its new counter written into its file. If that write
            // fails, the error is ignored and the file keeps its old counter.
            foreach (ProcessingSettings profile in counterAdvanced)
            {
                try
                {
                    XmlDocument doc = LoadProfile(profile.ProfilePath);
                    doc.DocumentElement.SetAttribute("Counter", profile.Counter.ToString());
                    doc.Save(profile.ProfilePath);
                }
                catch { }
            }
            // Only the given profile is reported: (false, its file name without extension) when
            // its counter moved, else (true, ""). Auto-selected profiles that advanced are saved
            // above but not named here.
            if (counterAdvanced.Contains(settings))
                return new KeyValuePair<bool, string>(false, Path.GetFileNameWithoutExtension(settings.ProfilePath));
            return new KeyValuePair<bool, string>(true, "");
        }

        /// <summary>
        /// Shared by all log lines of one SaveAttachmentsLocal call, including those of
        /// WriteMetadata and of ApplySettingsAfterArchive, which receives it.
        /// </summary>
        private static int transactionID = 0;

        /// <summary>
        /// One started program per saved attachment; Finished marks that waiting and temp cleanup
        /// have been done.
        /// </summary>
        private class ProgramRun
        {
            public MailItem Mail;
            public ProcessingSettings Settings;
            public Process Process;
            public string CommandLine;
            public string TempFolder;
            public bool Finished;
        }

        // With auto-select the profile GetProfileForMessage names (each file read once per call), else the given one.
        private static ProcessingSettings GetSettingsForMail(MailItem mail, Folder currentMailFolder, ProcessingSettings settings, Dictionary<string, ProcessingSettings> profiles)
        {
            try
            {
                // An empty profile name falls back to the given profile. So does any failure, such
                // as a missing or unreadable profile file.
                string profile = GetProfileForMessage(mail, currentMailFolder, settings);
                if (String.IsNullOrEmpty(profile)) return settings;
                string profilePath = Path.Combine(GetUserConfigFolder(), profile + ".xml");
                if (!profiles.ContainsKey(profilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading the profile fetches no external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.Load(profilePath);
                    profiles[profilePath] = new ProcessingSettings().GetSettingsFromXml(doc.DocumentElement);
                }
                return profiles[profilePath];
            }
            catch
            {
                return settings;
            }
        }

        // RootArchiveFolder/DestinationPathFolder/AttachmentArchiveFilename + extension (or a temporary folder of its
        // own with UseCommandline), never over an existing file; the saved path, null (logged) when it failed.
        private static string SaveAttachment(MailItem mail, Attachment attachment, ProcessingSettings settings)
        {
            try
            {
                Dictionary<string, string> values = GetVariables(mail, attachment, "", settings);
                // With UseCommandline each attachment gets its own new folder under the temp path,
                // named from a GUID. Otherwise the folder is the archive root plus the destination
                // folder, with variables filled in and cleaned for file names.
                string folder = settings.UseCommandline
                    ? Path.Combine(Path.GetTempPath(), "ATEX_" + Guid.NewGuid().ToString("N"))
                    : Path.Combine(Utils.FolderPathFromVariables(settings.RootArchiveFolder), Utils.FolderPathFromVariables(ReplaceVariables(settings.DestinationPathFolder, values, true)));
                string fileName = ReplaceVariables(settings.AttachmentArchiveFilename, values, true);
                string extension = Path.GetExtension(attachment.FileName);
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, fileName + extension);
                // Never overwrites: if "report.pdf" exists, the next tries are "report_1.pdf",
                // "report_2.pdf" and so on.
                for (int i = 1; File.Exists(path); i++)
                    path = Path.Combine(folder, fileName + "_" + i.ToString() + extension);
                attachment.SaveAsFile(path);
                return path;
            }
            catch (System.Exception ex)
            {
                // Any failure while naming, creating or saving is logged as a failed line with the
                // mail subject. The null it returns marks the mail as failed.
                Utils.WriteLog(transactionID, false, "\"" + mail.Subject + "\";" + attachment.FileName + ";" + ex.Message, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
                return null;
            }
        }

        // Starts ProcessExe with CommandlineVariables resolved for the saved file; null (logged) when it could not start.
        private static ProgramRun StartProgram(MailItem mail, string savedPath, Dictionary<string, string> values, ProcessingSettings settings)
        {
            ProgramRun run = new ProgramRun();
            run.Mail = mail;
            run.Settings = settings;
            run.TempFolder = Path.GetDirectoryName(savedPath);
            string exe = Utils.FolderPathFromVariables(settings.ProcessExe);
            string arguments = ReplaceVariables(settings.CommandlineVariables, values, false);
            // Kept only for the log lines. The arguments are not cleaned for file names, so %PATH%
            // arrives as the full saved path.
            run.CommandLine = exe + " " + arguments;
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(exe, arguments);
                // Without the shell, exe must name a program to run, not a document to open.
                startInfo.UseShellExecute = false;
                run.Process = Process.Start(startInfo);
                // Counted together with copied attachments once the program has started.
                AttCopiedLocal++;
                return run;
            }
            catch (System.Exception ex)
            {
                Utils.WriteLog(transactionID, false, "\"" + mail.Subject + "\";" + run.CommandLine + ";" + ex.Message, settings.DestinationLogFolder, settings.DestinationLogFilename, settings.CreateLog);
                // A program that failed to start counts as finished, and its temp copy is deleted
                // at once unless DoNotDeleteTemp is set.
                run.Finished = true;
                DeleteTemp(run);
                return null;
            }
        }

        private static void WaitForProgram(ProgramRun run)
        {
            try
            {
                // Blocks until the program exits, then logs the exit code as a success line. Any
                // error here is swallowed, and the run is still marked finished and its temp
                // folder removed.
                run.Process.WaitForExit();
                Utils.WriteLog(transactionID, true, "\"" + run.Mail.Subject + "\";" + run.CommandLine + ";" + run.Process.ExitCode.ToString(), run.Settings.DestinationLogFolder, run.Settings.DestinationLogFilename, run.Settings.CreateLog);
                run.Process.Dispose();
            }
            catch { }
            run.Finished = true;
            DeleteTemp(run);
        }

        private static void DeleteTemp(ProgramRun run)
        {
            if (run.Settings.DoNotDeleteTemp) return;
            // Removes the whole temp folder recursively; a failure to delete is ignored.
            try { Directory.Delete(run.TempFolder, true); }
            catch { }
        }

        // The value of every variable for one mail and attachment (README, "Variables"), not yet cleaned
        // for a file name; savedPath is the file the attachment was saved to ("" before it is saved).
        internal static Dictionary<string, string> GetVariables(MailItem mail, Attachment attachment, string savedPath, ProcessingSettings settings)
        {
            DateTime received = mail.ReceivedTime;
            // "a; b;" gives ["a", "b"]; a null To gives an empty list, so %TO FIRST% is then "".
            List<string> to = (mail.To ?? "").Split(';').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            MAPIFolder folder = mail.Parent as MAPIFolder;
            string messageID = "";
            // Any failure to read the property leaves the message id "".
            try { messageID = mail.PropertyAccessor.GetProperty(PR_INTERNET_MESSAGE_ID) as string ?? ""; }
            catch { }
            List<string> names = new List<string>();
            foreach (Attachment a in mail.Attachments)
                names.Add(a.FileName);

            Dictionary<string, string> values = new Dictionary<string, string>();
            values["%DATE%"] = received.ToString("yyyy-MM-dd");
            values["%TIME%"] = received.ToString("HH-mm-ss");
            // %DAY% and %MONTH% have no leading zero, while %DD% and %MM% do: day 5 of month 3
            // gives 5, 05, 3 and 03.
            values["%DAY%"] = received.Day.ToString();
            values["%DD%"] = received.ToString("dd");
            values["%MONTH%"] = received.Month.ToString();
            values["%MM%"] = received.ToString("MM");
            values["%YEAR%"] = received.ToString("yyyy");
            values["%YY%"] = received.ToString("yy");
            values["%SUBJECT%"] = mail.Subject ?? "";
            values["%FROM%"] = GetFromAddress(mail, folder as Folder, settings);
            values["%TO ALL%"] = String.Join("; ", to);
            values["%TO FIRST%"] = to.Count > 0 ? to[0] : "";
            values["%OL NAME%"] = folder != null ? folder.Name : "";
            values["%OL PATH%"] = folder != null ? folder.FolderPath : "";
            values["%OL USER%"] = settings.CurrentUser;
            values["%THREAD ID%"] = mail.ConversationID ?? "";
            values["%MESSAGE ID%"] = messageID;
            // Taken before SaveAttachmentsLocal advances the counter for this attachment.
            values["%COUNTER%"] = settings.Counter.ToString();
            values["%ATT FILENAME%"] = attachment != null ? Path.GetFileNameWithoutExtension(attachment.FileName) : "";
            values["%PATH%"] = savedPath;
            // Empty while savedPath is "", as in the call made inside SaveAttachment.
            values["%FILENAME%"] = Path.GetFileName(savedPath);
            values["%ATT COUNT%"] = mail.Attachments.Count.ToString();
            values["%ATT NAMES%"] = String.Join("; ", names);
            values["%USERNAME%"] = Environment.UserName;
            return values;
        }

        // Puts the values into a text; for a file or folder name each value is cleaned of the characters
        // that Windows forbids in a file name.
        internal static string ReplaceVariables(string text, Dictionary<string, string> values, bool forFileName)
        {
            // Each token is replaced plainly and case-sensitively; tokens the text does not hold
            // change nothing, and a null text gives "".
            string result = text ?? "";
            foreach (KeyValuePair<string, string> variable in values)
                result = result.Replace(variable.Key, forFileName ? Utils.ReplaceInvalidChars(variable.Value, false, "_") : variable.Value);
            return result;
        }
    }
}
