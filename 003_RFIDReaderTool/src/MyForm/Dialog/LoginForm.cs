using RFID7206.Resource;
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.Dialog
{
    /// <summary>
    /// 用户登录
    /// Login to the licence web service (UserLogin.Login). AuthorizeForm shows it before it asks
    /// for a licence while no login is valid. A refused login shows the service's reply (Login's
    /// own ShowBox) and closes the dialog with DialogResult.Cancel.
    /// </summary>
    public class LoginForm : Form
    {
        /// <summary>
        /// 授权服务地址
        /// The service address, from the LicenceServiceUrl setting in App.config
        /// (RFIDReaderTool.exe.config). Login posts to "{url}login".
        /// </summary>
        public static string ServiceUrl = ConfigurationManager.AppSettings["LicenceServiceUrl"];

        private TextBox tb_User = new TextBox { Location = new Point(90, 15), Width = 180 };
        private TextBox tb_Pwd = new TextBox { Location = new Point(90, 45), Width = 180, UseSystemPasswordChar = true };
        private Button btn_Login = new Button { Text = _RC.GetString("Login_Login"), Location = new Point(90, 80) };
        private Button btn_Cancel = new Button { Text = _RC.GetString("Cancel"), Location = new Point(195, 80), DialogResult = DialogResult.Cancel };

        public LoginForm()
        {
            this.Text = _RC.GetString("Login_Title");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(290, 120);
            this.Controls.Add(new Label { Text = _RC.GetString("Login_User"), Location = new Point(15, 18), AutoSize = true });
            this.Controls.Add(new Label { Text = _RC.GetString("Login_Password"), Location = new Point(15, 48), AutoSize = true });
            this.Controls.AddRange(new Control[] { tb_User, tb_Pwd, btn_Login, btn_Cancel });
            this.AcceptButton = btn_Login;
            this.CancelButton = btn_Cancel;
            btn_Login.Click += btn_Login_Click;
        }

        /// <summary>
        /// 登录事件
        /// </summary>
        private void btn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                UserLogin.Login(tb_User.Text.Trim(), tb_Pwd.Text, ServiceUrl);
            }
            catch (Exception ex)
            {
                // The service cannot be reached (HttpUtils.PostHttp throws WebException).
                new ShowBox(_RC.GetString("msg003"), ex.Message).ShowDialog(this);
            }
            this.DialogResult = UserLogin.CheckedIsLogin() ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// 检查登录
        /// True when a login is valid, after asking for one when there is none.
        /// </summary>
        public static bool CheckLogin(IWin32Window owner)
        {
            if (UserLogin.CheckedIsLogin()) { return true; }
            using (LoginForm form = new LoginForm())
            {
                form.ShowDialog(owner);
            }
            return UserLogin.CheckedIsLogin();
        }
    }
}
