using System;
using System.Linq;
using System.Windows.Forms;

namespace Tests.Dialogs
{
    // Drives a modal dialog that src opens itself: once a form of type T is open, act on it.
    static class Modal
    {
        public static void When<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                timer.Stop();
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        // Runs a real message loop (which raises Application.Idle, unlike DoEvents) for a while.
        public static void RunLoop(int ms = 500)
        {
            using (var f = new Form { ShowInTaskbar = false, Size = new System.Drawing.Size(10, 10) })
            {
                var t = new Timer { Interval = ms };
                t.Tick += (s, e) => { t.Stop(); f.Close(); };
                t.Start();
                f.ShowDialog();
                t.Dispose();
            }
        }

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
             .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
    }
}
