using System.Drawing;
using System.Windows.Forms;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class Msg
    {
        public static void ShowInfo(string text)
        {
            // Shown with no owner.
            ShowInfo(text, null);
        }

        /// <summary>The owner when it is a window of this program (a foreign handle owns nothing).</summary>
        private static IWin32Window Owner(IWin32Window owner)
        {
            // Control.FromHandle returns null for a handle that is not a control of this program.
            // Such an owner is dropped and the box is shown unowned.
            return owner != null && Control.FromHandle(owner.Handle) != null ? owner : null;
        }

        public static void ShowInfo(string text, IWin32Window owner)
        {
            MessageBox.Show(Owner(owner), text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string text, IWin32Window owner)
        {
            MessageBox.Show(Owner(owner), text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string text, IWin32Window owner)
        {
            MessageBox.Show(Owner(owner), text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 确认框：OK when the first button (okText, "确定" when empty) is clicked, Cancel otherwise;
        /// with both texts empty it only informs.
        /// </summary>
        public static DialogResult ShowConfirm(string text, string okText, string cancelText, IWin32Window owner)
        {
            using (Form form = new Form())
            {
                form.Text = "确认";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(380, 150);
                Label label = new Label { Text = text, Location = new Point(16, 16), Size = new Size(348, 80) };
                // An empty okText gives "确定".
                Button ok = new Button { Text = string.IsNullOrEmpty(okText) ? "确定" : okText, DialogResult = DialogResult.OK, AutoSize = true, Location = new Point(16, 108) };
                form.Controls.Add(label);
                form.Controls.Add(ok);
                // Enter clicks OK.
                form.AcceptButton = ok;
                // A cancel button is added only when either text is given. With both empty there
                // is only OK, and closing the box with the title bar's close button returns
                // Cancel.
                if (!string.IsNullOrEmpty(okText) || !string.IsNullOrEmpty(cancelText))
                {
                    // An empty cancelText gives "取消" here, because okText was given.
                    Button cancel = new Button { Text = string.IsNullOrEmpty(cancelText) ? "取消" : cancelText, DialogResult = DialogResult.Cancel, AutoSize = true, Location = new Point(200, 108) };
                    form.Controls.Add(cancel);
                    form.CancelButton = cancel;
                }
                // A form shown with ShowDialog is not disposed when it closes, so the using block
                // disposes it after the result is read.
                return form.ShowDialog(Owner(owner));
            }
        }
    }
}
