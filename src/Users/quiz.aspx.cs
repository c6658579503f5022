/*
 * Shows the score held in Session["score"] and whether it counts as compliant, then writes both to
 * the user's Course row. Page_Load runs ShowScore before updatedata on the first request. The
 * order matters because updatedata reads the compliance text from lblcompliant, which ShowScore
 * sets.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
namespace helloWorld.Users
{
    public partial class quiz : System.Web.UI.Page
    {
        private string CS = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowScore();
                updatedata();

            }

        }

        private void ShowScore()
        {
            string compliant;
            // A missing score converts to 0 and shows as not compliant. A score of 80 or more is
            // compliant: 85 gives Yes and 79 gives No.
            int score = Convert.ToInt32(Session["score"]);
            if (score >= 80)
            {
                compliant = "Yes";
            }
            else if (score == 80)
            {
                compliant = "yes";
            }
            else
            {
                compliant = "No";
            }

            lblcompliant.Text = compliant;
            lblresult.Text = "your score is " + score + "%" + " and your compliant is " + compliant + " ";

        }

        private void updatedata()
        {
            using (SqlConnection conn = new SqlConnection(CS))
            {
                // Only the row that matches both the session user and Session["coursename"]
                // changes; if no row matches, the update changes nothing.
                SqlCommand cmd = new SqlCommand("Update Course set Score=@Score, Compliant=@Compliant,Completed=@Completed,ResetDate=@ResetDate where Username=@Username and CourseName=@CourseName",
                    conn);
                cmd.Parameters.AddWithValue("@Score", Convert.ToString(Session["score"]));
                cmd.Parameters.AddWithValue("@Compliant", lblcompliant.Text ?? string.Empty);
                cmd.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                // ResetDate is one year after completion and, like Completed, is stored as
                // short-date text.
                cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
                cmd.Parameters.AddWithValue("@Username", Convert.ToString(Session["user"]));
                cmd.Parameters.AddWithValue("@CourseName", Convert.ToString(Session["coursename"]));
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("UserDash.aspx");
        }
    }
}
