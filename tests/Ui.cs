using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace velvaRix.Tests
{
    /// <summary>
    /// Runs the program's main window on a UI thread of its own, as Program.Main does, with the
    /// monitor stand-in under it.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public MainDialog Main;
        private readonly Thread m_thread;

        public Ui()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            m_thread = new Thread(() =>
            {
                Main = new MainDialog();
                Main.Shown += (s, e) => shown.Set();
                Application.Run(Main);
            });
            m_thread.SetApartmentState(ApartmentState.STA);
            m_thread.IsBackground = true;
            m_thread.Start();
            if (!shown.WaitOne(30000))
                throw new TimeoutException("main window not shown");
        }

        public T Do<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        public void Do(Action action)
        {
            Main.Invoke(action);
        }

        /// <summary>Starts an action that may open a modal dialog, without waiting for it.</summary>
        public void Post(Action action)
        {
            Main.BeginInvoke(action);
        }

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
                Do(() => Main.Close());
            }
            catch (Exception)
            {
            }
            m_thread.Join(10000);
        }
    }
}
