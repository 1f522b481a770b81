using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VelsaLin.Tests
{
    /// <summary>
    /// Drives the program as the tests need it: the data folder, the controller state file and the
    /// event log of the stand-ins (named by tests/run.sh), the main form and its private members.
    /// </summary>
    static class App
    {
        public static string Data
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/MelraRenPremium/"; }
        }

        /// <summary>
        /// Replaces the controller state file at once, so no poll reads it half written.
        /// </summary>
        public static void Controllers(params string[] lines)
        {
            string file = Environment.GetEnvironmentVariable("XINPUT_STATE");
            File.WriteAllLines(file + ".new", lines);
            rename(file + ".new", file);
        }

        [DllImport("libc")]
        private static extern int rename(string from, string to);

        public static string[] Events()
        {
            string log = Environment.GetEnvironmentVariable("WINSTUB_LOG");
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        public static void ClearEvents()
        {
            File.WriteAllText(Environment.GetEnvironmentVariable("WINSTUB_LOG"), "");
        }

        /// <summary>
        /// A first start: no data folder, English, one controller at rest, no events.
        /// </summary>
        public static void Reset()
        {
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
            translations.curLangIndex = 0;
            ConfigsCache.clear();
            Controllers("0 0 0 0 0 0 0");
            ClearEvents();
        }

        /// <summary>
        /// Runs the job on a first start and closes the program again before the test ends (the
        /// test framework waits for the workers the job started).
        /// </summary>
        public static void Run(Action<MainForm> job)
        {
            // The test runner holds pool threads beside the program's worker loops; with the
            // pool's minimum of one thread per core the controller's polling timer would wait
            // for the pool to grow, and a short tap would pass unread.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 16), ports);
            Reset();
            MainForm form = Open();
            try
            {
                job(form);
            }
            finally
            {
                Close(form);
            }
        }

        public static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            Pump(300);
            return form;
        }

        public static void Close(MainForm form)
        {
            if (form.IsDisposed) return;
            foreach (string worker in new[] { "keyboardWorker", "mouseWorker", "appScannerWorker" })
                Get<System.ComponentModel.BackgroundWorker>(form, worker).CancelAsync();
            WaitFor(() => new[] { "keyboardWorker", "mouseWorker", "appScannerWorker" }.All(w => !Get<System.ComponentModel.BackgroundWorker>(form, w).IsBusy));
            Call(form, "releaseXInputDevices");
            Get<NotifyIcon>(form, "notifyIcon1").Visible = false;
            form.Dispose();
            Pump(50);
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null) return (T)field.GetValue(target is Type ? null : target);
            return (T)type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target is Type ? null : target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static bool WaitFor(Func<bool> condition, int ms = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }

    /// <summary>
    /// Answers the message boxes that open while it lives, and keeps their texts.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Dialogs(DialogResult answer = DialogResult.OK)
        {
            Answer = answer;
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add(App.Get<string>(box, "msgbox_text"));
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
