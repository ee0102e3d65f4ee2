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
    /// Drives the program's windows as a user does: buttons are clicked, keys pressed and the
    /// window's own message loop is pumped until the program has done its part.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Starts each test as a new run of the program: in the folder it works in (the test's
        /// output folder, where the build lays what the program needs), with its static state new.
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

        /// <summary>
        /// Swaps the disc in the optical-drive stand-in (stubs/winmm/with-disc): the drive then
        /// holds just these files, read-only as on a CD, each holding its own name.
        /// </summary>
        public static void InsertDisc(params string[] names)
        {
            string drive = Environment.GetEnvironmentVariable("UTILITY22_CDROM");
            foreach (string old in Directory.GetFiles(drive))
                File.Delete(old);
            foreach (string name in names)
            {
                File.WriteAllText(Path.Combine(drive, name), name);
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
    }
}
