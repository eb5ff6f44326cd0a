/*
 * Queues the action on the control's UI thread without waiting for it, always passing null as its
 * string.
 */
namespace NetUtilities
{
    using System;
    using System.Windows.Forms;

    public class AsyncRunner
    {
        public static void RunOnUiThread(Control control, Action<string> action)
        {
            control.BeginInvoke(action, new object[] { null });
        }
    }
}
