using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// TimerRun keeps static state: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesktopTimer.Tests
{
    /// <summary>
    /// Starts the program's FormMain as Main does, on a clean save folder and clean static state.
    /// </summary>
    static class App
    {
        public static readonly string SaveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Desktop Timer";

        /// <summary>
        /// Mono's Windows Forms sets up its X11 driver, fonts and modal loops on first use. FormMain first uses them on
        /// two threads at once (the splash has a thread of its own), and a CI test host once crashed in its first test
        /// with the splash's thread running: set them up here, one thread after the other, before the first FormMain.
        /// </summary>
        static App()
        {
            Thread thread = new Thread(delegate ()
            {
                Form dialog = new Form();
                dialog.Controls.Add(new Label { Text = "dialog" });
                dialog.Shown += delegate { dialog.Close(); };
                dialog.ShowDialog();
                dialog.Dispose();
            });
            thread.Start();
            thread.Join();
            Form form = new Form();
            form.Controls.Add(new Label { Text = "window" });
            form.Show();
            Pump(100);
            form.Dispose();
        }

        public static FormMain Start()
        {
            FormMain main = new FormMain();
            // Mono's X11 driver is not safe with two threads taking events at once (it threw "Collection was modified"
            // in Hwnd.AddInvalidArea at a start): rather than fade the splash out from this thread, as the program does,
            // close it on its own thread while this one waits
            FormSplash splash = Field<FormSplash>(main, "fSplash");
            Field<System.Windows.Forms.Timer>(splash, "timerClose").Stop();
            for (DateTime end = DateTime.Now.AddSeconds(20); !splash.IsHandleCreated && DateTime.Now < end; )
                Thread.Sleep(10);
            splash.Invoke(new MethodInvoker(splash.Close));
            Pump(200);
            return main;
        }

        /// <summary>Forgets the timers, options, files and event handlers of earlier tests.</summary>
        public static void Reset()
        {
            if (Directory.Exists(SaveDirectory))
                Directory.Delete(SaveDirectory, true);
            File.Delete(SaveDirectory + "\\opt.ini");
            foreach (TimerRun timer in TimerRun.Timers)
                Field<System.Windows.Forms.Timer>(timer, "timer").Stop(); // ticking on into the next test's modal dialogs
            TimerRun.Timers.Clear();
            TimerRun.ActiveTimer = null;
            TimerRun.opts = new Options();
            foreach (Type type in new Type[] { typeof(TimerRun), typeof(SystemIdle) })
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(null, null);
        }

        /// <summary>On Start, On Stop, On Remove and On Reset act at once.</summary>
        public static void ActAtOnce()
        {
            foreach (OptionsEnum option in new OptionsEnum[] { OptionsEnum.AskStart, OptionsEnum.AskStop, OptionsEnum.AskRemove, OptionsEnum.AskReset })
                TimerRun.opts.Opt[(int)option] = 0;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Runs the action, answering each modal dialog it shows; tells whether it showed one.</summary>
        public static bool Asks(Action action, DialogResult answer)
        {
            return Answering(action, f => f.DialogResult = answer);
        }

        /// <summary>Runs the action, handing each modal dialog it shows to answer; tells whether it showed one.</summary>
        public static bool Answering(Action action, Action<Form> answer)
        {
            bool asked = false;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    asked = true;
                    answer(f);
                }
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                t.Dispose();
            }
            return asked;
        }
    }
}
