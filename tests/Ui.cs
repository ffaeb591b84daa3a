using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: starts C_Form1 as Program.Main does, reaches
    /// its controls and handlers by name, and pumps the message loop so its timers run.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static C_Form1 StartProgram()
        {
            // The program starts from its output folder, where the data files are.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            C_Form1 form = new C_Form1();
            form.Show();
            Pump(() => form.Visible, 5000);
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, Any);
            return (T)field.GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string name, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(name, Any).SetValue(target is Type ? null : target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethod(name, Any).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Selects a page of the main window's tab control, as a user's click on its tab does.
        /// </summary>
        public static void SelectTab(C_Form1 form, string page)
        {
            Get<TabControl>(form, "tabControl1").SelectedTab = Get<TabPage>(form, page);
        }

        /// <summary>
        /// The user message in slot n, in the language the program loaded.
        /// </summary>
        public static string UserMsg(C_Form1 form, int n)
        {
            return Get<language>(form, "my_language").UserMsgListMsg[n];
        }

        public static void Click(object form, string name)
        {
            object item = Get<object>(form, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false when the time ran out.
        /// </summary>
        public static bool Pump(Func<bool> until, int timeout_ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (!until())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs action, which may open modal windows; while they are open, handle is called on
        /// every tick of the message loop with each open form, until it returns true.
        /// </summary>
        public static void WithModal(Action action, Func<Form, bool> handle)
        {
            bool done = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!done && handle(open))
                    {
                        done = true;
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// The text of a message box that action shows; the box is closed with OK.
        /// </summary>
        public static string MessageFrom(Action action)
        {
            string text = null;
            WithModal(action, open =>
            {
                if (open.GetType().Name != "MessageBoxForm")
                    return false;
                text = Get<string>(open, "msgbox_text");
                open.Close();
                return true;
            });
            return text;
        }
    }
}
