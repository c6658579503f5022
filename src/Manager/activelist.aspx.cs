/*
 * Manager page that sends visitors without a user1 session entry to the manager login. Otherwise,
 * on every request, showdata copies the session's Location into lvlLocation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Manager
{
    public class activelist : System.Web.UI.Page
    {
        protected Label lvlLocation;
        protected TextBox txtSearch;
        protected Button btnSearch;
        protected GridView GridView1;
        protected ValidationSummary ValidationSummary1;
        protected SqlDataSource SqlDataSource1;
        private string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            showdata();
        }

        public void showdata()
        {
            // Session["Location"] must be set whenever user1 is, or ToString throws before the
            // label is filled.
            lvlLocation.Text = Session["Location"].ToString();
        }
    }
}
