using System;
using System.Data;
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
            DataTable dt = new student.BLL.Admin_User().GetList(string.Format("Userid_25175='{0}' and PassWord_25175='{1}'", userName.Replace("'", "''"), pwd.Replace("'", "''"))).Tables[0];
            if (dt.Rows.Count != 1)
            {
                lblMsg.Text = "用户名或密码错误";
                return;
            }
            Session["CurrentAdmin"] = new student.BLL.Admin_User(Convert.ToInt32(dt.Rows[0]["id"]));
            Response.Cookies["userName"].Value = userName;
            Response.Cookies["pwd"].Value = pwd;
            Response.Redirect("index.aspx");
        }
    }
}
