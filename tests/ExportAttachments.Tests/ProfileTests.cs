/*
 * Tests of profile handling in the config dialog: copy, new, switch, rename, delete, save as
 * template, clearing the log, and read-only mode. Each test opens the dialog with the config
 * ribbon button and passes Answering a queue of form handlers. The first handler drives the config
 * dialog, and each later one answers the next dialog that it opens, such as a name prompt or a
 * confirmation. Handlers copy state into locals, because the asserts run only after the dialog has
 * closed. The Name dialog is also tested on its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using static ExportAttachments.Tests.StartAndConfigTests;

namespace ExportAttachments.Tests
{
    public class ProfileTests : HostTest
    {
        private static Action<Form> EnterName(string text)
        {
            // Handler for the name prompt: types the text and confirms with OK.
            return form =>
            {
                Control<TextBox>(form, "txtName").Text = text;
                Control<Button>(form, "btnOK").PerformClick();
            };
        }

        /// <summary>
        /// Toolbar buttons are ToolStripButtons, found through the same private-field lookup as
        /// other controls.
        /// </summary>
        private static void Click(Form form, string button)
        {
            Control<ToolStripButton>(form, button).PerformClick();
        }

        [Test]
        public void CopyTakesTheCurrentSettingsNewStartsEmpty()
        {
            Start("AddressesDomains", "a.org");
            Answering(new Action<Form>[] { form =>
            {
                // Unsaved edit before Copy: the asserts expect both the copy and Standard to hold
                // it, even though the dialog is then cancelled.
                Control<TextBox>(form, "txtExtensions").Text = "docx";
                Click(form, "toolStripButtonCopyProfile");
                Click(form, "toolStripButtonNewProfile");
                form.DialogResult = DialogResult.Cancel;
            }, EnterName("Twin"), EnterName("Fresh") }, "click adxRibbonButtonArchiveConfig");
            Assert.That(Setting(Profile("Standard"), "Extensions"), Is.EqualTo("docx"));
            Assert.That(Setting(Profile("Twin"), "Extensions"), Is.EqualTo("docx"));
            Assert.That(Setting(Profile("Twin"), "AddressesDomains"), Is.Empty);
            // New starts from template defaults: PDF extensions and a root folder other than the
            // test archive.
            Assert.That(Setting(Profile("Fresh"), "Extensions"), Is.EqualTo("PDF"));
            Assert.That(Setting(Profile("Fresh"), "RootArchiveFolder"), Is.Not.EqualTo(Archive));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Items.Select(i => i.Caption), Is.EquivalentTo(new[] { "Standard", "Twin", "Fresh" }));
            // The profile created last becomes the ribbon selection.
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Text, Is.EqualTo("Fresh"));
        }

        [Test]
        public void SwitchingSavesTheProfileLeftThenRenameAndDeleteWorkOnAllButStandard()
        {
            Start();
            // Work differs from Standard only in Extensions, so the loaded value shows which
            // profile the form holds.
            File.Copy(Profile("Standard"), Profile("Work"));
            EditProfile(Profile("Work"), "Extensions", "xls");
            bool standardLocked = false, renamed = false;
            string shown = "", ribbon = "";
            var seen = Answering(new Action<Form>[] { form =>
            {
                // Rename and delete must both be disabled while Standard is shown.
                standardLocked = !Control<ToolStripButton>(form, "toolStripButtonRenameProfile").Enabled && !Control<ToolStripButton>(form, "toolStripButtonDeleteProfile").Enabled;
                Control<TextBox>(form, "txtExtensions").Text = "txt";
                // Switching must save the edit to Standard, load Work into the form, and update
                // the ribbon combo, all read before the dialog closes.
                Control<ToolStripComboBox>(form, "toolStripComboBoxConfigProfiles").SelectedItem = "Work";
                shown = Control<TextBox>(form, "txtExtensions").Text;
                ribbon = Host.Module.adxRibbonComboBoxExportSettings.Text;
                Click(form, "toolStripButtonRenameProfile");
                // Checked inside the handler, before the delete removes the renamed file.
                renamed = File.Exists(Profile("Job")) && !File.Exists(Profile("Work")) && Setting(Profile("Job"), "Extensions") == "xls";
                Click(form, "toolStripButtonDeleteProfile");
                form.DialogResult = DialogResult.Cancel;
            }, EnterName("Job"), Press(DialogResult.Yes) }, "click adxRibbonButtonArchiveConfig");
            Assert.That(standardLocked);
            Assert.That(Setting(Profile("Standard"), "Extensions"), Is.EqualTo("txt"));
            Assert.That(shown, Is.EqualTo("xls"));
            Assert.That(ribbon, Is.EqualTo("Work"));
            Assert.That(renamed);
            Assert.That(seen[2], Is.EqualTo(Text("askDeleteProfile")));
            // Only Standard.xml remains after Job is deleted.
            Assert.That(Directory.GetFiles(UserConfig).Select(Path.GetFileName), Is.EqualTo(new[] { "Standard.xml" }));
        }

        [Test]
        public void SaveAsDefaultChecksTheSettingsThenWritesTheTemplate()
        {
            Start();
            // The template is Standard.xml under the settings folder's Config subfolder, separate
            // from the user's profile.
            string template = Path.Combine(SettingsFolder, "Config", "Standard.xml");
            string afterRefusal = "";
            var seen = Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "docx";
                // An empty root archive folder makes the first save refuse and leave the
                // template's PDF untouched; the second save, with the folder restored, writes
                // docx.
                Control<TextBox>(form, "txtRootArchiveFolder").Text = "";
                Control<Button>(form, "btnSaveAsDefault").PerformClick();
                afterRefusal = Setting(template, "Extensions");
                Control<TextBox>(form, "txtRootArchiveFolder").Text = Archive;
                Control<Button>(form, "btnSaveAsDefault").PerformClick();
                form.DialogResult = DialogResult.Cancel;
            } }, "click adxRibbonButtonArchiveConfig");
            // The first seen entry is the config dialog itself, so it is skipped.
            Assert.That(seen.Skip(1), Is.EqualTo(new[] { Text("rootArchiveFolder"), Text("templateSaved") }));
            Assert.That(afterRefusal, Is.EqualTo("PDF"));
            Assert.That(Setting(template, "Extensions"), Is.EqualTo("docx"));
        }

        [Test]
        public void ClearLogEmptiesTheLogFile()
        {
            Start();
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            // Seeds one line so that an empty file afterwards shows the clear worked.
            File.WriteAllText(LogFile, "2026-12-01 10:00:00;1;OK;old line\r\n");
            var seen = Answering(new Action<Form>[] { form =>
            {
                Button clear = Control<Button>(form, "btnClearLog");
                // Button.PerformClick only clicks when the button can be selected, so its TabPage
                // is shown first.
                Control<TabControl>(form, "tabControlConfigSettings").SelectedTab = (TabPage)clear.Parent;
                clear.PerformClick();
                form.DialogResult = DialogResult.Cancel;
            } }, "click adxRibbonButtonArchiveConfig");
            Assert.That(seen, Has.Member(Text("logCleared")));
            Assert.That(File.ReadAllText(LogFile), Is.Empty);
        }

        /// <summary>
        /// Checks two routes to read-only with one handler: the ReadOnlyConfig setting YES, then a
        /// NO profile whose file has the ReadOnly attribute.
        /// </summary>
        [Test]
        public void ReadOnlyProfileOpensWithItsTabsDisabled()
        {
            Start("ReadOnlyConfig", "YES");
            bool[] enabled = null;
            Action<Form> read = form =>
            {
                enabled = Control<TabControl>(form, "tabControlConfigSettings").TabPages.Cast<TabPage>().Select(t => t.Enabled)
                    .Concat(new[] { Control<Button>(form, "btnSaveAsDefault").Enabled }).ToArray();
                form.DialogResult = DialogResult.Cancel;
            };
            Answering(new[] { read }, "click adxRibbonButtonArchiveConfig");
            // Is.Not.Empty keeps an empty array from passing All.False.
            Assert.That(enabled, Is.Not.Empty.And.All.False, "marked read-only in the profile");
            EditProfile(Profile("Standard"), "ReadOnlyConfig", "NO");
            File.SetAttributes(Profile("Standard"), FileAttributes.ReadOnly);
            Answering(new[] { read }, "click adxRibbonButtonArchiveConfig");
            Assert.That(enabled, Is.Not.Empty.And.All.False, "read-only file");
        }

        [Test]
        public void NameDialogAllowsOnlyANewNonBlankName()
        {
            // The first argument lists taken names, and the last one is refused as well.
            using (Name dialog = new Name(new[] { "Work" }, "Title", "Label:", "Standard"))
            {
                TextBox name = Control<TextBox>(dialog, "txtName");
                Button ok = Control<Button>(dialog, "btnOK");
                Assert.That(dialog.Text, Is.EqualTo("Title"));
                Assert.That(Control<Label>(dialog, "lblName").Text, Is.EqualTo("Label:"));
                // Blank, whitespace, and differently cased taken names must all disable OK.
                foreach (string refused in new[] { "", "  ", "work", "STANDARD" })
                {
                    name.Text = refused;
                    Assert.That(ok.Enabled, Is.False, refused);
                }
                name.Text = " Job ";
                Assert.That(ok.Enabled);
                // NewName is returned trimmed of outer spaces.
                Assert.That(dialog.NewName, Is.EqualTo("Job"));
            }
        }
    }
}
