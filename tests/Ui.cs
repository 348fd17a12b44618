/*
 * Runs the windows under test on one shared background STA thread with its own message loop. A
 * hidden form made on that thread is the target for marshalling: Do and Post send work to it with
 * and without waiting, WaitFor polls conditions there, and Get and Call reach private members by
 * reflection. Constructing a Ui starts the thread on first use, then shows MainDialog and blocks
 * until it is displayed. Dispose closes every open form except the hidden one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace velvaRix.Tests
{
    /// <summary>
    /// Shows the program's main window, with the monitor stand-in under it, on the one UI thread
    /// that all tests share (Mono's Windows Forms driver takes one message loop at a time).
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public MainDialog Main;
        /// <summary>
        /// Created once and kept across Ui instances. Do, Post and WaitFor use it without a null
        /// check, so a Ui must be constructed first.
        /// </summary>
        private static Form s_pump;
        private static readonly object s_lock = new object();

        private static Form Pump()
        {
            lock (s_lock)
            {
                if (s_pump == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        s_pump = new Form();
                        // Reading Handle creates the window handle on this thread, so callers can
                        // Invoke on the form before Application.Run starts.
                        IntPtr hWnd = s_pump.Handle;
                        ready.Set();
                        // The loop has no main form, so closing test forms never ends it.
                        Application.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    // Holds the caller until s_pump exists and has a handle.
                    ready.WaitOne();
                }
                return s_pump;
            }
        }

        public Ui()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Pump().Invoke((Action)(() =>
            {
                Main = new MainDialog();
                Main.Shown += (s, e) => shown.Set();
                Main.Show();
            }));
            if (!shown.WaitOne(30000))
                throw new TimeoutException("main window not shown");
        }

        public T Do<T>(Func<T> func)
        {
            return (T)s_pump.Invoke(func);
        }

        public void Do(Action action)
        {
            s_pump.Invoke(action);
        }

        /// <summary>Starts an action that may open a modal dialog, without waiting for it.</summary>
        public void Post(Action action)
        {
            // BeginInvoke returns at once, so a ShowDialog inside the action does not block the
            // test thread, which can then use WaitForForm.
            s_pump.BeginInvoke(action);
        }

        /// <summary>
        /// Runs the condition on the UI thread every 100 ms and returns false on timeout. The
        /// default of 20000 ms allows about 200 checks.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int lMilliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(lMilliseconds);
            while (DateTime.Now < end)
            {
                if (Do(condition))
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>The last open form of the type, once it is there.</summary>
        public TForm WaitForForm<TForm>() where TForm : Form
        {
            TForm form = null;
            WaitFor(() => (form = Application.OpenForms.OfType<TForm>().LastOrDefault()) != null);
            return form;
        }

        public static T Get<T>(object obj, string sName)
        {
            // Only fields declared on the runtime type are found, not private fields of base
            // classes. An unknown name makes GetField return null, which then throws.
            return (T)obj.GetType().GetField(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static void Call(object obj, string sName, params object[] args)
        {
            obj.GetType().GetMethod(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        public static string TempFile(string sExtension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + sExtension);
        }

        public void Dispose()
        {
            try
            {
                Do(() =>
                {
                    Main.Close();
                    // ToArray copies the list first, since closing forms changes OpenForms during
                    // the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form != s_pump)
                            form.Close();
                });
                // Exceptions from closing or waiting are swallowed, so Dispose never throws.
                WaitFor(() => Main.IsDisposed, 10000);
            }
            catch (Exception)
            {
            }
        }
    }
}
