using System;
using System.Windows.Forms;

namespace PELLARIO.UI.ExtremeFisheye
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the thread that owns the control, waiting for it there. Once the control's
        /// window is gone, as when the form closes while a video plays, the action is dropped.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (!control.InvokeRequired)
            {
                action();
                return;
            }
            try
            {
                control.Invoke(action);
            }
            catch (InvalidOperationException) when (!control.IsHandleCreated)
            {
                // The window was destroyed after the check.
            }
        }
    }
}
