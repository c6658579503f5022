/*
 * Lists one user's courses, taking the user from the uname query value and returning to the user
 * summary when it is missing. A row's detail link reads the course ID from grid cell 0 and
 * redirects to the detail page. Both values go into that query URL-encoded.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

namespace helloWorld.Manager
{
    public partial class UserCourseSummary : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            //checking for query string
            if (string.IsNullOrEmpty(Request.QueryString["uname"]))
            {
                Response.Redirect("~/Manager/UserSummary.aspx");
                return;
            }

            //getting User from the query string
            lbl_UserName.Text = HttpUtility.HtmlEncode(Request.QueryString["uname"].UrlDecode());
        }

        protected void btn_CourseDetail_Click(object sender, EventArgs e)
        {
            //Grab the link button to identify other values
            LinkButton Lbtn = sender as LinkButton;
            //get the gridview row header to access its cell values
            GridViewRow Grow = (GridViewRow)Lbtn.NamingContainer;

            //This is the id of the link button(column1)
            string CourseID = Grow.Cells[0].Text;

            // The label holds the HTML-encoded name, so it is decoded before URL encoding.
            // Otherwise a name containing & would travel as &amp;.
            Response.Redirect(string.Format("~/Manager/UserCourseDetail.aspx?uname={0}&cid={1}", HttpUtility.HtmlDecode(lbl_UserName.Text).UrlEncode(), CourseID.UrlEncode()));
        }
    }
}
