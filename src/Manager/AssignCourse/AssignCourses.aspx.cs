/*
 * Lets a logged-in manager assign either a single course or every course of a category to one
 * user. Two radio buttons switch which panel is visible. btnadd_Click picks the stored procedure
 * from the same radio state: AssignBulk with @CourseCat, or AssignCourse with @CourseId, followed
 * by a shared set of parameters. Either the success text or the error message is shown in lblsucc
 * with a matching style.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Manager.AssignCourse
{

    public class AssignCourses : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected Label lblsucc;
        protected TextBox MLocation;
        protected DropDownList UserDropdownList;
        protected SqlDataSource SqlDataSource1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RadioButton rb_CourseType;
        protected RadioButton rb_Course;
        protected Panel pnl_CourseType;
        protected DropDownList DropDownCourseType;
        protected SqlDataSource SqlDataSource4;
        protected Panel pnl_Course;
        protected DropDownList ddl_Course;
        protected SqlDataSource SqlDataSource2;
        protected Button btnSave;

        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Same session check as AssignCourse: with no "user1" the visitor is redirected;
            // otherwise the location is taken from the session.
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Manager/Default.aspx");
                return;
            }
            MLocation.Text = Session["Location"].ToString();
        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            try
            {
                // Every assignment starts as not compliant, with score 0 and no completion value.
                string compliant = "No";
                double score = 0;
                string completed = null;

                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The procedure is chosen by rb_CourseType.Checked, not by which panel is
                    // visible; when neither radio button is checked, the single-course path runs.
                    if (rb_CourseType.Checked)
                    {
                        cmd.CommandText = "AssignBulk";
                        cmd.Parameters.AddWithValue("@CourseCat", this.DropDownCourseType.SelectedValue);
                    }
                    else
                    {
                        cmd.CommandText = "AssignCourse";
                        cmd.Parameters.AddWithValue("@CourseId", this.ddl_Course.SelectedValue);
                    }

                    // These parameters are added after the branch, so both procedures receive
                    // them.
                    cmd.Parameters.AddWithValue("@Username", this.UserDropdownList.SelectedValue);
                    cmd.Parameters.AddWithValue("@Compliant", compliant);
                    cmd.Parameters.AddWithValue("@Score", score);
                    cmd.Parameters.AddWithValue("@Completed", completed);
                    // The reset date is today plus one year and fifteen days, sent as text in
                    // month/day/year order; the assignment time is sent as a DateTime.
                    cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).AddDays(15).ToString("MM/dd/yyyy"));
                    cmd.Parameters.AddWithValue("@AssignBy", "MANAGER");
                    // The manager id comes from Session["EmployeeID"], and the assigner is passed
                    // as the fixed text "MANAGER".
                    cmd.Parameters.AddWithValue("@AssignManagerId", Session["EmployeeID"]);
                    cmd.Parameters.AddWithValue("@AssignDateTime", DateTime.Now);

                    cmd.ExecuteNonQuery();
                    conn.Close();
                    this.lblsucc.Visible = true;
                    this.lblsucc.Text = "Course Assign Successfully";
                    this.lblsucc.CssClass = "alert alert-success";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, is shown in the same label with the
                // danger style, so the user sees the exception message.
                this.lblsucc.Visible = true;
                this.lblsucc.Text = ex.Message;
                this.lblsucc.CssClass = "alert alert-danger";
            }

        }

        /// <summary>
        /// Switches to category mode by showing its panel and hiding the single-course panel; the
        /// rb_Course handler does the reverse.
        /// </summary>
        protected void rb_CourseType_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_CourseType.Checked)
            {
                pnl_CourseType.Visible = true;
                pnl_Course.Visible = false;
            }
        }

        protected void rb_Course_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_Course.Checked)
            {
                pnl_CourseType.Visible = false;
                pnl_Course.Visible = true;
            }
        }
    }
}
