// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook): Outlook is the host program
// and can't run here. An in-memory mailbox loaded from an XML file (format in README.md), with only the
// members that ExportAttachments calls, plus plain entry points for a host (examples/OutlookHost, the
// tests): the explorer's folder and selection, a read window, the offline switch. Not Outlook's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Only three of Outlook's default folder kinds exist here, with Outlook's numbers, so a
    /// Default attribute naming any other kind makes Enum.Parse in LoadFolder throw.
    /// </summary>
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderSentMail = 5, olFolderInbox = 6 }

    public class _Application
    {
        private readonly NameSpace session;
        private readonly Explorer explorer = new Explorer();
        private Inspector inspector;

        protected _Application(NameSpace session)
        {
            this.session = session;
            explorer.CurrentFolder = session.DefaultStore.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
        }

        public NameSpace Session { get { return session; } }
        /// <summary>
        /// The type argument is ignored in this stub; Outlook supports only "MAPI" as a namespace
        /// type.
        /// </summary>
        public NameSpace GetNamespace(string type) { return session; }
        public Explorer ActiveExplorer() { return explorer; }
        public Inspector ActiveInspector() { return inspector; }

        // Host entry points: open a read window on a mail, close it.
        public Inspector OpenInspector(MailItem mail)
        {
            inspector = new Inspector(mail);
            return inspector;
        }

        public void CloseInspector() { inspector = null; }
    }

    public class Application : _Application
    {
        private Application(NameSpace session) : base(session) { }

        // Loads a mailbox file: <Mailbox Store User Offline> with <Category>, nested <Folder> and <Mail> elements.
        public static Application Load(string mailboxPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(mailboxPath);
            XmlElement root = doc.DocumentElement;
            string baseFolder = Path.GetDirectoryName(Path.GetFullPath(mailboxPath));
            Store store = new Store(root.GetAttribute("Store"));
            NameSpace ns = new NameSpace(store, root.GetAttribute("User"));
            ns.Offline = root.GetAttribute("Offline") == "true";
            foreach (XmlElement category in root.SelectNodes("Category"))
                ns.Categories.Add(new Category(category.GetAttribute("Name")));
            LoadFolder(root, store.GetRootFolder() as Folder, baseFolder);
            return new Application(ns);
        }

        private static void LoadFolder(XmlElement element, Folder folder, string baseFolder)
        {
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "Folder")
                {
                    Folder sub = folder.Folders.Add(child.GetAttribute("Name"));
                    if (child.HasAttribute("Default"))
                        folder.Store.SetDefaultFolder((OlDefaultFolders)Enum.Parse(typeof(OlDefaultFolders), "olFolder" + child.GetAttribute("Default")), sub);
                    LoadFolder(child, sub, baseFolder);
                }
                else if (child.Name == "Mail")
                {
                    MailItem mail = new MailItem();
                    mail.Subject = child.GetAttribute("Subject");
                    mail.SenderEmailAddress = child.GetAttribute("From");
                    mail.To = child.GetAttribute("To");
                    // as in Outlook, a mail that was never categorized has none (null)
                    mail.Categories = child.GetAttribute("Categories").Length > 0 ? child.GetAttribute("Categories") : null;
                    mail.ConversationID = child.GetAttribute("ConversationId");
                    if (child.HasAttribute("Received"))
                        mail.ReceivedTime = XmlConvert.ToDateTime(child.GetAttribute("Received"), XmlDateTimeSerializationMode.Unspecified);
                    mail.PropertyAccessor.Properties[PropertyAccessor.PR_INTERNET_MESSAGE_ID] = child.GetAttribute("MessageId");
                    foreach (XmlElement att in child.SelectNodes("Attachment"))
                    {
                        byte[] data = att.HasAttribute("Path")
                            ? File.ReadAllBytes(Path.Combine(baseFolder, att.GetAttribute("Path")))
                            : System.Text.Encoding.UTF8.GetBytes(att.GetAttribute("Text"));
                        Attachment attachment = new Attachment(mail, att.GetAttribute("FileName"), data);
                        if (att.HasAttribute("ContentId"))
                            attachment.PropertyAccessor.Properties[PropertyAccessor.PR_ATTACH_CONTENT_ID] = att.GetAttribute("ContentId");
                        mail.Attachments.Add(attachment);
                    }
                    folder.Items.Add(mail);
                    mail.Parent = folder;
                }
            }
        }
    }

    public class NameSpace
    {
        private readonly Store store;
        private readonly Categories categories = new Categories();

        internal NameSpace(Store store, string user)
        {
            this.store = store;
            CurrentUser = new Recipient(user);
        }

        /// <summary>
        /// Settable here so a host can switch offline mode, whereas Offline is read-only in
        /// Outlook.
        /// </summary>
        public bool Offline { get; set; }
        public Categories Categories { get { return categories; } }
        public Store DefaultStore { get { return store; } }
        public Recipient CurrentUser { get; private set; }

        // Outlook's "Select Folder" dialog: a plain list of the store's folders; null on Cancel.
        public MAPIFolder PickFolder()
        {
            List<Folder> all = new List<Folder>();
            Collect(store.GetRootFolder() as Folder, all);
            using (Form form = new Form())
            using (ListBox list = new ListBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "Select Folder";
                form.ClientSize = new Size(320, 260);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                list.SetBounds(10, 10, 300, 200);
                foreach (Folder f in all) list.Items.Add(f.FolderPath);
                list.SelectedIndex = 0;
                ok.Text = "OK";
                ok.SetBounds(150, 220, 75, 28);
                ok.Click += delegate { form.DialogResult = DialogResult.OK; };
                cancel.Text = "Cancel";
                cancel.SetBounds(235, 220, 75, 28);
                cancel.Click += delegate { form.DialogResult = DialogResult.Cancel; };
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0) return null;
                return all[list.SelectedIndex];
            }
        }

        private static void Collect(Folder folder, List<Folder> all)
        {
            all.Add(folder);
            foreach (Folder child in folder.Folders) Collect(child, all);
        }
    }

    public class Recipient
    {
        internal Recipient(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Category
    {
        internal Category(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class Categories : IEnumerable
    {
        private readonly List<Category> items = new List<Category>();
        /// <summary>
        /// Internal in this stub, while Outlook's Categories.Add is public and also takes a color
        /// and a shortcut key.
        /// </summary>
        internal void Add(Category category) { items.Add(category); }
        public int Count { get { return items.Count; } }
        public Category this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Store
    {
        private readonly Folder root;
        private readonly Dictionary<OlDefaultFolders, Folder> defaults = new Dictionary<OlDefaultFolders, Folder>();

        internal Store(string name)
        {
            DisplayName = name;
            root = new Folder(name, this, null);
        }

        public string DisplayName { get; private set; }
        public MAPIFolder GetRootFolder() { return root; }
        /// <summary>
        /// A kind that the mailbox file never marked as Default throws KeyNotFoundException here,
        /// while Outlook returns the store's folder of that kind.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) { return defaults[folderType]; }
        internal void SetDefaultFolder(OlDefaultFolders folderType, Folder folder) { defaults[folderType] = folder; }
    }

    public class MAPIFolder
    {
        private readonly Folders folders;
        private readonly Items items = new Items();

        internal MAPIFolder(string name, Store store, MAPIFolder parent)
        {
            Name = name;
            Store = store;
            Parent = parent;
            folders = new Folders(this);
        }

        public string Name { get; private set; }
        public Store Store { get; private set; }
        public MAPIFolder Parent { get; private set; }
        public Folders Folders { get { return folders; } }
        public Items Items { get { return items; } }
        public string FolderPath { get { return Parent == null ? "\\\\" + Name : Parent.FolderPath + "\\" + Name; } }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(string name, Store store, MAPIFolder parent) : base(name, store, parent) { }
    }

    public class Folders : IEnumerable
    {
        private readonly MAPIFolder owner;
        private readonly List<Folder> items = new List<Folder>();
        internal Folders(MAPIFolder owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public Folder Add(string name)
        {
            Folder folder = new Folder(name, owner.Store, owner);
            items.Add(folder);
            return folder;
        }
    }

    public class Items : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
        internal void Add(object item) { items.Add(item); }
        internal void Remove(object item) { items.Remove(item); }
    }

    public class PropertyAccessor
    {
        public const string PR_INTERNET_MESSAGE_ID = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";
        public const string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001F";
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object GetProperty(string SchemaName)
        {
            object value;
            if (!Properties.TryGetValue(SchemaName, out value))
                throw new System.Runtime.InteropServices.COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
            return value;
        }
    }

    public class MailItem
    {
        private readonly Attachments attachments = new Attachments();
        private readonly PropertyAccessor propertyAccessor = new PropertyAccessor();

        public string Subject { get; set; }
        public string SenderEmailAddress { get; set; }
        public string To { get; set; }
        public string Categories { get; set; }
        public string ConversationID { get; set; }
        public DateTime ReceivedTime { get; set; }
        public MAPIFolder Parent { get; internal set; }
        public Attachments Attachments { get { return attachments; } }
        public PropertyAccessor PropertyAccessor { get { return propertyAccessor; } }

        /// <summary>
        /// Save does nothing in this stub; in Outlook it writes the item's changes to its store.
        /// </summary>
        public void Save() { }

        public object Move(MAPIFolder DestFldr)
        {
            if (DestFldr == null) throw new ArgumentNullException("DestFldr");
            if (Parent != null) Parent.Items.Remove(this);
            DestFldr.Items.Add(this);
            Parent = DestFldr;
            return this;
        }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> items = new List<Attachment>();
        /// <summary>
        /// Internal in this stub, while Outlook's Attachments.Add is public and builds the
        /// attachment from a source such as a file path.
        /// </summary>
        internal void Add(Attachment attachment) { items.Add(attachment); }
        public int Count { get { return items.Count; } }
        public Attachment this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Attachment
    {
        private readonly byte[] data;
        private readonly PropertyAccessor propertyAccessor = new PropertyAccessor();

        internal Attachment(MailItem parent, string fileName, byte[] data)
        {
            Parent = parent;
            FileName = fileName;
            this.data = data;
        }

        public MailItem Parent { get; private set; }
        public string FileName { get; private set; }
        /// <summary>
        /// DisplayName always equals FileName in this stub; in Outlook it is a separate, settable
        /// property that can differ from the file name.
        /// </summary>
        public string DisplayName { get { return FileName; } }
        public int Size { get { return data.Length; } }
        public PropertyAccessor PropertyAccessor { get { return propertyAccessor; } }
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, data); }
    }

    public class Selection : IEnumerable
    {
        private readonly List<object> items;
        public Selection(IEnumerable<object> items) { this.items = items.ToList(); }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class AttachmentSelection : IEnumerable
    {
        private readonly List<Attachment> items;
        public AttachmentSelection(IEnumerable<Attachment> items) { this.items = items.ToList(); }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Explorer
    {
        internal Explorer()
        {
            Selection = new Selection(new object[0]);
            AttachmentSelection = new AttachmentSelection(new Attachment[0]);
        }

        // Settable: the host moves between folders and selects mails or attachments.
        public MAPIFolder CurrentFolder { get; set; }
        public Selection Selection { get; set; }
        public AttachmentSelection AttachmentSelection { get; set; }
    }

    public class Inspector
    {
        internal Inspector(MailItem item)
        {
            CurrentItem = item;
            AttachmentSelection = new AttachmentSelection(new Attachment[0]);
        }

        public object CurrentItem { get; private set; }
        public AttachmentSelection AttachmentSelection { get; set; }
    }
}
