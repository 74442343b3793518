/*
 * Tests archiving of e-mails, folders and attachments through the ribbon buttons, context menu and
 * key command. The checks cover the files written under the archive root, the log lines, and the
 * mails left in Outlook folders. Copied builds the summary text expected after each run, and Mails
 * lists a folder's mails with their categories to check marking, moving and deleting. Every window
 * a command opens is recorded in order through HostTest's Run and Answering.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NUnit.Framework;

namespace ExportAttachments.Tests
{
    public class ArchiveTests : HostTest
    {
        /// <summary>
        /// Builds the summary text: copied count, slash, total, the attCopied text, and the number
        /// not copied. For example, Copied(1, 2) yields "1/2 &lt;text&gt; 1", since 2 - 1 = 1.
        /// </summary>
        internal static string Copied(int copied, int of)
        {
            return copied + "/" + of + " " + Text("attCopied") + " " + (of - copied);
        }

        // "Subject [Categories]" of the mails in a top-level folder.
        internal string[] Mails(string folder)
        {
            // Looks only at top-level folders under the store root, and First throws if the name
            // is missing.
            Folder f = ((Folder)Host.App.Session.DefaultStore.GetRootFolder()).Folders.Cast<Folder>().First(x => x.Name == folder);
            // A mail without categories shows as "Subject []".
            return f.Items.OfType<MailItem>().Select(m => m.Subject + " [" + m.Categories + "]").ToArray();
        }

        [Test]
        public void EveryEmailArchiveCommandSavesTheSelectionWithoutOverwriting()
        {
            Start();
            // Six ways of starting e-mail archiving, each run on the same two-mail selection.
            string[] commands = { "click adxRibbonSplitButtonArchive", "click adxRibbonButtonArchiveEmails", "click adxRibbonSplitButtonArchiveMainMenu",
                "click adxRibbonButtonArchEmails", "click adxRibbonButtonContextMenuArchiveEmail", "key" };
            Run("folder Inbox", "select 1,2");
            // The command is passed as the assertion message, so a failure names the entry point
            // that broke.
            foreach (string command in commands)
                Assert.That(Run(command), Is.EqualTo(new[] { Copied(2, 2) }), command);
            // The same attachment is written six times. The later copies get suffixes _1 to _5
            // instead of replacing the first file.
            Assert.That(ArchivedFiles().Where(f => f.StartsWith("2026/anna@example.com/")), Is.EqualTo(new[] { "", "_1", "_2", "_3", "_4", "_5" }
                .Select(n => "2026/anna@example.com/2026-11-30 invoice42" + n + ".pdf")));
            // 6 runs × 2 mails, with one matching attachment each, gives 12 files.
            Assert.That(ArchivedFiles().Length, Is.EqualTo(12));
            // The third Inbox mail has no matching attachment, so only the noAttachments message
            // appears.
            Assert.That(Run("select 3", "click adxRibbonSplitButtonArchive"), Is.EqualTo(new[] { Text("noAttachments") }));
            Explorer explorer = Host.App.ActiveExplorer();
            // A selection that starts with a plain object: the non-mail item is skipped and the
            // summary counts only the mail, 1/1.
            explorer.Selection = new Selection(new[] { new object(), explorer.CurrentFolder.Items.OfType<MailItem>().First() });
            Assert.That(Run("click adxRibbonButtonContextMenuArchiveEmail"), Is.EqualTo(new[] { Copied(1, 1) }), "a selected item that is no e-mail");
        }

        [Test]
        public void FolderArchiveAsksFirstAndTakesTheSubfolders()
        {
            Start();
            Run("folder Inbox");
            // The question names the current folder in angle brackets.
            string question = Text("processFolder") + " <Inbox>?";
            // Each folder button is tried twice. No must leave the archive untouched; Yes must
            // copy three files.
            foreach (string button in new[] { "adxRibbonButtonArchiveFolder", "adxRibbonButtonArchFolder", "adxRibbonButtonArchiveFolderEmails" })
            {
                int before = ArchivedFiles().Length;
                Assert.That(Answering(new[] { Press(DialogResult.No) }, "click " + button), Is.EqualTo(new[] { question }), button);
                Assert.That(ArchivedFiles().Length, Is.EqualTo(before), button);
                // The Inbox alone has only two mails with matching attachments, so the third copy
                // comes from its subfolder.
                Assert.That(Answering(new[] { Press(DialogResult.Yes) }, "click " + button), Is.EqualTo(new[] { question, Copied(3, 3) }), button);
                Assert.That(ArchivedFiles().Length, Is.EqualTo(before + 3), button);
            }
        }

        [Test]
        public void ReadWindowArchivesTheOpenEmailWhenItHasAMatchingAttachment()
        {
            Start();
            // The third mail has no matching attachment, so the read-window button shows nothing.
            // "close" shuts that window before the first mail is opened.
            Assert.That(Run("folder Inbox", "open 3", "click adxRibbonButtonArchiveEmailsReadMail"), Is.Empty);
            Assert.That(Run("close", "open 1", "click adxRibbonButtonArchiveEmailsReadMail"), Is.EqualTo(new[] { Copied(1, 1) }));
            Assert.That(ArchivedFiles(), Is.EqualTo(new[] { "2026/anna@example.com/2026-11-30 invoice42.pdf" }));
        }

        [Test]
        public void SelectedAttachmentsAreArchivedButNeverInlinePictures()
        {
            // PNG is allowed by the extension list, written in upper case with a space after the
            // semicolon. Only the inline rule can therefore keep the picture out.
            Start("Extensions", "PDF; PNG");
            Run("folder Inbox", "select 1", "attachments 2");
            // Only the inline picture is selected, so the button produces no window and copies
            // nothing.
            Assert.That(Run("click adxRibbonButtonArchiveAttachments"), Is.Empty, "only the inline picture: disabled");
            Run("attachments 1,2");
            Assert.That(Run("click adxRibbonButtonArchiveAttachments"), Is.EqualTo(new[] { Copied(1, 1) }));
            // The ribbon variant counts both selected attachments but copies only the pdf, so it
            // expects 1 of 2.
            Assert.That(Run("click adxRibbonButtonArchiveAttachmentsRibbon"), Is.EqualTo(new[] { Copied(1, 2) }));
            // Archiving the whole mail also skips the inline picture.
            Assert.That(Run("click adxRibbonSplitButtonArchive"), Is.EqualTo(new[] { Copied(1, 1) }));
            Assert.That(ArchivedFiles().Count(f => f.EndsWith(".png")), Is.EqualTo(0));
            // One pdf from each of the three runs.
            Assert.That(ArchivedFiles().Length, Is.EqualTo(3));
        }

        [Test]
        public void NothingHappensOnTheStoreRootOrOffline()
        {
            Start();
            // "folder" without a name selects the store root, where neither the button nor the key
            // does anything.
            Assert.That(Run("folder", "click adxRibbonSplitButtonArchive", "key"), Is.Empty);
            // Offline, the offline message is shown instead of any archiving.
            Assert.That(Run("folder Inbox", "select 1", "offline on", "click adxRibbonSplitButtonArchive"), Is.EqualTo(new[] { Text("msgOffline") }));
            Assert.That(ArchivedFiles(), Is.Empty);
        }

        [Test]
        public void ArchivedEmailsAreMarkedMovedOrDeleted()
        {
            // Marks archived mails and moves them to the Archive folder, named by Outlook folder
            // path.
            Start("MarkArchivedItems", "True", "MoveToEmailFolder", "True", "OLArchiveEmailFolder", @"\\Personal Folders\Archive");
            Run("folder Inbox", "select 1", "click adxRibbonSplitButtonArchive");
            Assert.That(Mails("Archive"), Is.EqualTo(new[] { "Invoice 42 [Archived]" }));
            // Two log lines are expected: one for marking and one for the move.
            Assert.That(LogLines().Count(l => l.EndsWith(Text("msgArchived")) || l.Contains(Text("msgMoved") + @" \\Personal Folders\Archive")), Is.EqualTo(2));

            EditProfile(Profile("Standard"), "DeleteArchivedEmails", "True");
            // The profile is picked again after each file edit before the changed setting is
            // expected to apply.
            Run("pick Standard", "select 1", "click adxRibbonSplitButtonArchive");
            // The next first Inbox mail is expected in Deleted Items, with no category.
            Assert.That(Mails("Deleted Items"), Is.EqualTo(new[] { "Contract: final version []" }));

            EditProfile(Profile("Standard"), "DeleteWithConfirmation", "True");
            // With confirmation on, the question comes before the summary, and Yes deletes.
            Assert.That(Answering(new[] { Press(DialogResult.Yes) }, "pick Standard", "folder Inbox/Projects", "select 1", "click adxRibbonSplitButtonArchive"),
                Is.EqualTo(new[] { Text("deleteArchivedMail"), Copied(1, 1) }));
            Assert.That(Mails("Deleted Items").Length, Is.EqualTo(2));
            // Answering No keeps the mail in Archive, and the question is asked again on the next
            // archiving, not remembered.
            Assert.That(Answering(new[] { Press(DialogResult.No) }, "folder Archive", "select 1", "click adxRibbonSplitButtonArchive"),
                Is.EqualTo(new[] { Text("deleteArchivedMail"), Copied(1, 1) }), "asked again at the next archiving");
            Assert.That(Mails("Archive").Length, Is.EqualTo(1));
        }

        [Test]
        public void MarkingMatchesWholeCategoriesAndAMissingArchiveFolderLeavesTheEmail()
        {
            // The move target is a subfolder of Archive that the mailbox does not contain.
            Start("MarkArchivedItems", "True", "MoveToEmailFolder", "True", "OLArchiveEmailFolder", @"\\Personal Folders\Archive\2026");
            Run("folder Inbox", "select 1");
            // An existing category that begins with the marker word must not count as the marker.
            Host.App.ActiveExplorer().Selection.OfType<MailItem>().Single().Categories = "Archived 2025";
            Run("click adxRibbonSplitButtonArchive");
            // The marker is added as a category of its own next to the existing one.
            Assert.That(Mails("Inbox")[0], Is.EqualTo("Invoice 42 [Archived, Archived 2025]"));
            // The failed move leaves the mail in the Inbox.
            Assert.That(Mails("Archive"), Is.Empty);
        }

        [Test]
        public void NamesComeFromCleanedVariablesAndTheCounterIsWrittenBack()
        {
            // Folder and file names are built from variables, and the counter starts at 7.
            Start("DestinationPathFolder", @"%OL NAME%\%USERNAME%\%FROM%", "AttachmentArchiveFilename", "%COUNTER% %SUBJECT%", "Counter", "7");
            // The selection is given as 2,1 and archived twice, so the counter follows handling
            // order.
            Run("folder Inbox", "select 2,1", "click adxRibbonSplitButtonArchive", "click adxRibbonSplitButtonArchive");
            string user = Environment.UserName;
            // The second mail gets 7 and the first 8 in the first run, then 9 and 10 in the
            // second. The colon in the subject becomes an underscore, and the list is sorted.
            Assert.That(ArchivedFiles(), Is.EqualTo(new[] {
                "Inbox/" + user + "/anna@example.com/10 Invoice 42.pdf", "Inbox/" + user + "/anna@example.com/8 Invoice 42.pdf",
                "Inbox/" + user + "/carl@partner.org/7 Contract_ final version.pdf", "Inbox/" + user + "/carl@partner.org/9 Contract_ final version.pdf" }));
            // 7 + 4 files gives 11, the next unused value. The name template itself stays
            // unchanged.
            Assert.That(Setting(Profile("Standard"), "Counter"), Is.EqualTo("11"));
            Assert.That(Setting(Profile("Standard"), "AttachmentArchiveFilename"), Is.EqualTo("%COUNTER% %SUBJECT%"));

            // Splits each log line at its first three semicolons: field 1 is the transaction ID,
            // field 2 the status, and field 3 holds the rest.
            string[][] log = LogLines().Select(l => l.Split(new[] { ';' }, 4)).ToArray();
            // Drops the part after the last semicolon of the rest, leaving the subject in quotes
            // and the attachment name.
            Assert.That(log.Select(l => l[2] + ";" + l[3].Substring(0, l[3].LastIndexOf(';'))), Is.EqualTo(new[] {
                "OK;\"Contract: final version\";contract7.pdf", "OK;\"Invoice 42\";invoice42.pdf",
                "OK;\"Contract: final version\";contract7.pdf", "OK;\"Invoice 42\";invoice42.pdf" }));
            // The two runs write two IDs, and the first run's two lines share one.
            Assert.That(log.Select(l => l[1]).Distinct().Count(), Is.EqualTo(2), "one transaction ID per call");
            Assert.That(log[0][1], Is.EqualTo(log[1][1]));
        }

        [Test]
        public void AFailedSaveIsLoggedAndLeavesTheEmailAlone()
        {
            // The archive root points at an existing file, not a folder, so the save fails.
            Start("RootArchiveFolder", Path.Combine(Root, "mailbox.xml"), "MarkArchivedItems", "True");
            // The summary reports 0 of 1 copied.
            Assert.That(Run("folder Inbox", "select 1", "click adxRibbonSplitButtonArchive"), Is.EqualTo(new[] { Copied(0, 1) }));
            Assert.That(LogLines().Single(), Does.Contain(";ERROR;\"Invoice 42\";invoice42.pdf;"));
            // The failed mail gets no marker category.
            Assert.That(Mails("Inbox")[0], Is.EqualTo("Invoice 42 []"));
        }
    }
}
