/*
 * Checks the main window on its own: its caption, its description label, the Alt+X and Alt+D
 * toggles, and Quit. The constructor resets the program's static state, because debugFlag is
 * static and would otherwise carry over from one test to the next.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace Utility22.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            Ui.FreshRun();
        }

        [Fact]
        public void StartShowsTitleAndDescription()
        {
            using (Form1 main = new Form1())
            {
                main.Show();
                // Reading the text from the form's resources keeps the test in step with the
                // resource file; only the mention of data1.cab is fixed.
                string description = new ComponentResourceManager(typeof(Form1)).GetString("lblDetail1.Text");

                Assert.True(main.Visible);
                Assert.Equal("Utility22 v1.0", main.Text);
                Assert.Contains("data1.cab", description);
                Assert.Equal(description, Ui.Get<Label>(main, "lblDetail1").Text);
            }
        }

        [Fact]
        public void AltXAndAltDToggleTitleAndDebugMode()
        {
            using (Form1 main = new Form1())
            {
                main.Show();

                // Each key is pressed twice, so the second press must restore the caption.
                Ui.Key(main, Keys.Alt | Keys.X);
                Assert.Equal("Utility22", main.Text);
                Ui.Key(main, Keys.Alt | Keys.X);
                Assert.Equal("Utility22 v1.0", main.Text);

                // Debug mode sets the static Form1.debugFlag and appends " - Debug Mode" to the
                // title.
                Ui.Key(main, Keys.Alt | Keys.D);
                Assert.True(Form1.debugFlag);
                Assert.Equal("Utility22 v1.0 - Debug Mode", main.Text);
                Ui.Key(main, Keys.Alt | Keys.D);
                Assert.False(Form1.debugFlag);
                Assert.Equal("Utility22 v1.0", main.Text);
            }
        }

        [Fact]
        public void QuitClosesMainWindow()
        {
            // No using block here, because Quit itself is expected to dispose the window.
            Form1 main = new Form1();
            main.Show();

            Ui.Click(main, "btnQuit");

            Assert.True(main.IsDisposed);
        }
    }
}
