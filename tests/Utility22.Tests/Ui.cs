using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono is single-threaded: the tests that make forms run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
