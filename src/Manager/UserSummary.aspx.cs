/*
 * Manager view of users at the manager's location. It requires a "user1" session entry and shows
 * the session Location. Each row's manage link takes the username from cell 0 and redirects to the
 * course summary page with it URL-encoded as uname.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;


namespace helloWorld.Manager
{
    public partial class UserSummary : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            // Throws when Location is absent from session, even if user1 is set.
            lvlStation.Text = Session["Location"].ToString();
        }

        protected void btn_ManageUser_Click(object sender, EventArgs e)
        {
            //Grab the link button to identify other values
            LinkButton Lbtn = sender as LinkButton;
            //get the gridview row header to access its cell values
            GridViewRow Grow = (GridViewRow)Lbtn.NamingContainer;
            //This is the username of the link button(column1)
            string username = Grow.Cells[0].Text;

            Response.Redirect(string.Format("~/Manager/UserCourseSummary.aspx?uname={0}", username.UrlEncode()));
        }
    }
}
