/*
 * Integration tests that run a copy of the admin site in a separate process and drive it over HTTP
 * on loopback. Site is shared by all SiteTests through IClassFixture. It copies adminWeb to a temp
 * directory, rebuilds the database with one admin row, adds check.aspx, and starts run.sh on a
 * free port. It waits for Login.aspx to answer before any test runs, and Dispose kills the host
 * and deletes the copy. Each SiteTests instance has its own cookie container and a client that
 * does not follow redirects. Tests therefore read 302 Location headers and cookies directly and
 * share no session.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace student.Tests
{
    /// <summary>
    /// A copy of the admin site served by run.sh on loopback, with its own database holding one admin
    /// (admin / secret, stored as SecretHash, permissions ",1,3,") and check.aspx, a page that calls CheckAdminSetting(code).
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Salt and hex hash in the salt:hex form that PasswordMatches reads. The tests use it both
        /// as the stored PassWord and as the expected pwd cookie.
        /// </summary>
        public const string SecretHash = "0123456789abcdef:a65c192e8b4400430eef4ef24e88ff036c19b393286a2f49c16cfe26c543f827";
        public readonly string Url;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "student-site-" + Guid.NewGuid().ToString("N"));
        private readonly Process host;

        public Site()
        {
            // Because dir does not exist yet, cp -r makes dir the copy itself rather than a parent
            // of an adminWeb folder.
            Process.Start("cp", string.Format("-r \"{0}\" \"{1}\"", Path.Combine(Database.Root, "adminWeb"), dir)).WaitForExit();
            // The copied database file is removed so that Make starts from an empty file.
            File.Delete(Path.Combine(dir, "App_Data", "student.mdb"));
            // The inserted power ',1,3,' is what the permission test relies on: code 3 is held and
            // code 2 is not.
            Database.Make(Path.Combine(dir, "App_Data", "student.mdb"), "insert into Admin_User(Userid,PassWord,Power) values('admin','" + SecretHash + "',',1,3,')");
            File.WriteAllText(Path.Combine(dir, "check.aspx"),
                "<%@ Page Language=\"C#\" Inherits=\"Web.UI.BaseAdminPage\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object sender, EventArgs e) { CheckAdminSetting(int.Parse(Request.QueryString[\"code\"])); }</script>\n" +
                "<p>code allowed</p>\n");

            // Binding to port 0 lets the OS pick a free port, which is read back and released for
            // run.sh to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            // run.sh runs from the repository root and takes the site directory and port from the
            // SITE and PORT environment variables.
            ProcessStartInfo start = new ProcessStartInfo("bash", "run.sh") { UseShellExecute = false, WorkingDirectory = Database.Root };
            start.EnvironmentVariables["SITE"] = dir;
            start.EnvironmentVariables["PORT"] = port.ToString();
            host = Process.Start(start);

            using (HttpClient client = new HttpClient())
            {
                // Polls every 500 ms. Connection failures are swallowed only while less than three
                // minutes have passed and the host is still running; after that the exception
                // escapes and the fixture fails.
                for (DateTime until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
                {
                    try
                    {
                        if (client.GetAsync(Url + "Login.aspx").Result.StatusCode == HttpStatusCode.OK) break;
                    }
                    catch (AggregateException) when (DateTime.Now < until && !host.HasExited)
                    {
                    }
                }
            }
        }

        public void Dispose()
        {
            // The host is awaited before the delete so the directory is not removed while the
            // server is still stopping.
            Process.Start("kill", host.Id.ToString()).WaitForExit();
            host.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    public class SiteTests : IClassFixture<Site>
    {
        private readonly Site site;
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly HttpClient client;

        public SiteTests(Site site)
        {
            this.site = site;
            // With automatic redirects off, each 302 reaches Location; the container keeps both
            // cookies the site sets and cookies the tests add.
            client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies });
        }

        private HttpResponseMessage Get(string page)
        {
            return client.GetAsync(site.Url + page).Result;
        }

        private static string Location(HttpResponseMessage response)
        {
            // Any status other than 302 Found fails the test here.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return response.Headers.Location.OriginalString;
        }

        private HttpResponseMessage PostLogin(string userName, string pwd)
        {
            // The GET collects the WebForms hidden fields, whose names start with __, so the
            // postback can send them back.
            string form = Get("Login.aspx").Content.ReadAsStringAsync().Result;
            // Field names are the control ids, and posting btnLogin with its text marks the
            // request as a click of that button.
            string body = "txtUserName=" + Uri.EscapeDataString(userName) + "&txtPwd=" + Uri.EscapeDataString(pwd) + "&btnLogin=" + Uri.EscapeDataString("登录");
            // The pattern only matches inputs rendered as name, id, value in that order.
            foreach (Match hidden in Regex.Matches(form, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                body += "&" + hidden.Groups[1].Value + "=" + Uri.EscapeDataString(hidden.Groups[2].Value);
            }
            return client.PostAsync(site.Url + "Login.aspx", new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
        }

        private void SetLoginCookies(string pwd)
        {
            // Sets the cookies as if an earlier login had issued them, without posting the form.
            cookies.Add(new Uri(site.Url), new Cookie("userName", "admin"));
            cookies.Add(new Uri(site.Url), new Cookie("pwd", pwd));
        }

        [Fact]
        public void GuardSendsVisitorWithoutCookieToLogin()
        {
            // An unauthenticated request is expected to redirect to Login.aspx with an empty query
            // string.
            Assert.Equal("/Login.aspx?", Location(Get("index.aspx")));
        }

        [Fact]
        public void LoginRefusesWrongPasswordOrEmptyFieldAndLetsTheAdminIn()
        {
            HttpResponseMessage wrong = PostLogin("admin", "guess");
            Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
            Assert.Contains("用户名或密码错误", wrong.Content.ReadAsStringAsync().Result);
            // The empty password is refused by the first check in btnLogin_Click, before any
            // database lookup.
            Assert.Contains("请输入用户名和密码", PostLogin("admin", "").Content.ReadAsStringAsync().Result);

            Assert.Equal("/index.aspx", Location(PostLogin("admin", "secret")));
            CookieCollection set = cookies.GetCookies(new Uri(site.Url));
            Assert.Equal("admin", set["userName"].Value);
            // The pwd cookie carries the stored salt:hex value, not the typed password.
            Assert.Equal(Site.SecretHash, set["pwd"].Value);
            Assert.Contains("欢迎,admin", Get("index.aspx").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void ValidCookiesAloneSignTheAdminIn()
        {
            SetLoginCookies(Site.SecretHash);
            // With valid cookies and no session yet, Login.aspx itself is expected to redirect to
            // index.aspx.
            Assert.Equal("/index.aspx", Location(Get("Login.aspx")));
            Assert.Contains("欢迎,admin", Get("index.aspx").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void BadCookiesAreClearedAndLoginServes()
        {
            SetLoginCookies("bad");
            // A pwd cookie that does not match is expected to redirect to Login.aspx, without a
            // trailing ?, and remove the userName cookie.
            Assert.Equal("/Login.aspx", Location(Get("index.aspx")));
            Assert.Null(cookies.GetCookies(new Uri(site.Url))["userName"]);
            Assert.Equal(HttpStatusCode.OK, Get("Login.aspx").StatusCode);
        }

        [Fact]
        public void CheckAdminSettingLetsOnlyHeldCodesThrough()
        {
            SetLoginCookies(Site.SecretHash);
            Assert.Contains("code allowed", Get("check.aspx?code=3").Content.ReadAsStringAsync().Result);
            // Code 2 is not in ',1,3,', so the page is expected to redirect to message.aspx.
            string denied = Location(Get("check.aspx?code=2"));
            Assert.Equal("/message.aspx?action=rolecuo", denied);
            // TrimStart drops the leading slash because Get prefixes site.Url, which already ends
            // in /.
            Assert.Contains("您没有访问该页面的权限", Get(denied.TrimStart('/')).Content.ReadAsStringAsync().Result);
        }
    }
}
