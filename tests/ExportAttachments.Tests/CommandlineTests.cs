/*
 * Tests the mode in which attachments are handed to an external program instead of being written
 * to the archive. Program writes a shell script that appends start and end lines to calls.txt.
 * This lets the tests check the arguments passed, whether calls overlap, and whether the temporary
 * file still existed when the program ended. The script's exit code 3 is matched at the end of log
 * lines. The script needs /bin/sh and chmod.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace ExportAttachments.Tests
{
    public class CommandlineTests : HostTest
    {
        private string Calls { get { return Path.Combine(Root, "calls.txt"); } }

        // Notes "start <arguments>", waits, notes "end <arguments>" if $1 is a file, exits with 3.
        private string Program()
        {
            string script = Path.Combine(Root, "program.sh");
            File.WriteAllText(script, "#!/bin/sh\necho \"start $*\" >> '" + Calls + "'\nsleep 1\n[ -f \"$1\" ] && echo \"end $*\" >> '" + Calls + "'\nexit 3\n");
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            return script;
        }

        /// <summary>
        /// An empty result means the program was never started.
        /// </summary>
        private string[] CallLines()
        {
            return File.Exists(Calls) ? File.ReadAllLines(Calls) : new string[0];
        }

        [Test]
        public void RibbonCheckBoxHandsEachAttachmentToTheProgram()
        {
            // Keeps attachment names unchanged and passes a line of variables whose expected
            // expansions are checked below.
            Start("ProcessExe", Program(), "AttachmentArchiveFilename", "%ATT FILENAME%", "MarkArchivedItems", "True",
                "CommandlineVariables", "%PATH% %FILENAME% %ATT COUNT% [%ATT NAMES%] %SUBJECT% %FROM% %USERNAME%");
            // Clicking the checkbox turns the mode on and saves it in the profile. Neither a
            // window nor an archive file is expected.
            Assert.That(Run("click adxRibbonCheckBoxUseCommandline", "folder Inbox", "select 1,2", "click adxRibbonSplitButtonArchive"), Is.Empty);
            Assert.That(Setting(Profile("Standard"), "UseCommandline"), Is.EqualTo("True"));
            Assert.That(ArchivedFiles(), Is.Empty);
            string[] ends = CallLines().Where(l => l.StartsWith("end ")).ToArray();
            // IndexOf(' ', 4) finds the space after the first argument, so the temporary path is
            // cut off with "end ". EquivalentTo is used because the order of the calls is not
            // fixed.
            Assert.That(ends.Select(l => l.Substring(l.IndexOf(' ', 4) + 1)), Is.EquivalentTo(new[] {
                "invoice42.pdf 2 [invoice42.pdf; image001.png] Invoice 42 anna@example.com " + Environment.UserName,
                "contract7.pdf 2 [contract7.pdf; notes.txt] Contract: final version carl@partner.org " + Environment.UserName }));
            // The file handed over lies under the system's temporary folder.
            Assert.That(ends.All(l => l.StartsWith("end " + Path.GetTempPath())));
            // Each call logs OK with the exit code, and each mail is marked archived once.
            Assert.That(LogLines().Count(l => l.Contains(";OK;\"") && l.EndsWith(";3")), Is.EqualTo(2));
            Assert.That(LogLines().Count(l => l.EndsWith(Text("msgArchived"))), Is.EqualTo(2));
        }

        [Test]
        public void ConfigDialogTurnsCommandLineModeOn()
        {
            Start();
            string program = Program();
            Answering(new Action<Form>[] { form =>
            {
                StartAndConfigTests.Control<CheckBox>(form, "chkUseCommandline").Checked = true;
                StartAndConfigTests.Control<TextBox>(form, "txtProcess").Text = program;
                StartAndConfigTests.Control<TextBox>(form, "txtCommandline").Text = "\"%PATH%\"";
                StartAndConfigTests.Control<Button>(form, "btnOK").PerformClick();
            } }, "click adxRibbonButtonArchiveConfig");
            // The ribbon checkbox is expected to follow the setting saved in the dialog.
            Assert.That(Host.Module.adxRibbonCheckBoxUseCommandline.Pressed);
            Assert.That(Run("folder Inbox", "select 1", "click adxRibbonSplitButtonArchive"), Is.Empty);
            Assert.That(CallLines()[1], Does.StartWith("end " + Path.GetTempPath()).And.EndWith("/2026-11-30 invoice42.pdf"));
        }

        [Test]
        public void WaitingAndCleanUpFollowTheProfile()
        {
            Start("UseCommandline", "True", "ProcessExe", Program(), "AttachmentArchiveFilename", "%ATT FILENAME%");
            Run("folder Inbox");
            // One pass runs with SequentialCall and DoNotDeleteTemp both true, the other with both
            // false.
            foreach (bool sequential in new[] { true, false })
            {
                File.Delete(Calls);
                EditProfile(Profile("Standard"), "SequentialCall", sequential.ToString(), "DoNotDeleteTemp", sequential.ToString());
                Run("pick Standard", "select 1,2", "click adxRibbonSplitButtonArchive");
                string[] calls = CallLines();
                // The script sleeps one second, so sequential calls show start and end pairs.
                // Parallel calls start twice before either ends.
                Assert.That(calls.Select(l => l.Substring(0, l.IndexOf(' '))),
                    Is.EqualTo(sequential ? new[] { "start", "end", "start", "end" } : new[] { "start", "start", "end", "end" }), "sequential " + sequential);
                string[] files = calls.Where(l => l.StartsWith("end ")).Select(l => l.Substring(4)).ToArray();
                // Both end lines exist, so the files were there during each call. Afterwards only
                // the kept ones remain.
                Assert.That(files.Select(File.Exists), Is.EqualTo(new[] { sequential, sequential }), "kept " + sequential);
                foreach (string file in files.Where(File.Exists))
                    Directory.Delete(Path.GetDirectoryName(file), true);
                // The log file is kept across passes, so the count grows from 2 to 4.
                Assert.That(LogLines().Count(l => l.EndsWith(";3")), Is.EqualTo(sequential ? 2 : 4));
            }
        }

        [Test]
        public void AMissingProgramIsRefusedAndOneThatCannotStartIsLogged()
        {
            // UseCommandline without a program path.
            Start("UseCommandline", "True");
            // Without a program, the destinationProcess message is shown instead of any call.
            Assert.That(Run("folder Inbox", "select 1", "click adxRibbonSplitButtonArchive"), Is.EqualTo(new[] { Text("destinationProcess") }));
            EditProfile(Profile("Standard"), "ProcessExe", Path.Combine(Root, "no-such-program"));
            // A program path that doesn't exist shows no window but writes one error line. That
            // line contains the path followed by a space and the arguments.
            Assert.That(Run("pick Standard", "click adxRibbonSplitButtonArchive"), Is.Empty);
            Assert.That(LogLines().Single(), Does.Contain(";ERROR;\"Invoice 42\";" + Path.Combine(Root, "no-such-program") + " "));
        }
    }
}
