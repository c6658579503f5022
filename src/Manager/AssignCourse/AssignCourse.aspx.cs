/*
 * Lets a logged-in manager assign one course to a user. Page_Load sends visitors without a "user1"
 * session value back to the manager start page, and otherwise shows the session's location.
 * btnadd_Click calls the AssignCourse2 procedure with the selected user, course, category and
 * material. It also sends fixed starting values for compliance, score and completion.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI.WebControls;

namespace helloWorld.Manager.AssignCourse
{

    public class AssignCourse : System.Web.UI.Page
    {
        protected Label MLocation;
        protected DropDownList UserDropdownList;
        protected SqlDataSource SqlDataSource1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected DropDownList DropDownCourseType;
        protected SqlDataSource SqlDataSource4;
        protected DropDownList DropDownListCourseName;
        protected SqlDataSource SqlDataSource2;
        protected DropDownList DropDownListCourseId;
        protected SqlDataSource SqlDataSource6;
        protected DropDownList DropDowntestMaterial;
        protected SqlDataSource SqlDataSource5;
        protected Button btnadd;
        protected Label lblsucc;
        protected TextBox txtcompliant;

        // handle connection string
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The return stops the rest of Page_Load if execution continues after the redirect. If
            // "user1" is set but "Location" is not, ToString throws.
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Manager/Default.aspx");
                return;
            }
            MLocation.Text = Session["Location"].ToString();

        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                // values passed as a param to stored procedure 
                this.txtcompliant.Text = "No";
                // A new assignment starts as not compliant, with score 0 and completion "-". The
                // "No" is also written to txtcompliant, which then shows it and supplies
                // @Compliant.
                double score = 0;
                string completed = "-";

                conn.Open();
                SqlCommand cmd = new SqlCommand("AssignCourse2", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Username", this.UserDropdownList.SelectedValue);
                cmd.Parameters.AddWithValue("@CourseID", this.DropDownListCourseId.SelectedValue);
                cmd.Parameters.AddWithValue("@CourseName", this.DropDownListCourseName.SelectedValue);
                cmd.Parameters.AddWithValue("@Compliant", this.txtcompliant.Text);
                cmd.Parameters.AddWithValue("@Score", score);
                cmd.Parameters.AddWithValue("@Completed", completed);
                // The reset date is today plus one year and fifteen days, sent as text in the
                // server's short date format, while @AssignDate is sent as a DateTime.
                cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).AddDays(15).ToShortDateString());
                cmd.Parameters.AddWithValue("@CourseCat", this.DropDownCourseType.SelectedValue);
                cmd.Parameters.AddWithValue("@MaterialName", this.DropDowntestMaterial.SelectedValue);
                cmd.Parameters.AddWithValue("@AssignDate", DateTime.Now);
                // There is no try block here: a failed call throws out of the handler and lblsucc
                // stays hidden.
                cmd.ExecuteNonQuery();
                conn.Close();
                this.lblsucc.Visible = true;
            }
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
