/*
 * Handles the admin login postback. It refuses empty fields, then looks up Admin_User rows by user
 * name. It accepts only when exactly one row matches and the typed password derives to the stored
 * PBKDF2 value. On success it keeps an Admin_User loaded by id in Session["CurrentAdmin"], sets
 * the userName and pwd cookies, and redirects to index.aspx. Otherwise it writes a message to
 * lblMsg.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI.WebControls;

namespace Web.UI
{
    /// <summary>
    /// 管理员登录
    /// </summary>
    public class Login : BaseAdminPage
    {
        protected TextBox txtUserName;
        protected TextBox txtPwd;
        protected Label lblMsg;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string pwd = txtPwd.Text;
            if (userName == "" || pwd == "")
            {
                lblMsg.Text = "请输入用户名和密码";
                return;
            }
            DataTable dt = new student.BLL.Admin_User().GetList(string.Format("Userid='{0}'", EscapeSql(userName))).Tables[0];
            // No row, several rows or a wrong password all give the same message.
            if (dt.Rows.Count != 1 || !PasswordMatches(pwd, dt.Rows[0]["PassWord"].ToString()))
            {
                lblMsg.Text = "用户名或密码错误";
                return;
            }
            Session["CurrentAdmin"] = new student.BLL.Admin_User(Convert.ToInt32(dt.Rows[0]["id"]));
            Response.Cookies["userName"].Value = userName;
            Response.Cookies["pwd"].Value = dt.Rows[0]["PassWord"].ToString();     // 存库中的散列值,不存口令本身
            Response.Redirect("index.aspx");
        }

        /// <summary>
        /// 口令是否与库中的值相符;库中存 "盐:PBKDF2-HMAC-SHA256(口令, 盐, 100000 次, 32 字节) 的十六进制"
        /// </summary>
        private static bool PasswordMatches(string pwd, string stored)
        {
            int colon = stored.IndexOf(':');
            if (colon == -1) return false;
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pwd, Encoding.ASCII.GetBytes(stored.Substring(0, colon)), 100000, HashAlgorithmName.SHA256))
            {
                // The 32 derived bytes become 64 hex digits once BitConverter's dashes are
                // removed, and the comparison ignores case, so upper or lower case stored hex both
                // match.
                return BitConverter.ToString(kdf.GetBytes(32)).Replace("-", "").Equals(stored.Substring(colon + 1), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
