/*
 * Signs an employee in from the login form. The UserLogin procedure checks the name and password,
 * and the first row it returns fills the session. A session-log row is then written, and a
 * forms-authentication cookie carrying the role "User" is issued before the redirect to the
 * courses page. SignHere later reads the session keys set here: user, Location, FirstName and
 * LastName.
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
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Read whenever a page instance is created; if the testConnectionString entry is missing,
        /// the lookup gives null and the page fails with a NullReferenceException.
        /// </summary>
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The label keeps its text across postbacks through view state, so a message left by
            // an earlier failed attempt is cleared first.
            lbl.Text = "";
            using (SqlConnection con = new SqlConnection(conStr))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("UserLogin", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // Only the user name is trimmed; the password goes to the procedure exactly as
                // typed.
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
                // Only the first row is used, so a procedure that returns several rows still signs
                // in as the first one.
                DataRow row = dt.Rows[0];
                Session["user"] = row["UserName"].ToString();
                // The two parts are joined with one space; a DBNull part becomes an empty string,
                // so "Ann" with no last name gives "Ann ".
                Session["Name"] = row["FirstName"] + " " + row["LastName"];
                Session["FirstName"] = row["FirstName"].ToString();
                Session["LastName"] = row["LastName"].ToString();
                Session["Location"] = row["Location"].ToString();
                Session["EmployeeID"] = row["EmployeeID"].ToString();
                Session["UserId"] = row["UserId"].ToString();

                //log the sign-in; User.Master closes this row at sign-out
                cmd = new SqlCommand("InsertUserSessionLog", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserName", row["UserName"].ToString());
                // The scalar selected back by InsertUserSessionLog is stored as text so the row
                // can be found again at sign-out.
                Session["UserSessionId"] = cmd.ExecuteScalar().ToString();
                con.Close();

                // Ticket version 1, issued now and expiring in 60 minutes, not persistent, with
                // "User" as its user data; the cookie below gets the same expiry.
                FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(1, Session["user"].ToString(), DateTime.Now, DateTime.Now.AddMinutes(60), false, "User", FormsAuthentication.FormsCookiePath);
                HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(authTicket));
                authCookie.Expires = authTicket.Expiration;
                Response.Cookies.Add(authCookie);
                Response.Redirect("~/Users/CoursestobeTaken.aspx");
            }
        }
    }
}
