/*
 * Shows one user's result on one course. The username and course ID come from the uname and cid
 * query values; if either is missing, the browser goes back to the user summary. The name is kept
 * HTML-encoded in lbl_UserName for display and the ID in a hidden field. Both read methods
 * HTML-decode the label again, so the database receives the query value after UrlDecode.
 * ShowCourseData fills the summary labels from the first returned row, and ShowCorseDetail binds
 * every detail row to the data list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace helloWorld.Manager
{
    public partial class UserCourseDetail : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            //checking for query string
            if (string.IsNullOrEmpty(Request.QueryString["uname"]) || string.IsNullOrEmpty(Request.QueryString["cid"]))
            {
                Response.Redirect("~/Manager/UserSummary.aspx");
                return;
            }

            //getting UserName and CourseId from the query string
            lbl_UserName.Text = HttpUtility.HtmlEncode(Request.QueryString["uname"].UrlDecode());
            // Rewritten from the query on every load, postbacks included, so both read methods
            // take the ID from one place.
            hide_CourseId.Value = Request.QueryString["cid"].UrlDecode();


            // Both queries read the values assigned just above, so they must run after those
            // assignments.
            ShowCourseData();
            ShowCorseDetail();
        }

        private void ShowCourseData()
        {
            // An adapter built from a procedure name and a connection string owns its connection,
            // which Fill opens and closes.
            using (SqlDataAdapter Sda = new SqlDataAdapter("sp_SelectUserCourseSummaryWhereUserNameAndCourseId", conStr))
            {
                Sda.SelectCommand.CommandType = CommandType.StoredProcedure;
                Sda.SelectCommand.Parameters.AddWithValue("@UserName", HttpUtility.HtmlDecode(lbl_UserName.Text));
                Sda.SelectCommand.Parameters.AddWithValue("@CourseId", hide_CourseId.Value);
                DataTable dt = new DataTable();
                Sda.Fill(dt);
                // With no row, the summary labels keep the text they already had.
                if (dt.Rows.Count > 0)
                {
                    // The ?. guards only a null reference. A database NULL arrives as DBNull,
                    // whose ToString is empty.
                    lbl_CourseName.Text = dt.Rows[0]["CourseName"]?.ToString() ?? "";
                    lbl_CompleteDate.Text = dt.Rows[0]["Completed"]?.ToString() ?? "";
                    lbl_TotalPoint.Text = dt.Rows[0]["TotalPoint"]?.ToString() ?? "";
                    lbl_TotalQuestion.Text = dt.Rows[0]["TotalQuestion"]?.ToString() ?? "";
                    lbl_Score.Text = dt.Rows[0]["Score"]?.ToString() ?? "";
                }
            }
        }
        private void ShowCorseDetail()
        {
            using (SqlDataAdapter Sda = new SqlDataAdapter("sp_SeledtUserCourseDetailWhereUserNameAndCourseId", conStr))
            {
                Sda.SelectCommand.CommandType = CommandType.StoredProcedure;
                Sda.SelectCommand.Parameters.AddWithValue("@UserName", HttpUtility.HtmlDecode(lbl_UserName.Text));
                Sda.SelectCommand.Parameters.AddWithValue("@CourseId", hide_CourseId.Value);
                DataTable dt = new DataTable();
                Sda.Fill(dt);
                // An empty result binds an empty data list.
                dl_CourseDetail.DataSource = dt;
                dl_CourseDetail.DataBind();
            }
        }
    }
}
