/*
 * Manager page that sends visitors lacking a user1 session entry to the manager login. Otherwise,
 * on each request, label() writes the session's Location into Label1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Manager
{
    public class kear : System.Web.UI.Page
    {
        protected Label Label1;
        protected GridView GridView1;
        protected SqlDataSource SqlDataSource1;
        private string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            label();
        }

        public void label()
        {
            // Throws when Session["Location"] is missing, so it relies on that key being set
            // together with user1.
            Label1.Text = Session["Location"].ToString();
        }
    }
}
