using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace ExportAttachments.Tests
{
    public class StartAndConfigTests : HostTest
    {
        internal static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Test]
        public void StartCopiesTheTemplateAndListsTheProfiles()
        {
            Start();
            Assert.That(File.Exists(Profile("Standard")));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Items.Select(i => i.Caption), Is.EqualTo(new[] { "Standard" }));
            Assert.That(Host.Module.adxRibbonComboBoxExportSettings.Text, Is.EqualTo("Standard"));
        }

        [Test]
        public void ConfigDialogSavesAChangedSettingOnOK()
        {
            Start();
            Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "pdf; docx";
                Control<Button>(form, "btnOK").PerformClick();
            } }, "click adxRibbonButtonArchiveConfig");
            Assert.That(Setting(Profile("Standard"), "Extensions"), Is.EqualTo("pdf; docx"));
        }

        [Test]
        public void ConfigDialogRefusesAnEmptyExtensionList()
        {
            Start();
            var seen = Answering(new Action<Form>[] { form =>
            {
                Control<TextBox>(form, "txtExtensions").Text = "";
                Control<Button>(form, "btnOK").PerformClick();
                Assert.That(form.Visible);
                form.DialogResult = DialogResult.Cancel;
            }, Press(DialogResult.OK) },
                "click adxRibbonButtonArchiveConfig");
            Assert.That(seen, Has.Member(Text("configureExtension")));
        }
    }
}
