/*
 * Tests of the metadata export. Each test turns export on through StartWithMetadata, archives
 * mails through the ribbon, and then reads the metadata file back with Rows. Rows brings XLS, CSV
 * and XML into the same '|'-joined row strings, so one expected list serves all three formats.
 * ArchivedName takes the expected file names from the archive itself rather than hard-coding the
 * naming pattern. The last test also drives the config dialog through Answering and checks that a
 * column change leads to exactly one backup on the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NUnit.Framework;

namespace ExportAttachments.Tests
{
    public class MetadataTests : HostTest
    {
        /// <summary>
        /// Shared metadata files are expected here; the single-file test asserts that this folder
        /// is never created.
        /// </summary>
        private string MetadataFolder { get { return Path.Combine(Root, "metadata"); } }

        /// <summary>
        /// Prepends the pairs that enable export with the given format and ';'-separated variable
        /// list; extra entries in more must follow the same name/value pair layout.
        /// </summary>
        private void StartWithMetadata(string type, string variables, params string[] more)
        {
            Start(new[] { "ExportMetadata", "True", "MetadataType", type, "MetadataVariables", variables }.Concat(more).ToArray());
        }

        /// <summary>
        /// Mail 1 and mail 2 are the invoice and contract mails that the expected rows below refer
        /// to.
        /// </summary>
        private void ArchiveMail(int mail)
        {
            Run("select " + mail, "click adxRibbonButtonArchiveEmails");
        }

        private string ArchivedName(string part)
        {
            // Single throws unless exactly one archived file contains part, so a missing or
            // doubled save fails here instead of producing a wrong expected row.
            return Path.GetFileName(ArchivedFiles().Single(f => f.Contains(part)));
        }

        // The rows of a metadata file, cells joined with '|': XLS read back with NPOI, CSV lines, XML row elements.
        private static List<string> Rows(string file)
        {
            // Any extension other than .xls or .csv is read as XML.
            switch (Path.GetExtension(file))
            {
                case ".xls":
                    using (FileStream stream = File.OpenRead(file))
                    {
                        ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                        // LastRowNum is zero-based, hence the +1 to include the last row.
                        return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => String.Join("|", sheet.GetRow(i).Cells.Select(c => c.StringCellValue))).ToList();
                    }
                case ".csv":
                    // Cells are split only by swapping ';' for '|' and quoted values are not
                    // unquoted, so the quoting test compares raw text instead.
                    return File.ReadAllLines(file).Select(l => l.Replace(';', '|')).ToList();
                default:
                    // Each child of the root is a row and each child of a row is a cell;
                    // Cast<XmlElement> throws on non-element nodes.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    return doc.DocumentElement.ChildNodes.Cast<XmlElement>().Select(r => String.Join("|", r.ChildNodes.Cast<XmlElement>().Select(c => c.InnerText))).ToList();
            }
        }

        /// <summary>
        /// Runs six cases: every format, with and without a header row. The header holds the raw
        /// variable names, and the second mail must be appended to the first file.
        /// </summary>
        [Test]
        public void CommonFileIsAppendedAcrossRuns([Values("XLS", "CSV", "XML")] string type, [Values] bool header)
        {
            StartWithMetadata(type, "Subject (%SUBJECT%);Saved file name (%FILENAME%)", "AddColumnHeader", header.ToString());
            ArchiveMail(1);
            ArchiveMail(2);

            var expected = new List<string> { "Invoice 42|" + ArchivedName("invoice42"), "Contract: final version|" + ArchivedName("contract7") };
            if (header) expected.Insert(0, "%SUBJECT%|%FILENAME%");
            Assert.That(Rows(Path.Combine(MetadataFolder, "metadata." + type.ToLower())), Is.EqualTo(expected));
            // One file proves that the second run appended rather than writing a new or backup
            // file.
            Assert.That(Directory.GetFiles(MetadataFolder).Length, Is.EqualTo(1));
            if (type == "XML") Assert.That(File.ReadAllText(Path.Combine(MetadataFolder, "metadata.xml")), Does.Contain("<FILENAME>"));
        }

        [Test]
        public void OneFilePerAttachmentBesideIt()
        {
            // With CreateSingleMetadata, each saved attachment gets a CSV beside it named after
            // the attachment plus .csv, so figures.csv yields figures.csv.csv.
            StartWithMetadata("CSV", "Subject (%SUBJECT%)", "CreateSingleMetadata", "True", "Extensions", "pdf; csv");
            Run("folder Inbox\\Projects", "select 1", "click adxRibbonButtonArchiveEmails");

            string folder = Path.Combine(Archive, "2026", "dora@partner.org");
            Assert.That(ArchivedFiles().Select(Path.GetFileName), Is.EquivalentTo(new[] {
                "2026-12-03 report-nov.pdf", "2026-12-03 report-nov.csv", "2026-12-03 figures.csv", "2026-12-03 figures.csv.csv" }));
            Assert.That(File.ReadAllLines(Path.Combine(folder, "2026-12-03 report-nov.csv")), Is.EqualTo(new[] { "%SUBJECT%", "November report" }));
            // The attachment figures.csv must stay equal to its source file and not be overwritten
            // by metadata of the same extension.
            Assert.That(File.ReadAllText(Path.Combine(folder, "2026-12-03 figures.csv")), Is.EqualTo(File.ReadAllText(Path.Combine(Root, "files", "figures.csv"))));
            Assert.That(Directory.Exists(MetadataFolder), Is.False);
        }

        [Test]
        public void CsvQuotesValuesWithSeparatorsQuotesAndLineBreaks()
        {
            string mailbox = Path.Combine(Root, "mailbox.xml");
            // Rewrites mail 1's subject in the fixture so that it holds quotes and a line feed,
            // written as XML entities inside the attribute.
            File.WriteAllText(mailbox, File.ReadAllText(mailbox).Replace("Subject=\"Invoice 42\"", "Subject=\"Say &quot;hi&quot;&#10;now\""));
            StartWithMetadata("CSV", "Date (%DATE%);Subject (%SUBJECT%);All recipients (%TO ALL%)", "AddColumnHeader", "False");
            ArchiveMail(1);

            // Fields holding quotes, a line break or ';' (the joined recipients) are quoted with
            // their inner quotes doubled, and the line feed is kept raw; the plain date stays
            // unquoted and the record ends with CRLF.
            Assert.That(File.ReadAllText(Path.Combine(MetadataFolder, "metadata.csv")),
                Is.EqualTo("2026-11-30;\"Say \"\"hi\"\"\nnow\";\"me@example.com; bob@example.com\"\r\n"));
        }

        /// <summary>
        /// Answering question 1 after a column change sets MakeBackupExcel. The next archive run
        /// moves the old file to a timestamped backup and starts a new file, then clears the flag,
        /// so a third run only appends.
        /// </summary>
        [Test]
        public void ChangedColumnsAskAndAnswer1BacksUpTheFileOnTheNextRun()
        {
            StartWithMetadata("XLS", "Subject (%SUBJECT%);Saved file name (%FILENAME%)");
            ArchiveMail(1);

            var seen = Answering(new Action<Form>[] { form =>
            {
                // Unchecks item 8 of the variable list; the later asserts show that the new file
                // then carries only the %FILENAME% column.
                StartAndConfigTests.Control<CheckedListBox>(form, "chkListExportVariables").SetItemChecked(8, false);
                StartAndConfigTests.Control<Button>(form, "btnOK").PerformClick();
            }, form => StartAndConfigTests.Control<Button>(form, "btnAnswer1").PerformClick() },
                "click adxRibbonButtonArchiveConfig");
            Assert.That(seen, Has.Member(Text("customAskTitle")));
            Assert.That(Setting(Profile("Standard"), "MakeBackupExcel"), Is.EqualTo("True"));

            ArchiveMail(2);
            string backup = Directory.GetFiles(MetadataFolder).Single(f => Path.GetFileName(f) != "metadata.xls");
            StringAssert.IsMatch(@"^metadata_[0-9_-]+\.xls$", Path.GetFileName(backup));
            Assert.That(Rows(backup), Is.EqualTo(new[] { "%SUBJECT%|%FILENAME%", "Invoice 42|" + ArchivedName("invoice42") }));
            Assert.That(Rows(Path.Combine(MetadataFolder, "metadata.xls")), Is.EqualTo(new[] { "%FILENAME%", ArchivedName("contract7") }));
            Assert.That(Setting(Profile("Standard"), "MakeBackupExcel"), Is.EqualTo("False"));

            ArchiveMail(1);
            // Still two files, because the flag is now false and the run appended to metadata.xls.
            Assert.That(Directory.GetFiles(MetadataFolder).Length, Is.EqualTo(2));
        }
    }
}
