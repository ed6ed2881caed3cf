using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The programs' windows share one X display and static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives forms the way their menus and buttons do: private handlers by name, the message
    /// loop pumped while waiting, and modal boxes answered from a timer.
    /// </summary>
    static class Ui
    {
        static System.Windows.Forms.Timer pending;

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            foreach (MethodInfo m in type.GetMethods(All))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                    return m.Invoke(target is Type ? null : target, args);
            }
            throw new MissingMethodException(type.Name, method);
        }

        /// <summary>
        /// Calls a click handler with the arguments a click passes.
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target as Type ?? target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(name, All);
                if (f != null)
                    return (T)f.GetValue(target is Type ? null : target);
            }
            throw new MissingFieldException(target.ToString(), name);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Once a visible form that matches opens (a modal box the next call shows), hands it to
        /// answer, on the message loop of that box.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            // One answer waits at a time: one left from a test whose box never came goes.
            if (pending != null)
                pending.Dispose();
            System.Windows.Forms.Timer timer = pending = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes the next message box and returns a function telling whether one was shown.
        /// </summary>
        public static Func<bool> CloseMessageBox()
        {
            bool shown = false;
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f => { shown = true; f.Close(); });
            return () => shown;
        }
    }
}
