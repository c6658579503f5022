/*
 * Code-behind for a manager dashboard page. Each load copies the session's Location value into
 * Label1, and Button20 sends the browser to the safety bulletin page. ResetData marks every Course
 * row belonging to the session's "user" entry as completed today and due again in a year.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

namespace helloWorld.Manager
{
    public partial class ManDash : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

            // The null-conditional call leaves Label1 blank when no Location is in session,
            // instead of throwing.
            Label1.Text = Session["Location"]?.ToString();
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Stamps Completed with today's short date and ResetDate with the same day one year on.
        /// AddYears moves a leap day to the 28th. Both are strings formatted by the server culture.
        /// </summary>
        private void ResetData()
        {
            using (SqlConnection myConnection = new SqlConnection(conStr))
            {
                SqlCommand myCommand = new SqlCommand("Update Course set Completed=@Completed,ResetDate=@ResetDate where Username=@Username", myConnection);
                myCommand.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                myCommand.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
                // A missing "user" session entry becomes an empty string, so the WHERE clause then
                // matches only rows whose Username is empty.
                myCommand.Parameters.AddWithValue("@Username", Session["user"]?.ToString() ?? "");
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
        }

        protected void Button20_Click(object sender, EventArgs e)
        {

            Response.Redirect("~/Manager/viewSafetyBlt.aspx");
        }
    }
}
