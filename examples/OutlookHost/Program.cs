// The example host: does Outlook's and Office's part for the ATEX add-in on the stand-ins of stubs/.
//   OutlookHost.exe <mailbox.xml> <settings folder>   then one command a line on standard input (README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public static class Program
    {
        /// <summary>
        /// Reads the mailbox path and settings folder from the two arguments, then hands each
        /// standard-input line to the host until input ends or a line is "quit". Returns 2 when an
        /// argument is missing, else 0. STAThread gives the thread the single-threaded apartment
        /// that Office interop objects expect.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: OutlookHost.exe <mailbox.xml> <settings folder>");
                return 2;
            }
            Host host = new Host(args[0], args[1]);
            string line;
            // The "quit" test trims the line but compares case-sensitively, so "QUIT" goes to Run
            // and is reported as an unknown command.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                host.Run(line);
            // Reached both at end of input and on "quit", so the add-in is disconnected before the
            // process returns either way.
            host.Quit();
            return 0;
        }
    }

    // Loads the mailbox, starts the add-in as Outlook does, and runs the host's commands.
    public class Host
    {
        private readonly Outlook.Application app;
        private readonly ExportAttachments.AddinModule module;

        /// <summary>
        /// The settings info file is written before the module exists, and Connect comes before
        /// StartupComplete, so whatever the module reads while starting is already in place. The
        /// startup line lists the profile captions the combo box holds after startup.
        /// </summary>
        public Host(string mailboxPath, string settingsFolder)
        {
            WriteSettingsFolderInfo(Path.GetFullPath(settingsFolder));
            app = Outlook.Application.Load(mailboxPath);
            module = new ExportAttachments.AddinModule();
            module.Connect(app);
            module.StartupComplete();
            Console.WriteLine("started; profiles: " + string.Join(", ", module.adxRibbonComboBoxExportSettings.Items.Select(i => i.Caption)));
        }

        public Outlook.Application App { get { return app; } }
        public ExportAttachments.AddinModule Module { get { return module; } }

        public void Run(string line)
        {
            // Splits at the first blank only: "select 1, 3" gives command "select" and argument
            // "1, 3", and a bare command gets "" as its argument.
            string[] parts = line.Trim().Split(new[] { ' ' }, 2);
            try
            {
                // Any exception from a command, such as a bad index or an unknown control name,
                // prints one "error:" line and leaves the host ready for the next line.
                Run(parts[0], parts.Length > 1 ? parts[1].Trim() : "");
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
        }

        public void Quit()
        {
            module.Disconnect();
            Console.WriteLine("finalized");
        }

        // As the installer does: SettingsFolderInfo.xml names the root settings folder.
        private static void WriteSettingsFolderInfo(string settingsFolder)
        {
            // The file goes to the common application data folder under ExportAttachments. It is
            // overwritten on each start with the full path of the given folder.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ExportAttachments";
            Directory.CreateDirectory(folder);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("InfoRootSettingsFolder");
            root.SetAttribute("RootFolderPath", settingsFolder);
            doc.AppendChild(root);
            doc.Save(Path.Combine(folder, "SettingsFolderInfo.xml"));
        }

        private void Run(string command, string arg)
        {
            // Read once per command; every branch that needs the main window uses this explorer.
            Outlook.Explorer explorer = app.ActiveExplorer();
            switch (command)
            {
                case "folder":
                    // Walks down from the store's root folder one segment at a time, with "/" and
                    // "\" both separating. First throws when a segment has no child of that name,
                    // and Run reports that as an error.
                    Outlook.MAPIFolder folder = app.Session.DefaultStore.GetRootFolder();
                    foreach (string name in arg.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                        folder = folder.Folders.Cast<Outlook.Folder>().First(f => f.Name == name);
                    explorer.CurrentFolder = folder;
                    // Clearing the selection keeps mails of the previous folder from staying
                    // selected after the switch.
                    explorer.Selection = new Outlook.Selection(new object[0]);
                    Console.WriteLine("folder " + folder.FolderPath);
                    break;
                case "select":
                    // Indices are 1-based into the mails of the current folder: "select 2,3" picks
                    // the second and third mail.
                    explorer.Selection = new Outlook.Selection(Indices(arg).Select(i => Mails()[i]));
                    Console.WriteLine("selected " + explorer.Selection.Count);
                    break;
                case "open":
                    // Only the first index is used: "open 4 5" opens the fourth mail.
                    app.OpenInspector(Mails()[Indices(arg).First()]);
                    Console.WriteLine("opened " + ((Outlook.MailItem)app.ActiveInspector().CurrentItem).Subject);
                    break;
                case "close":
                    app.CloseInspector();
                    Console.WriteLine("closed");
                    break;
                case "attachments":
                    Outlook.Inspector inspector = app.ActiveInspector();
                    // An open inspector takes precedence and its mail is used. Otherwise the first
                    // selected mail is used, which throws when nothing is selected.
                    Outlook.MailItem mail = inspector != null ? (Outlook.MailItem)inspector.CurrentItem : explorer.Selection.Cast<Outlook.MailItem>().First();
                    // The attachments collection counts from 1, so the 0-based index is shifted
                    // back: "attachments 1" gives i = 0 and Attachments[1].
                    Outlook.AttachmentSelection selection = new Outlook.AttachmentSelection(Indices(arg).Select(i => mail.Attachments[i + 1]));
                    if (inspector != null) inspector.AttachmentSelection = selection; else explorer.AttachmentSelection = selection;
                    Console.WriteLine("attachments selected " + selection.Count);
                    break;
                case "click":
                    ADXRibbonButton button = (ADXRibbonButton)Field(arg);
                    object context = Context(button);
                    // Visible is checked before Enabled, both with the context Office would pass.
                    // A hidden or disabled button is reported instead of clicked.
                    if (!button.AskProperty(ADXRibbonControlPropertyType.Visible, context)) { Console.WriteLine(arg + " is not shown"); break; }
                    if (!button.AskProperty(ADXRibbonControlPropertyType.Enabled, context)) { Console.WriteLine(arg + " is disabled"); break; }
                    button.Click();
                    Console.WriteLine("clicked " + arg);
                    break;
                case "state":
                    ADXRibbonComponent control = (ADXRibbonComponent)Field(arg);
                    object stateContext = Context(control);
                    Console.WriteLine(arg + " Visible=" + control.AskProperty(ADXRibbonControlPropertyType.Visible, stateContext)
                        + " Enabled=" + control.AskProperty(ADXRibbonControlPropertyType.Enabled, stateContext));
                    break;
                case "pick":
                    module.adxRibbonComboBoxExportSettings.ChangeText(arg);
                    Console.WriteLine("profile " + module.adxRibbonComboBoxExportSettings.Text);
                    break;
                case "key":
                    // Presses the first keyboard shortcut found among the module's fields; the
                    // argument is ignored.
                    ADXKeyboardShortcut shortcut = (ADXKeyboardShortcut)Fields().First(f => f is ADXKeyboardShortcut);
                    shortcut.Press();
                    Console.WriteLine("pressed " + shortcut.ShortcutText);
                    break;
                case "offline":
                    // Any argument other than "on" switches offline mode off.
                    app.Session.Offline = arg == "on";
                    Console.WriteLine("offline " + app.Session.Offline);
                    break;
                case "list":
                    List((Outlook.Folder)app.Session.DefaultStore.GetRootFolder(), explorer);
                    break;
                default:
                    Console.WriteLine("unknown command: " + command);
                    break;
            }
        }

        /// <summary>
        /// Re-read on every call, so it follows the current folder; the "select" lambda calls it
        /// once per index.
        /// </summary>
        private List<Outlook.MailItem> Mails()
        {
            return app.ActiveExplorer().CurrentFolder.Items.OfType<Outlook.MailItem>().ToList();
        }

        /// <summary>
        /// "1, 3" gives [0, 2]. ToList parses at once, so a non-number throws a FormatException
        /// right here.
        /// </summary>
        private static IEnumerable<int> Indices(string arg)
        {
            return arg.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(i => int.Parse(i) - 1).ToList();
        }

        private IEnumerable<object> Fields()
        {
            // Every instance field of the module, public or private, with null fields dropped;
            // "key" and Context search this sequence by type.
            return typeof(ExportAttachments.AddinModule).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(f => f.GetValue(module)).Where(v => v != null);
        }

        private object Field(string name)
        {
            // Looks the control up by its exact field name, which is how the "click" and "state"
            // commands give it.
            FieldInfo field = typeof(ExportAttachments.AddinModule).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field == null) throw new ArgumentException("no control " + name);
            return field.GetValue(module);
        }

        // Office hands the attachments context menu the selected attachments, other controls the active window.
        private object Context(ADXRibbonComponent control)
        {
            Outlook.Inspector inspector = app.ActiveInspector();
            // A control belongs to the attachments menu when some context menu of the module lists
            // a menu name ending in ContextMenuAttachments and holds that control. Such a control
            // gets the attachment selection of the inspector or explorer.
            bool inAttachmentsMenu = Fields().OfType<ADXRibbonContextMenu>()
                .Any(m => m.ContextMenuNames.Cast<string>().Any(n => n.EndsWith("ContextMenuAttachments")) && m.Controls.Contains(control));
            if (inAttachmentsMenu)
                return inspector != null ? inspector.AttachmentSelection : app.ActiveExplorer().AttachmentSelection;
            return inspector != null ? (object)inspector : app.ActiveExplorer();
        }

        /// <summary>
        /// Prints folders depth-first, numbering the mails from 1 again in each folder. For the
        /// current folder these numbers match what "select" and "open" take, since both count
        /// Items.OfType&lt;MailItem&gt;.
        /// </summary>
        private static void List(Outlook.Folder folder, Outlook.Explorer explorer)
        {
            Console.WriteLine(folder.FolderPath + (folder == explorer.CurrentFolder ? "  (current)" : ""));
            int i = 0;
            foreach (Outlook.MailItem mail in folder.Items.OfType<Outlook.MailItem>())
            {
                Console.WriteLine("  " + (++i) + ". " + mail.Subject + " <" + mail.SenderEmailAddress + "> [" + mail.Categories + "] "
                    + string.Join(", ", mail.Attachments.Cast<Outlook.Attachment>().Select(a => a.FileName)));
            }
            foreach (Outlook.Folder child in folder.Folders)
                List(child, explorer);
        }
    }
}
