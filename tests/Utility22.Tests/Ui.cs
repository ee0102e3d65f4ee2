using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Utility22.Tests
{
    /// <summary>
    /// Drives the program's windows as a user does: buttons are clicked, keys pressed, dialogs
    /// answered and the window's own message loop is pumped until the program has done its part.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The test set (data/): disc1 and disc2 hold the files of the InstallShield set whose
        /// cabinets are in Disk1 (made with shared/tools/mkcab.py), beside one other file.
        /// </summary>
        public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// Starts each test as a new run of the program: in the folder it works in (the test's
        /// output folder, where the build lays what the program needs), with its static state new
        /// and no data folder from an earlier test.
        /// </summary>
        public static void FreshRun()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            typeof(Form1).TypeInitializer.Invoke(null, null);
            typeof(Form2).TypeInitializer.Invoke(null, null);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            if (Directory.Exists(Form2.dataFolder))
                Directory.Delete(Form2.dataFolder, true);
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>
        /// Swaps the disc in the optical-drive stand-in (stubs/winmm/with-disc): the drive then
        /// holds just these files of data/Disk1, read-only as on a CD.
        /// </summary>
        public static void InsertDisc(params string[] names)
        {
            string drive = Environment.GetEnvironmentVariable("UTILITY22_CDROM");
            foreach (string old in Directory.GetFiles(drive))
                File.Delete(old);
            foreach (string name in names)
            {
                File.Copy(Path.Combine(Data, "Disk1", name), Path.Combine(drive, name));
                new FileInfo(Path.Combine(drive, name)).IsReadOnly = true;
            }
        }

        /// <summary>
        /// Opens the CD window as the user does: the main window, then its CD/s button.
        /// </summary>
        public static Form2 OpenCdWindow()
        {
            Form1 main = new Form1();
            main.Show();
            Click(main, "btnCDs");
            return Application.OpenForms.OfType<Form2>().Last();
        }

        /// <summary>
        /// Closes the windows that a test left open.
        /// </summary>
        public static void CloseWindows()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.IsDisposed)
                    form.Close();
            }
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static void Key(Form form, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new KeyEventArgs(keys) });
        }

        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out waiting for the window");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next file or folder dialog once it shows, as the user does in Mono's
        /// dialogs: the folder is selected, or the file's path typed in, and OK pressed.
        /// </summary>
        public static void AnswerDialog(string path)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialogForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialogForm == null)
                    return;
                timer.Dispose();
                object dialog = Field(dialogForm.GetType(), dialogForm, "owner");
                FolderBrowserDialog folderDialog = dialog as FolderBrowserDialog;
                if (folderDialog != null)
                {
                    folderDialog.SelectedPath = path;
                    ((Button)Field(typeof(FolderBrowserDialog), dialog, "okButton")).PerformClick();
                }
                else
                {
                    ((ComboBox)Field(typeof(FileDialog), dialog, "fileNameComboBox")).Text = path;
                    ((Button)Field(typeof(FileDialog), dialog, "openSaveButton")).PerformClick();
                }
            };
            timer.Start();
        }

        private static object Field(Type type, object instance, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
        }

        /// <summary>
        /// Presses Get Folder and picks a new empty folder; then the set is unpacked: every file
        /// of both discs in that folder, byte for byte, under its file group's folder (the
        /// top-level files under Root), no loose file at its top but tsstart.dat, and the
        /// completion message shown.
        /// </summary>
        public static void AssertGetFolderUnpacks(Form2 cd)
        {
            string target = NewFolder();
            AnswerDialog(target);
            Click(cd, "btnCont");

            foreach (string disc in new[] { "disc1", "disc2" })
            {
                string discFolder = Path.Combine(Data, disc);
                foreach (string file in Directory.GetFiles(discFolder, "*", SearchOption.AllDirectories))
                {
                    string name = file.Substring(discFolder.Length + 1);
                    string unpacked = Path.Combine(target, name.Contains("/") ? name : Path.Combine("Root", name));
                    Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(unpacked));
                }
            }
            Assert.DoesNotContain(Directory.GetFiles(target), f => Path.GetFileName(f) != "tsstart.dat");
            Assert.StartsWith("Unpacking Completed", Get<Label>(cd, "lblInfo1").Text);
        }
    }
}
