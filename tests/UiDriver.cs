using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NORDENIA.Client.UIManager.Tests
{
    /// <summary>Drives forms as a user would: private designer fields, clicks, and the text of the message box they raise.</summary>
    static class UiDriver
    {
        /// <summary>
        /// The test host's base directory lacks the trailing separator that an exe's has, and the client
        /// appends file names to it: put the ini where the client then looks for it.
        /// </summary>
        static UiDriver()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!dir.EndsWith("/"))
                System.IO.File.Copy(System.IO.Path.Combine(dir, "NORDENIA.ini"), dir + "NORDENIA.ini", true);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Pumps the message loop until value() gives something other than null or false (10 s at most).</summary>
        public static T WaitFor<T>(Func<T> value)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            T v = value();
            while ((v == null || v.Equals(false)) && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
                v = value();
            }
            return v;
        }

        /// <summary>Validates a box as leaving it does.</summary>
        public static void Validate(Control box)
        {
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
        }

        /// <summary>Runs action and returns the text of the first message box it shows (closing it), or null when none shows.</summary>
        public static string MessageOf(Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null)
                    return;
                timer.Stop();
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }
    }
}
