using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// One UI thread for the whole test run, as the program has its main thread: forms are made
    /// and driven on it. Message boxes that pop up on it are recorded and answered OK.
    /// </summary>
    public static class Ui
    {
        static Form host;
        static readonly List<string> messages = new List<string>();

        static Ui()
        {
            // The thread touches no static member of Ui: that would wait for this constructor.
            Form form = null;
            List<string> seen = messages;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                if (!FontLibrary.IsInit)
                    FontLibrary.Init();
                form = new Form();
                IntPtr handle = form.Handle;
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    foreach (MessageBox box in Application.OpenForms.OfType<MessageBox>().ToList())
                    {
                        lock (seen)
                            seen.Add(box.Message);
                        box.ClosePopup("OK");
                    }
                };
                closer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            host = form;
        }

        public static void Run(Action action)
        {
            host.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)host.Invoke(func);
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting, for calls that open a modal popup.
        /// </summary>
        public static void Begin(Action action)
        {
            host.BeginInvoke(action);
        }

        /// <summary>
        /// Lets the UI thread work until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Clicks a control as the mouse does, raising its Click event.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The control of that name anywhere under the parent.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// The texts of the message boxes shown since the last call.
        /// </summary>
        public static List<string> TakeMessages()
        {
            lock (messages)
            {
                List<string> taken = new List<string>(messages);
                messages.Clear();
                return taken;
            }
        }
    }
}
