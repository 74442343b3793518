/*
 * Base fixture for the host tests. Each test gets a fresh temporary folder holding a copy of the
 * sample data, and the add-in's registry key is cleared. The host is started only when Start is
 * called, after the template's attributes have been edited. Helpers read and write profile XML
 * attributes, list archived files and log lines, and read AddinModule fields by reflection. The
 * whole assembly runs in STA, which Windows Forms dialogs require.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NUnit.Framework;
using OutlookHost;

[assembly: Apartment(ApartmentState.STA)]

namespace ExportAttachments.Tests
{
    // Starts the add-in through the example host on a copy of the sample mailbox and settings,
    // in a folder of its own; the profile template can be changed before the start.
    public abstract class HostTest
    {
        /// <summary>
        /// Expected window and log texts are read from the add-in's own resources, so they follow
        /// any resource change.
        /// </summary>
        private static readonly ResourceManager strings = new ResourceManager("ExportAttachments.Properties.Resources", typeof(AddinModule).Assembly);

        protected string Root;
        protected Host Host;

        protected string SettingsFolder { get { return Path.Combine(Root, "settings"); } }
        protected string Archive { get { return Path.Combine(Root, "archive"); } }
        protected string LogFile { get { return Path.Combine(Root, "log", "log.txt"); } }
        /// <summary>
        /// Per-user profile folder, named after the user name with its invalid characters replaced
        /// by "_" through the add-in's helper.
        /// </summary>
        protected string UserConfig { get { return Path.Combine(SettingsFolder, "Config", PrepareFilesForProcessing.Utils.ReplaceInvalidChars(Environment.UserName, false, "_")); } }

        protected static string Text(string name) { return strings.GetString(name); }

        [SetUp]
        public void CreateRoot()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test gets a unique
            // folder.
            Root = Path.Combine(Path.GetTempPath(), "atex-" + Guid.NewGuid().ToString("N"));
            string sample = Path.Combine(TestContext.CurrentContext.TestDirectory, "sample");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // The path relative to the sample folder, with the prefix and one separator cut
                // off.
                string target = Path.Combine(Root, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // false means a missing key raises no error. This removes add-in state saved by
            // earlier runs.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GalviVel\ExportAttachments", false);
        }

        [TearDown]
        public void Stop()
        {
            // Host stays null when a test never reached Start.
            if (Host != null) Host.Quit();
            Host = null;
            // Deletion errors are ignored so that cleanup never makes a test fail.
            try { Directory.Delete(Root, true); } catch { }
        }

        // Starts the host; the template's attributes are set from name/value pairs first.
        protected void Start(params string[] templateSettings)
        {
            // The base paths come first and the test's pairs after them. A later SetAttribute
            // overwrites an earlier one, so a test can replace RootArchiveFolder.
            EditProfile(Path.Combine(SettingsFolder, "Config", "Standard.xml"), new[] {
                "RootArchiveFolder", Archive, "DestinationLogFolder", Path.GetDirectoryName(LogFile),
                "DestinationMetadataFolder", Path.Combine(Root, "metadata") }.Concat(templateSettings).ToArray());
            Host = new Host(Path.Combine(Root, "mailbox.xml"), SettingsFolder);
        }

        protected string Profile(string name)
        {
            return Path.Combine(UserConfig, name + ".xml");
        }

        protected static void EditProfile(string path, params string[] settings)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // i + 1 < Length ignores a trailing name without a value.
            for (int i = 0; i + 1 < settings.Length; i += 2)
                doc.DocumentElement.SetAttribute(settings[i], settings[i + 1]);
            doc.Save(path);
        }

        protected static string Setting(string path, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // XmlElement.GetAttribute returns an empty string for a missing attribute.
            return doc.DocumentElement.GetAttribute(name);
        }

        protected object Field(string name)
        {
            // GetField returns null for an unknown name, so GetValue then throws.
            return typeof(AddinModule).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Host.Module);
        }

        protected string[] ArchivedFiles()
        {
            if (!Directory.Exists(Archive)) return new string[0];
            // Relative paths with forward slashes, sorted, so tests can compare them with fixed
            // lists.
            return Directory.GetFiles(Archive, "*", SearchOption.AllDirectories).Select(f => f.Substring(Archive.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray();
        }

        protected string[] LogLines()
        {
            return File.Exists(LogFile) ? File.ReadAllLines(LogFile) : new string[0];
        }

        // Runs host commands while answering the modal windows they open, in order; returns what each window said.
        protected List<string> Answering(Action<Form>[] answers, params string[] commands)
        {
            // The answerer's timer runs before the first command, so modal windows opened by any
            // command are handled; it is disposed afterwards.
            using (DialogAnswerer answerer = new DialogAnswerer(answers))
            {
                foreach (string command in commands)
                    Host.Run(command);
                // Seen is returned from inside the using block and stays readable after the timer
                // is disposed.
                return answerer.Seen;
            }
        }

        protected List<string> Run(params string[] commands)
        {
            return Answering(new Action<Form>[0], commands);
        }

        protected static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }
    }

    // A Windows Forms timer ticks inside the modal loop of MessageBox.Show and ShowDialog: each new window
    // is recorded (a message box by its text, other windows by their title) and answered from the window's
    // message loop, so that an answer may open windows in turn. Unexpected windows are closed with OK.
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly Queue<Action<Form>> answers;
        /// <summary>
        /// Each form is recorded and answered once, even though it stays open across several ticks.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public DialogAnswerer(IEnumerable<Action<Form>> answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            // Polls the open forms every 100 ms.
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            // A copy is taken because answers can open or close forms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips hidden forms; HashSet.Add returns false for a form already handled.
                if (!form.Visible || !handled.Add(form)) continue;
                // Message boxes are recorded by their text, and other windows by their title.
                Seen.Add(MessageText(form) ?? form.Text);
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : Press;
                // BeginInvoke runs the answer after this tick returns. The timer keeps ticking
                // while any window the answer opens is shown.
                form.BeginInvoke(answer, form);
            }
        }

        private static void Press(Form form)
        {
            form.DialogResult = DialogResult.OK;
        }

        public static string MessageText(Form form)
        {
            // Forms without this non-public field give null, so the caller falls back to the
            // window's title.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? null : (string)text.GetValue(form);
        }

        public void Dispose()
        {
            // Stops the polling so later windows are no longer answered.
            timer.Stop();
            timer.Dispose();
        }
    }
}
