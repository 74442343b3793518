using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace PrepareFilesForProcessing
{
    public static partial class PrepareFiles
    {
        private const string PR_INTERNET_MESSAGE_ID = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        public static int AttCopiedLocal = 0;
        public static _Application OutlookApp = null;

        public static bool IsRootFolder(Folder folder, Folder rootFolder)
        {
            if (folder == null || rootFolder == null) return false;
            return folder.FolderPath == rootFolder.FolderPath;
        }

        public static KeyValuePair<bool, string> SaveAttachmentsLocal(List<Attachment> attachments, Folder currentMailFolder, MAPIFolder deletedItemsFolder, ProcessingSettings settings)
        {
            throw new NotImplementedException();
        }

        // The value of every variable for one mail and attachment (README, "Variables"), not yet cleaned
        // for a file name; savedPath is the file the attachment was saved to ("" before it is saved).
        internal static Dictionary<string, string> GetVariables(MailItem mail, Attachment attachment, string savedPath, ProcessingSettings settings)
        {
            DateTime received = mail.ReceivedTime;
            List<string> to = (mail.To ?? "").Split(';').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            MAPIFolder folder = mail.Parent as MAPIFolder;
            string messageID = "";
            try { messageID = mail.PropertyAccessor.GetProperty(PR_INTERNET_MESSAGE_ID) as string ?? ""; }
            catch { }
            List<string> names = new List<string>();
            foreach (Attachment a in mail.Attachments)
                names.Add(a.FileName);

            Dictionary<string, string> values = new Dictionary<string, string>();
            values["%DATE%"] = received.ToString("yyyy-MM-dd");
            values["%TIME%"] = received.ToString("HH-mm-ss");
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
            values["%COUNTER%"] = settings.Counter.ToString();
            values["%ATT FILENAME%"] = attachment != null ? Path.GetFileNameWithoutExtension(attachment.FileName) : "";
            values["%PATH%"] = savedPath;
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
            string result = text ?? "";
            foreach (KeyValuePair<string, string> variable in values)
                result = result.Replace(variable.Key, forFileName ? Utils.ReplaceInvalidChars(variable.Value, false, "_") : variable.Value);
            return result;
        }
    }
}
