/*
 * Shared helpers for a Windows Forms program: message boxes captioned with the settable AppTitle,
 * replacement of characters Windows forbids in names, expansion of environment variables in
 * configured folders, a folder picker that fills a text box, and a semicolon-separated log writer.
 * FolderPathFromVariables turns a configured folder into a real path, and both the folder picker
 * and the log writer use it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PrepareFilesForProcessing
{
    public static class Utils
    {
        private static readonly char[] invalidFileNameChars = "\"<>|:*?\\/".ToCharArray();

        /// <summary>
        /// Caption of every message box shown here; it stays empty until the program assigns it.
        /// </summary>
        public static string AppTitle = "";

        public static void DisplayMessage(string message)
        {
            MessageBox.Show(message, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void DisplayError(string message)
        {
            DisplayError(message, null);
        }

        public static void DisplayError(string message, Exception ex)
        {
            string text = message;
            // A blank line separates the caller's text from the exception message; with an empty
            // message only ex.Message is shown.
            if (ex != null)
                text = (text.Length > 0 ? text + "\r\n\r\n" : "") + ex.Message;
            MessageBox.Show(text, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool AskYesNo(string question)
        {
            // The one-argument form makes No the default button, so pressing Enter answers No.
            return AskYesNo(question, MessageBoxDefaultButton.Button2);
        }

        public static bool AskYesNo(string question, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(question, AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes;
        }

        // Replaces the characters that Windows forbids in file names (and control characters);
        // a path keeps its separators and its drive colon.
        public static string ReplaceInvalidChars(string text, bool isPath, string with)
        {
            if (String.IsNullOrEmpty(text)) return "";
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // Example with "_" as replacement: with isPath, "C:\a?b" keeps the colon at index
                // 1 and the backslash and becomes "C:\a_b"; without isPath it becomes "C__a_b".
                bool keep = isPath && (c == '\\' || c == '/' || (c == ':' && i == 1));
                if (!keep && (c < 32 || Array.IndexOf(invalidFileNameChars, c) >= 0))
                    result.Append(with);
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        public static string FolderPathFromVariables(string folder)
        {
            if (String.IsNullOrWhiteSpace(folder)) return "";
            // %USERNAME% is filled from Environment.UserName before the general expansion;
            // variables that are not defined stay as written.
            string path = folder.Replace("%USERNAME%", Environment.UserName);
            return Environment.ExpandEnvironmentVariables(path).Trim();
        }

        public static void ProcessSelectedFolder(TextBox textBox)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                string current = FolderPathFromVariables(textBox.Text);
                // A folder that is empty or does not exist leaves the dialog at its own starting
                // place; Cancel keeps the box's text unchanged.
                if (current.Length > 0 && Directory.Exists(current))
                    folderDialog.SelectedPath = current;
                if (folderDialog.ShowDialog() == DialogResult.OK)
                    textBox.Text = folderDialog.SelectedPath;
            }
        }

        public static void WriteLog(int transactionID, bool success, string text, string folder, string filename, bool createLog)
        {
            if (!createLog) return;
            try
            {
                string logFolder = FolderPathFromVariables(folder);
                // Logging is skipped when there is no folder or no file name, and the empty catch
                // below keeps any logging failure from reaching the caller.
                if (logFolder.Length == 0 || String.IsNullOrEmpty(filename)) return;
                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);
                // A name without an extension gets ".txt": "run" becomes run.txt, while "run.log"
                // stays as it is.
                string logPath = Path.Combine(logFolder, filename + (Path.GetExtension(filename) != "" ? "" : ".txt"));
                // Each line holds local time, transaction ID, OK or ERROR, and the text, separated
                // by semicolons.
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ";" + transactionID + ";" + (success ? "OK" : "ERROR") + ";" + text;
                File.AppendAllText(logPath, line + Environment.NewLine);
            }
            catch { }
        }
    }
}
