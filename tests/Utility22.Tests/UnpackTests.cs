/*
 * Tests the unpack paths that skip copying from discs. One path is Alt+U on the CD window over a
 * data folder laid out as an earlier copy. The other is the main window's Upgrade button, fed a
 * self-extracting archive built with the 7z command line. Each file or folder dialog is answered
 * with Ui.AnswerDialog before the click that opens it, because the dialog blocks until the timer
 * answers it. Successful runs end in Ui.AssertGetFolderUnpacks, and refusals check the error label
 * and the unchanged files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Utility22.Tests
{
    /// <summary>
    /// Unpacking data1.cab with the stand-ins for i6comp.exe and UniExtract.exe (stubs/).
    /// </summary>
    public class UnpackTests : IDisposable
    {
        public UnpackTests()
        {
            Ui.FreshRun();
        }

        public void Dispose()
        {
            Ui.CloseWindows();
        }

        /// <summary>
        /// The data folder as an earlier copy from the CDs left it.
        /// </summary>
        private static Form2 OpenCdWindowAfterEarlierCopy()
        {
            // The data?.* pattern copies names such as data1.cab and data1.hdr but leaves
            // setup.ini behind, as a real copy would.
            Directory.CreateDirectory(Form2.dataFolder);
            foreach (string file in Directory.GetFiles(Path.Combine(Ui.Data, "Disk1"), "data?.*"))
                File.Copy(file, Path.Combine(Form2.dataFolder, Path.GetFileName(file)));
            return Ui.OpenCdWindow();
        }

        /// <summary>
        /// Makes an upgrade .exe (a 7-Zip self-extracting archive) of the given entries of data/.
        /// </summary>
        private static string MakeUpgrade(string folder, string entry)
        {
            string exe = Path.Combine(Ui.NewFolder(), "upgrade.exe");
            // Builds "7z a -sfx "<exe>" <entry>". The exe path is quoted because the temp path may
            // hold spaces, and the entry is resolved against WorkingDirectory. With folder "" and
            // entry "Disk1", the archive holds the Disk1 folder; with "Disk1" and "setup.ini", it
            // holds just setup.ini.
            ProcessStartInfo sevenZip = new ProcessStartInfo("7z", "a -sfx \"" + exe + "\" " + entry);
            sevenZip.WorkingDirectory = Path.Combine(Ui.Data, folder);
            sevenZip.UseShellExecute = false;
            sevenZip.RedirectStandardOutput = true;
            using (Process process = Process.Start(sevenZip))
            {
                // Draining the redirected output before WaitForExit keeps 7z from blocking on a
                // full pipe.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            return exe;
        }

        [Fact]
        public void AltUUnpacksTheDataFolderAnEarlierCopyLeft()
        {
            Form2 cd = OpenCdWindowAfterEarlierCopy();
            // Alt+U skips the copy and moves straight to Get Folder over the existing data folder.
            Ui.Key(cd, Keys.Alt | Keys.U);
            Assert.Equal("Get Folder", Ui.Get<Button>(cd, "btnCont").Text);

            Ui.AssertGetFolderUnpacks(cd);
            Assert.Equal("", Ui.Get<Label>(cd, "lblErr1").Text);
        }

        [Fact]
        public void NonEmptyTargetIsRefusedAndNothingUnpacked()
        {
            Form2 cd = OpenCdWindowAfterEarlierCopy();
            Ui.Key(cd, Keys.Alt | Keys.U);
            string target = Ui.NewFolder();
            // One file makes the target non-empty; after the refusal it must still hold only
            // keep.txt, and the button stays enabled so the user can try again.
            File.WriteAllText(Path.Combine(target, "keep.txt"), "mine");
            Ui.AnswerDialog(target);
            Ui.Click(cd, "btnCont");

            Assert.StartsWith("The selected folder is not empty", Ui.Get<Label>(cd, "lblErr1").Text);
            Assert.Equal(new[] { Path.Combine(target, "keep.txt") }, Directory.GetFileSystemEntries(target));
            Assert.True(Ui.Get<Button>(cd, "btnCont").Enabled);
        }

        [Fact]
        public void UpgradeKeepsTheDataFilesOfDisk1AndUnpacksThem()
        {
            string upgrade = MakeUpgrade("", "Disk1");
            // the program's folder may hold "data" in its path: only the file names count
            Form1.upgradeFolder = Path.Combine(Ui.NewFolder(), "gamedata", "upgradeFolder");
            Form1 main = new Form1();
            main.Show();
            // The answer is armed before the click, because the click shows the dialog modally.
            Ui.AnswerDialog(upgrade);
            Ui.Click(main, "btnUpgrade");
            // btnCDs changing to "OK" is the sign that the upgrade was accepted.
            Assert.Equal("OK", Ui.Get<Button>(main, "btnCDs").Text);

            Ui.Click(main, "btnCDs");
            Form2 cd = Application.OpenForms.OfType<Form2>().Last();
            // Only the three data files of Disk1 are kept in disk1Folder; setup.ini from the
            // archive is dropped.
            Assert.Equal(new[] { "data1.cab", "data1.hdr", "data2.cab" },
                Directory.GetFiles(Form1.disk1Folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("Get Folder", Ui.Get<Button>(cd, "btnCont").Text);

            Ui.AssertGetFolderUnpacks(cd);
        }

        [Fact]
        public void UpgradeThatIsNotAnExeOrHasNoDisk1IsRefused()
        {
            Form1 main = new Form1();
            main.Show();
            // A non-.exe file is refused at once, and btnCDs keeps its "CD/s" caption.
            Ui.AnswerDialog(Path.Combine(Ui.Data, "Disk1", "setup.ini"));
            Ui.Click(main, "btnUpgrade");
            Assert.StartsWith("Incorrect file type - should be .exe.", Ui.Get<Label>(main, "lblErr1").Text);
            Assert.Equal("CD/s", Ui.Get<Button>(main, "btnCDs").Text);

            // This is a real .exe but it has no Disk1 folder. The refusal appears only once btnCDs
            // is pressed, and no CD window opens.
            Ui.AnswerDialog(MakeUpgrade("Disk1", "setup.ini"));
            Ui.Click(main, "btnUpgrade");
            Ui.Click(main, "btnCDs");
            Assert.StartsWith("Invalid upgrade file selected.", Ui.Get<Label>(main, "lblErr1").Text);
            Assert.Empty(Application.OpenForms.OfType<Form2>());
        }
    }
}
