/*
 * Tests that assign senders' addresses or domains to profiles, resolve which profile a message
 * belongs to, and edit the address list through its dialogs, all by driving the add-in through the
 * host. Each test starts the host, runs host commands such as folder, select and click, then
 * checks the AddressesDomains attribute of profile XML files and the texts of the windows the
 * commands opened. Extra profiles are copies of the Standard profile with only AddressesDomains
 * overwritten, so they keep every other setting. Entries are separated by semicolons, and the
 * expected strings fix their order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NUnit.Framework;
using PrepareFilesForProcessing;
using static ExportAttachments.Tests.StartAndConfigTests;

namespace ExportAttachments.Tests
{
    public class AddressesTests : HostTest
    {
        /// <summary>
        /// Copies the Standard user profile under a new name and sets its entries. File.Copy throws
        /// if the target exists, so each name can be added once per test. Every caller runs Start
        /// first, because the copy is made from the per-user profile folder, not from the template.
        /// </summary>
        private string AddProfile(string name, string addressesDomains)
        {
            File.Copy(Profile("Standard"), Profile(name));
            EditProfile(Profile(name), "AddressesDomains", addressesDomains);
            return Profile(name);
        }

        /// <summary>
        /// Walks from the store root along a slash-separated path, taking the first child folder of
        /// each name; First throws if a name is missing. The index is 1-based and counts only mail
        /// items, so Mail("Inbox", 1) is ElementAt(0) of the Inbox's MailItems.
        /// </summary>
        private MailItem Mail(string folder, int i)
        {
            MAPIFolder f = Host.App.Session.DefaultStore.GetRootFolder();
            foreach (string name in folder.Split('/'))
                f = f.Folders.Cast<Folder>().First(c => c.Name == name);
            return f.Items.OfType<MailItem>().ElementAt(i - 1);
        }

        /// <summary>
        /// Each case selects the first two Inbox mails and clicks one button. The plural and
        /// singular buttons expect the same two entries for this selection. The FromFolder address
        /// button expects all four senders of the folder, while the FromFolder domain button
        /// expects only two domains.
        /// </summary>
        [TestCase("adxRibbonButtonAddAddresses", "anna@example.com;carl@partner.org")]
        [TestCase("adxRibbonButtonAddDomains", "example.com;partner.org")]
        [TestCase("adxRibbonButtonAddAddresse", "anna@example.com;carl@partner.org")]
        [TestCase("adxRibbonButtonAddDomain", "example.com;partner.org")]
        [TestCase("adxRibbonButtonAddAddresseFromFolder", "anna@example.com;carl@partner.org;bob@example.com;dora@partner.org")]
        [TestCase("adxRibbonButtonAddDomainFromFolder", "example.com;partner.org")]
        public void AssignButtonsAssignTheSendersToTheCurrentProfile(string button, string assigned)
        {
            Start();
            // Run returns the text of each window opened, and only the confirmation is expected
            // here.
            var seen = Run("folder Inbox", "select 1,2", "click " + button);
            // The whole attribute value is compared, so both the entries and their order count.
            Assert.That(Setting(Profile("Standard"), "AddressesDomains"), Is.EqualTo(assigned));
            Assert.That(seen, Is.EqualTo(new[] { Text("adrAssigned") }));
        }

        [Test]
        public void EntriesOfAnotherProfileMoveOnlyWhenTheUserSaysYes()
        {
            Start();
            // Work already holds the sender of the third Inbox mail, which is part of the next
            // selection.
            AddProfile("Work", "x.org;bob@example.com");
            // The first window asks about the entry held by another profile and names that profile
            // in parentheses. Answering No leaves the entry in Work, and only the other sender is
            // added to Standard.
            var seen = Answering(new[] { Press(DialogResult.No) }, "folder Inbox", "select 1,3", "click adxRibbonButtonAddAddresses");
            Assert.That(seen[0], Does.Contain("bob@example.com (Work)"));
            Assert.That(seen[1], Is.EqualTo(Text("adrAssigned")));
            Assert.That(Setting(Profile("Standard"), "AddressesDomains"), Is.EqualTo("anna@example.com"));
            Assert.That(Setting(Profile("Work"), "AddressesDomains"), Is.EqualTo("x.org;bob@example.com"));

            // The same click on the same selection, answered Yes, removes the entry from Work and
            // appends it to Standard.
            seen = Answering(new[] { Press(DialogResult.Yes) }, "click adxRibbonButtonAddAddresses");
            Assert.That(seen[1], Is.EqualTo(Text("adrAssigned")));
            Assert.That(Setting(Profile("Standard"), "AddressesDomains"), Is.EqualTo("anna@example.com;bob@example.com"));
            Assert.That(Setting(Profile("Work"), "AddressesDomains"), Is.EqualTo("x.org"));
        }

        [Test]
        public void ProfileForMessageTakesTheAddressBeforeTheDomainElseTheCurrentProfile()
        {
            Start();
            AddProfile("Work", "example.com;customer.net");
            AddProfile("Private", "ANNA@example.com");
            // Reads the add-in's non-public processingSettings by reflection, so the static
            // resolver sees the same settings the add-in uses.
            ProcessingSettings settings = (ProcessingSettings)Field("processingSettings");
            Func<MailItem, string> profile = m => PrepareFiles.GetProfileForMessage(m, null, settings);
            // The first mail's sender matches Private's address, written in different case, and
            // Work's domain. Private is expected, so a full address beats a domain and case is
            // ignored.
            Assert.That(profile(Mail("Inbox", 1)), Is.EqualTo("Private"));
            Assert.That(profile(Mail("Inbox", 3)), Is.EqualTo("Work"));
            // The second mail matches no profile's entries, so the current profile, Standard, is
            // expected.
            Assert.That(profile(Mail("Inbox", 2)), Is.EqualTo("Standard"));
            // the user's own mail counts for its first recipient
            Assert.That(PrepareFiles.GetFromAddress(Mail("Sent Items", 1), null, settings), Is.EqualTo("erik@customer.net"));
            // The sent mail's first recipient has a domain listed in Work, so it resolves to Work.
            Assert.That(profile(Mail("Sent Items", 1)), Is.EqualTo("Work"));
        }

        [Test]
        public void AutoSelectArchivesEachEmailWithItsSendersProfile()
        {
            Start();
            AddProfile("Work", "partner.org");
            // Work gets its own archive root and accepts only txt files, so its output can be told
            // apart from Standard's.
            EditProfile(Profile("Work"), "RootArchiveFolder", Path.Combine(Root, "work"), "Extensions", "txt");
            // With auto-select on, the first mail is expected under Standard's root with its pdf.
            // The second mail, from a Work domain, is expected under Work's root with only its txt
            // attachment.
            Run("click adxRibbonCheckBoxAutoSelect", "folder Inbox", "select 1,2", "click adxRibbonButtonArchiveEmails");
            Assert.That(ArchivedFiles(), Is.EqualTo(new[] { "2026/anna@example.com/2026-11-30 invoice42.pdf" }));
            Assert.That(Directory.GetFiles(Path.Combine(Root, "work"), "*", SearchOption.AllDirectories).Select(Path.GetFileName), Is.EqualTo(new[] { "2026-12-01 notes.txt" }));
        }

        [Test]
        public void AddressesListRemovesTheSelectedEntriesOnOKOnly()
        {
            // Starts with three entries in the template; the middle one is a full address.
            Start("AddressesDomains", "a.com;b@c.org;d.net");
            // Snapshot of the whole file, so Cancel can be checked to leave it unchanged byte for
            // byte.
            string before = File.ReadAllText(Profile("Standard"));
            // Selects the first and third entries and removes them. Only the middle one must be
            // left in the list, whichever button then closes the dialog.
            Action<Form> remove = form =>
            {
                ListBox list = Control<ListBox>(form, "listAddressesDomains");
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                Control<Button>(form, "btnRemove").PerformClick();
                Assert.That(list.Items.Cast<string>(), Is.EqualTo(new[] { "b@c.org" }));
            };
            // Delegates combined with + run in order on the same form: remove first, then the
            // Cancel press.
            Answering(new[] { remove + Press(DialogResult.Cancel) }, "click adxRibbonButtonAdrDomainsList");
            Assert.That(File.ReadAllText(Profile("Standard")), Is.EqualTo(before));

            // The second run confirms with OK, and only the attribute's value may change in the
            // file.
            Answering(new[] { remove + (Action<Form>)(form => Control<Button>(form, "btnOK").PerformClick()) }, "click adxRibbonButtonAdrDomainsList");
            Assert.That(File.ReadAllText(Profile("Standard")), Is.EqualTo(before.Replace("a.com;b@c.org;d.net", "b@c.org")));
        }

        [Test]
        public void ConfigDialogAddsAFreeAddressAndDeletesOne()
        {
            Start("AddressesDomains", "old.org");
            AddProfile("Work", "partner.org");
            // Answer for the add-address dialog: fills in the name and confirms it.
            Func<string, Action<Form>> name = text => form =>
            {
                Control<TextBox>(form, "txtName").Text = text;
                Control<Button>(form, "btnOK").PerformClick();
            };
            // The first answer works the configuration dialog: it deletes the old entry and opens
            // the add dialog twice before OK. Each add dialog opens inside the configuration
            // dialog's loop, so it takes the next queued answer. The second name already belongs
            // to Work.
            var seen = Answering(new Action<Form>[] { form =>
            {
                ListBox list = Control<ListBox>(form, "listAddresses");
                list.SelectedItem = "old.org";
                Control<Button>(form, "btnDeleteAddress").PerformClick();
                Control<Button>(form, "btnAddAddress").PerformClick();
                Control<Button>(form, "btnAddAddress").PerformClick();
                Control<Button>(form, "btnOK").PerformClick();
            }, name("new.org"), name("partner.org") }, "click adxRibbonButtonArchiveConfig");
            // Skip(1) drops the configuration window's title. The expected texts are two add
            // dialogs, then the warning about the duplicate, which is closed by the default OK
            // because the queue is empty.
            Assert.That(seen.Skip(1), Is.EqualTo(new[] { Text("addAdr"), Text("addAdr"), Text("adrAlreadyConfigured") }));
            // Only the new entry is saved: the old one was deleted and the duplicate was refused.
            Assert.That(Setting(Profile("Standard"), "AddressesDomains"), Is.EqualTo("new.org"));
        }
    }
}
