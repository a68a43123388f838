/*
 * Resolves the signed-in admin for admin pages during page init. OnInit calls Islogin, which takes
 * the admin from session or rebuilds it from the userName and pwd cookies by looking up a matching
 * user row, then stores it in session. Requests with neither a session nor a cookie are redirected
 * to Login.aspx, except on Login.aspx itself. CheckAdminSetting relies on CurrentAdmin being set
 * and tests its comma-delimited Power string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web.UI
{
    public class BaseAdminPage : System.Web.UI.Page
    {
        protected int PageSize = 10;

        /// <summary>
        /// Stays null on Login.aspx when there is neither a session value nor a userName cookie.
        /// </summary>
        protected student.BLL.Admin_User CurrentAdmin;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Islogin();        
        }

        public void Islogin()
        {
            if (Session["CurrentAdmin"] != null)
            {
                CurrentAdmin = (student.BLL.Admin_User)Session["CurrentAdmin"];
                Session["CurrentAdmin"] = CurrentAdmin;
            }
            else
            {
                if (Request.Cookies["userName"] == null)
                {
                    if (Request.RawUrl.IndexOf("Login.aspx") == -1)
                    {
                        Response.Redirect("Login.aspx?");
                    }
                }
                else
                {
                    string userName = Request.Cookies["userName"].Value;
                    string pwd = Request.Cookies["pwd"].Value;
                    DataTable dt = new student.BLL.Admin_User().GetList(string.Format("Userid='{0}' and PassWord='{1}'", EscapeSql(userName), EscapeSql(pwd))).Tables[0];
                    // Only exactly one matching row counts as a login. Zero or several rows clear
                    // both cookies and redirect to Login.aspx.
                    if (dt.Rows.Count == 1)
                    {
                        CurrentAdmin = new student.BLL.Admin_User(Convert.ToInt32(dt.Rows[0]["id"]));
                        Session["CurrentAdmin"] = CurrentAdmin;
                        // A cookie login that lands on Login.aspx is sent on to index.aspx.
                        if (Request.RawUrl.IndexOf("Login.aspx") != -1)
                        {
                            Response.Redirect("index.aspx");
                        }
                    }
                    else
                    {
                        Response.Cookies["userName"].Value = null;
                        Response.Cookies["pwd"].Value = null;
                        // An Expires date a day in the past makes the browser drop the cookie.
                        Response.Cookies["userName"].Expires = DateTime.Now.AddDays(-1);
                        Response.Cookies["pwd"].Expires = DateTime.Now.AddDays(-1);
                        Response.Redirect("Login.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        protected static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        /// <param name="code"></param>
        protected void CheckAdminSetting(int code)
        {
            // Commas on both sides mean code 3 matches ",1,3," but not ",13,". Power therefore
            // needs a leading and a trailing comma.
            if(CurrentAdmin.Power.IndexOf("," + code.ToString() + ",") == -1)        //--管理员页面和权限控制
            {
                Response.Redirect("message.aspx?action=rolecuo");
            }
        }
    }
}
