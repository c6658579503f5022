/*
 * Manager page that sends anyone without a user1 session entry to the manager login and otherwise
 * shows the session's Location in Label9. Session["Location"] must be set whenever user1 is, or
 * ToString throws.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace helloWorld.Manager
{
    public class _2activelist : System.Web.UI.Page
    {
        protected TextBox txtSearch;
        protected Label Label9;
        protected Button btnadd;
        protected GridView GridView1;
        protected ValidationSummary ValidationSummary1;
        protected SqlDataSource SqlDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            Label9.Text = Session["Location"].ToString();
        }
    }
}
