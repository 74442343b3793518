/*
 * Tests of startup, the config dialog's save rules, ribbon controls, profile picking, and Outlook
 * add-in registration. Control reaches a form's private designer field by name through reflection;
 * the other test classes import it statically to drive dialogs the same way. Results are checked
 * in the profile XML through Setting, in the user registry key, or in module state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace ExportAttachments.Tests
{
    public class StartAndConfigTests : HostTest
    {
        internal static T Control<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a misspelled control fails with a
            // NullReferenceException, and a wrong T fails with an InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Test]
        public void StartCopiesTheTemplateAndListsTheProfiles()
        {
            // Start copies the template into the user folder as Standard, which is then the only
            // ribbon entry and the selected one.
            Start();
            Assert.That(File.Exists(Profile("Standard")));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Items.Select(i => i.Caption), Is.EqualTo(new[] { "Standard" }));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Text, Is.EqualTo("Standard"));
        }

        [Test]
        public void ConfigDialogSavesAChangedSettingOnOKAndNotOnCancel()
        {
            Start();
            Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "docx";
                Control<Button>(form, "btnCancel").PerformClick();
            } }, "click adxRibbonButtonArchiveConfig");
            // Cancel discarded the edit, so the profile still has the template's PDF.
            Assert.That(Setting(Profile("Standard"), "Extensions"), Is.EqualTo("PDF"));
            Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "pdf; docx";
                Control<Button>(form, "btnOK").PerformClick();
            } }, "click adxRibbonButtonArchiveConfig");
            Assert.That(Setting(Profile("Standard"), "Extensions"), Is.EqualTo("pdf; docx"));
        }

        [Test]
        public void ConfigDialogWithoutTheUserKeyOpensTheStandardProfile()
        {
            Start();
            // Deleting the per-user key removes the stored selection; the dialog must fall back to
            // Standard and create no other profile file.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GalviVel\ExportAttachments", false);
            string opened = null;
            Answering(new Action<Form>[] { form =>
            {
                opened = ((ConfigSettingsForm)form).SelectedConfigProfile;
                form.DialogResult = DialogResult.Cancel;
            } }, "click adxRibbonButtonArchiveConfig");
            Assert.That(opened, Is.EqualTo("Standard"));
            Assert.That(Directory.GetFiles(UserConfig).Select(Path.GetFileName), Is.EqualTo(new[] { "Standard.xml" }));
        }

        [Test]
        public void ConfigDialogRefusesAnEmptyExtensionListOrAnUnwritableProfileAndSavesNothing()
        {
            Start();
            var seen = Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "";
                Control<CheckBox>(form, "chkUseCommandline").Checked = true;
                // An empty extension list makes OK show an error and keep the form open, and the
                // checked box must not be saved.
                Control<Button>(form, "btnOK").PerformClick();
                Assert.That(form.Visible);
                form.DialogResult = DialogResult.Cancel;
            }, Press(DialogResult.OK) },
                "click adxRibbonButtonArchiveConfig");
            Assert.That(seen, Has.Member(Text("configureExtension")));
            Assert.That(Setting(Profile("Standard"), "UseCommandline"), Is.EqualTo("False"));

            DialogResult result = DialogResult.None;
            seen = Answering(new Action<Form>[] { form =>
            {
                // A settings folder path that points at an existing file makes saving the profile
                // fail.
                Control<TextBox>(form, "txtRootSettingsFolder").Text = Path.Combine(Root, "mailbox.xml");
                Control<Button>(form, "btnOK").PerformClick();
                result = form.DialogResult;
                form.DialogResult = DialogResult.Cancel;
            }, Press(DialogResult.OK) },
                "click adxRibbonButtonArchiveConfig");
            Assert.That(seen.Count, Is.EqualTo(2), "the dialog and the error");
            // None means OK did not close the dialog.
            Assert.That(result, Is.EqualTo(DialogResult.None));
        }

        [Test]
        public void RibbonCheckBoxesStoreTheirSettings()
        {
            Start();
            // UseCommandline goes to the profile and AutoSelect to the user registry key, both as
            // the string True; the profile combo is then disabled.
            Run("click adxRibbonCheckBoxUseCommandline", "click adxRibbonCheckBoxAutoSelect");
            Assert.That(Setting(Profile("Standard"), "UseCommandline"), Is.EqualTo("True"));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\GalviVel\ExportAttachments"))
                Assert.That(key.GetValue("AutoSelect"), Is.EqualTo("True"));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Enabled, Is.False);
        }

        [Test]
        public void PickingAProfileLoadsItAndStoresItAsSelected()
        {
            Start();
            File.Copy(Profile("Standard"), Profile("Other"));
            EditProfile(Profile("Other"), "Extensions", "docx");
            // Picking must store the name as selected and reload the processing settings, read
            // here through the module's private field.
            Run("pick Other");
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\GalviVel\ExportAttachments"))
                Assert.That(key.GetValue("SelectedConfigProfile"), Is.EqualTo("Other"));
            Assert.That(((PrepareFilesForProcessing.ProcessingSettings)Field("processingSettings")).ExtensionsList, Is.EqualTo(new[] { "docx" }));
        }

        [Test]
        public void RegisterWritesTheOutlookAddinKeyAndUnregisterRemovesIt()
        {
            string addinKey = @"Software\Microsoft\Office\Outlook\Addins\ExportAttachments.AddinModule";
            // LoadBehavior 3 in the machine-wide Outlook add-in key means the add-in is loaded at
            // startup; unregistering deletes the whole key.
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(addinKey))
            {
                Assert.That(key.GetValue("LoadBehavior"), Is.EqualTo(3));
                Assert.That(key.GetValue("FriendlyName"), Is.EqualTo("ATEX - Attachment Export"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.That(Registry.LocalMachine.OpenSubKey(addinKey), Is.Null);
        }
    }
}
