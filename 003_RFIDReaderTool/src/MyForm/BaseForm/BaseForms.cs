using System;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.BaseForm
{
    /// <summary>
    /// 窗体基类
    /// Base of the tool's forms: the panels that the main window embeds (AppForm, ReadForm) and,
    /// through SubBaseForm, its dialogs. A panel sets its own border and colours.
    /// </summary>
    public class BaseForms : Form
    {
        /// <summary>
        /// 在窗体线程上执行
        /// A control is changed on its form's thread only (under Mono, X calls from several threads
        /// deadlock): from another thread the action is posted with BeginInvoke. Once the form is
        /// disposed, or when it comes from another thread while the form has no window handle
        /// (closing, or not yet shown), the action is dropped.
        /// </summary>
        protected void OnUI(Action action)
        {
            if (IsDisposed || (InvokeRequired && !IsHandleCreated))
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
