/*
 * Master page for the user area. Every load sends a visitor with no "user" session entry back to
 * the start page, and otherwise shows the name and station from session. Logout first stamps the
 * logout time on the session log row that login created, through a stored procedure keyed by the
 * stored session id. It then signs out of forms authentication, clears and abandons the session,
 * expires every cookie the browser sent, and redirects to the start page.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace helloWorld.Users
{
   public partial class User : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                // A one-argument Response.Redirect ends the response, so the label code below
                // never runs for a visitor without a session.
                Response.Redirect("~/Default.aspx");
                return;
            }
            // Assumes "Name" is always set together with "user"; if "Name" is missing, ToString
            // throws here.
            Label1.Text = Session["Name"].ToString();

            // แสดงสถานี (Location) ถ้ามี
            lvlStation.Text = Session["Location"]?.ToString() ?? "";
        }

        protected void Button7_Click(object sender, EventArgs e)
        {
            // อ่าน SessionId ที่เราเก็บไว้ตอน Login
            object sessionIdObj = Session["UserSessionId"];
            string sessionId = sessionIdObj?.ToString() ?? "";

            // ถ้าไม่ null หรือไม่ empty ค่อยอัดเวลาออก
            if (!string.IsNullOrEmpty(sessionId))
            {
                string cs = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(cs))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("UpdateUserSessionLog", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@SessionId", sessionId);       // <- ตัวแปรที่ตรงกับ Login
                        // The logout time comes from the web server's local clock, not UTC.
                        cmd.Parameters.AddWithValue("@LogoutDateTime", DateTime.Now);
                        cmd.ExecuteNonQuery();
                    }
                }
            }


            // ถ้าใช้ FormsAuth
            FormsAuthentication.SignOut();

            // ล้าง Session & Cookies
            Session.Clear();
            // Clear empties the values right away, and Abandon ends the session after this
            // request, so the next request starts a new one.
            Session.Abandon();
            ClearAllCookies();

            Response.Redirect("~/Default.aspx");
        }

        // อยากลบทุก Cookie
        private void ClearAllCookies()
        {
            string[] myCookies = Request.Cookies.AllKeys;
            foreach (string cookieName in myCookies)
            {
                // A browser only drops a cookie that is sent back with a past expiry. Each name
                // from the request is re-issued dated one day back.
                Response.Cookies[cookieName].Expires = DateTime.Now.AddDays(-1d);
            }
        }
    }
}
