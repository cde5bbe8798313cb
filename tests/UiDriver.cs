using System;
using System.Collections.Generic;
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
            Type type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return (T)field.GetValue(owner);
        }

        /// <summary>Pumps the message loop until value() gives something other than null or false (seconds at most).</summary>
        public static T WaitFor<T>(Func<T> value, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // A ticking timer keeps Mono's message queue waking up for work posted from other threads.
            using (Timer pulse = new Timer { Interval = 50 })
            {
                pulse.Start();
                T v = value();
                while ((v == null || v.Equals(false)) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    v = value();
                }
                return v;
            }
        }

        /// <summary>Raises an event of a control as the user's action would, e.g. Raise(box, "OnValidating", new CancelEventArgs()).</summary>
        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        /// <summary>
        /// Runs action and returns the texts of the message boxes it shows, one per line, answering each with
        /// its default (closing it); null when none shows.
        /// </summary>
        public static string MessageOf(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null)
                    return;
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            };
            timer.Start();
            action();
            timer.Stop();
            return texts.Count == 0 ? null : string.Join("\n", texts);
        }
    }
}
