/*
 * Searches users by last name through the PRIBEVIO_RESETANDUSERSEARCHA stored procedure and shows
 * the results in grdQuizList with a record count. It also lets an admin reset one user's course
 * from a grid row. btnSearch_Click runs the search. btnAction_click reads values from the clicked
 * row into session and sets the matching Course record back to a zero score, non-compliant, with
 * new dates. It then deletes that user's new_results rows for the course and reruns the search so
 * the grid shows the change.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
namespace helloWorld.Admin 
{
    public partial class ResetCourseA : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        public void QuizlistDatabind()
        {
            // Any exception during the search falls into the empty catch, which leaves the grid
            // and label as they were.
            try
            {
                using SqlConnection myConnection = new SqlConnection(conStr);
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("PRIBEVIO_RESETANDUSERSEARCHA", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@LastName", txtSearch.Text.Trim());
                grdQuizList.EmptyDataText = "No Records Found";
                // DataBind reads every row from the open reader, so binding must happen before the
                // connection closes; the count shown afterwards comes from the bound grid rows.
                grdQuizList.DataSource = myCommand.ExecuteReader();
                grdQuizList.DataBind();
                myConnection.Close();
                lbmsg.Visible = true;
                lbmsg.Text = "Total : " + Convert.ToString(grdQuizList.Rows.Count) + " Records found<br />";
            }
            catch
            {
            }
        }
        protected void btnBulletin_Click(object sender, EventArgs e)
        {
            
        }
        protected void btnAction_click(Object sender, EventArgs e)
        {
            // The sender must be a LinkButton inside a grid row, whose NamingContainer is that
            // GridViewRow. Cells 1, 2 and 6 supply the values used below.
            var c = sender as LinkButton;
            GridViewRow row = (GridViewRow)c.NamingContainer;
            string quiz_id = row.Cells[1].Text.Trim();
            Session["quiz_id"] = quiz_id;
            string userName = row.Cells[2].Text.Trim();
            // Session key quiz_name receives the user name and Qtime receives the course name.
            Session["quiz_name"] = userName;
            string courseName = row.Cells[6].Text.Trim();
            Session["Qtime"] = courseName;
            using (SqlConnection myConnection = new SqlConnection(conStr))
            {
                string Compliant = "No";
                SqlCommand myCommand = new SqlCommand(
                    "Update Course set Completed=@Completed,ResetDate=@ResetDate,Score=@Score,Compliant=@Compliant"
                    + " where Username = @Username AND CourseName = @CourseName", myConnection);
                myCommand.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                myCommand.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
                myCommand.Parameters.AddWithValue("@Score", "0");
                myCommand.Parameters.AddWithValue("@Compliant", Compliant);
                myCommand.Parameters.AddWithValue("@Username", userName);
                myCommand.Parameters.AddWithValue("@CourseName", courseName);
                SqlCommand myCommand2 = new SqlCommand(
                    "Delete from new_results where Username = @Username AND test = @test", myConnection);
                myCommand2.Parameters.AddWithValue("@Username", userName);
                myCommand2.Parameters.AddWithValue("@test", courseName);
                // Both commands share the connection opened here: the Course update runs first,
                // then the new_results delete for the same user and course.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myCommand2.ExecuteNonQuery();
                myConnection.Close();
                // Rebinding reuses the current search text, so the grid reloads with the same
                // filter after the reset.
                QuizlistDatabind();
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            QuizlistDatabind();
        }
    }
}
