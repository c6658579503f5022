/*
 * Signs a manager in through the ManagerLogin procedure and copies the first returned row into the
 * session. A forms ticket with the role "Manager" is then issued before the redirect to the
 * manager home page. No session-log row is written here.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.Security;

namespace helloWorld
{
    public partial class Managers_login : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            lbl.Text = "";
            using (SqlConnection con = new SqlConnection(conStr))
            {
                // The connection is never opened explicitly; SqlDataAdapter.Fill opens a closed
                // connection for the query and closes it again.
                SqlCommand cmd = new SqlCommand("ManagerLogin", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserName", txtname.Text.Trim());
                cmd.Parameters.AddWithValue("@Password", txtpasss.Text);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                if (dt.Rows.Count == 0)
                {
                    //invalid login
                    lbl.Text = "Invalid login";
                    return;
                }
                DataRow row = dt.Rows[0];
                // Stored under user1, not user, so this login leaves the user-side keys user,
                // Name, UserId and UserSessionId unset.
                Session["user1"] = row["UserName"].ToString();
                Session["FirstName"] = row["FirstName"].ToString();
                Session["LastName"] = row["LastName"].ToString();
                Session["Location"] = row["Location"].ToString();
                Session["EmployeeID"] = row["EmployeeID"].ToString();

                // Same 60-minute, non-persistent ticket as the user login, but the user data names
                // the role "Manager".
                FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(1, Session["user1"].ToString(), DateTime.Now, DateTime.Now.AddMinutes(60), false, "Manager", FormsAuthentication.FormsCookiePath);
                HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(authTicket));
                authCookie.Expires = authTicket.Expiration;
                Response.Cookies.Add(authCookie);
                Response.Redirect("~/Manager/Default.aspx");
            }
        }
    }
}
