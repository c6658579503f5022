/*
 * Master page shared by the manager pages. Every load writes the session's first and last name and
 * Location into the header labels. There are two logout paths. Button10 only abandons the session.
 * Button11 also ends the forms-authentication ticket, empties the session and expires every cookie
 * the browser sent, then returns to the site's default page. Button2 navigates to the active list
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.Security;

namespace helloWorld.Manager
{
    public partial class Manager : System.Web.UI.MasterPage
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Concatenation treats null as empty, so missing names yield a lone space rather than
            // an exception.
            Label1.Text = Session["FirstName"]?.ToString() + " " + Session["LastName"]?.ToString();
            lvlStation.Text = Session["Location"]?.ToString()??"";
        }

        protected void Button10_Click(object sender, EventArgs e)
        {

            // Only the session is dropped here; Button11 additionally signs out of forms
            // authentication and expires cookies.
            Session.Abandon();
            Response.Redirect("~/Default.aspx");
        }

        protected void Button11_Click(object sender, EventArgs e)
        {
            // Abandon takes effect only when the request ends, so Clear runs first to empty the
            // session's values for the rest of this request.
            FormsAuthentication.SignOut();
            Session.Clear();
            Session.Abandon();
            ClearAllCookies();
            
            Response.Redirect("~/Default.aspx");
        }

                /// <summary>
                /// Tells the browser to delete each cookie it sent by re-issuing that cookie with
                /// an expiry one day in the past. Cookies not present on this request are
                /// untouched.
                /// </summary>
                void ClearAllCookies()
        {
            foreach (var key in Request.Cookies.AllKeys)
            {
                // Indexing Response.Cookies creates an outgoing cookie of that name when none
                // exists, so each request key gets an expired replacement.
                Response.Cookies[key].Expires = DateTime.Now.AddDays(-1);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        

        protected void Button12_Click(object sender, EventArgs e)
        {

        }

        protected void Button13_Click(object sender, EventArgs e)
        {

        }

        protected void Button8_Click(object sender, EventArgs e)
        {

        }

        protected void Button6_Click(object sender, EventArgs e)
        {

        }

        protected void Button3_Click(object sender, EventArgs e)
        {

        }

        protected void Button5_Click(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Button2 sends the browser to the active list page.
            Response.Redirect("~/Manager/activelist.aspx");
        }

        protected void Button15_Click(object sender, EventArgs e)
        {

        }

        protected void Button19_Click(object sender, EventArgs e)
        {

        }
    }
}
