/*
 * Exercises the CD copy window end to end through the Ui helpers. The constructor gives each test
 * a fresh run and opens the CD window from the main window, and Dispose closes whatever windows
 * are left. A test puts files on the drive with Ui.InsertDisc, types a disc count and presses the
 * continue button. It then pumps the message loop with Ui.WaitFor until the window reaches the
 * expected state. Finally it checks the data folder, the labels, the button captions, the keyboard
 * shortcuts and Quit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Utility22.Tests
{
    /// <summary>
    /// The CD window, with the optical-drive stand-in in place (the README's test command).
    /// </summary>
    public class CdWindowTests : IDisposable
    {
        /// <summary>
        /// Opened anew for every test, since xUnit builds a new instance of the class per test, so
        /// no window state carries over between tests.
        /// </summary>
        private readonly Form2 cd;

        public CdWindowTests()
        {
            // Must run before the window opens, because it resets the static state of Form1 and
            // Form2 and removes any data folder left by an earlier test.
            Ui.FreshRun();
            cd = Ui.OpenCdWindow();
        }

        public void Dispose()
        {
            Ui.CloseWindows();
        }

        /// <summary>
        /// Takes the count as raw text so that empty and non-numeric entries can be tried; btnCont
        /// still reads "Copy Files" at this stage.
        /// </summary>
        private void CopyFiles(string numberOfCds)
        {
            Ui.Get<TextBox>(cd, "CDtb").Text = numberOfCds;
            Ui.Click(cd, "btnCont");
        }

        [Fact]
        public void CopyFilesCopiesTheDataFilesOfEveryDiscThenGetFolderUnpacks()
        {
            // The first disc also carries setup.ini, which the copy must skip: the expected list
            // below has only the data files.
            Ui.InsertDisc("data1.hdr", "data1.cab", "setup.ini");
            CopyFiles("2");
            // With a count of 2 the copy stops after disc one, and btnCD2 becoming enabled is the
            // sign that the window is waiting for the next disc.
            Ui.WaitFor(() => Ui.Get<Button>(cd, "btnCD2").Enabled);
            Assert.StartsWith("Replace CD", Ui.Get<Label>(cd, "lblInfo1").Text);

            // The disc is swapped before btnCD2 is pressed, and the copy of disc two is done when
            // btnCont turns into Get Folder.
            Ui.InsertDisc("data2.cab");
            Ui.Click(cd, "btnCD2");
            Ui.WaitFor(() => Ui.Get<Button>(cd, "btnCont").Text == "Get Folder");

            string[] copied = Directory.GetFiles(Form2.dataFolder);
            // Sorting the names makes the check independent of the order Directory.GetFiles
            // returns.
            Assert.Equal(new[] { "data1.cab", "data1.hdr", "data2.cab" }, copied.Select(Path.GetFileName).OrderBy(n => n));
            // The drive's files are read-only, so the copies must have that flag cleared.
            Assert.All(copied, file => Assert.False(new FileInfo(file).IsReadOnly));
            Assert.Equal("", Ui.Get<Label>(cd, "lblErr1").Text);

            Ui.AssertGetFolderUnpacks(cd);
        }

        /// <summary>
        /// "", "x" and "10" are all refused before anything is copied: the caption stays "Copy
        /// Files" and no data folder is created.
        /// </summary>
        [Theory]
        [InlineData("", "Number of CDs in set not entered")]
        [InlineData("x", "Invalid number of CDs")]
        [InlineData("10", "Invalid number of CDs")]
        public void WrongNumberOfCdsIsRefused(string numberOfCds, string message)
        {
            Ui.InsertDisc("data1.cab");
            CopyFiles(numberOfCds);

            Assert.StartsWith(message, Ui.Get<Label>(cd, "lblErr1").Text);
            Assert.Equal("Copy Files", Ui.Get<Button>(cd, "btnCont").Text);
            Assert.False(Directory.Exists(Form2.dataFolder));
        }

        [Fact]
        public void DiscWithoutDataFilesEndsInItsMessage()
        {
            Ui.InsertDisc("setup.ini");
            CopyFiles("1");
            // Any error text is taken as the sign that the copy has ended.
            Ui.WaitFor(() => Ui.Get<Label>(cd, "lblErr1").Text != "");

            Assert.StartsWith("No data* files found", Ui.Get<Label>(cd, "lblErr1").Text);
            // The data folder exists but is empty, so it is created before the search for data
            // files fails.
            Assert.Empty(Directory.GetFiles(Form2.dataFolder));
        }

        [Fact]
        public void AltXAltDAndCtrlAltQOnTheCdWindow()
        {
            // Alt+X drops the version from the title, while Alt+D is refused here and debugFlag
            // stays false. Ctrl+Alt+Q then disposes the window.
            Ui.Key(cd, Keys.Alt | Keys.X);
            Assert.Equal("Utility22", cd.Text);

            Ui.Key(cd, Keys.Alt | Keys.D);
            Assert.Equal("This keystroke is not available on this Form.", Ui.Get<Label>(cd, "lblErr1").Text);
            Assert.False(Form1.debugFlag);

            Ui.Key(cd, Keys.Control | Keys.Alt | Keys.Q);
            Assert.True(cd.IsDisposed);
        }

        [Fact]
        public void QuitClosesTheCdWindowAndTheMainWindow()
        {
            // Last() picks the newest main window, which is the one the constructor opened.
            Form1 main = Application.OpenForms.OfType<Form1>().Last();

            Ui.Click(cd, "btnQuit");

            Assert.True(cd.IsDisposed);
            Assert.True(main.IsDisposed);
        }
    }
}
