/*
 * Assigns a course to a user. The add button passes the chosen user, course name and ID, score and
 * dates to the AssignCourse stored procedure and shows a success label, and another button goes to
 * the add-part page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class AssignCourse : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(conStr))
            {
                // The compliant box is overwritten with No before it is read, so every assignment
                // starts as not compliant.
                txtcompliant.Text = "No";
                con.Open();
                SqlCommand cmd = new SqlCommand("AssignCourse", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Username", UserDropdownList.SelectedValue);
                cmd.Parameters.AddWithValue("@CourseName", DropDownListCourseName.SelectedValue);
                cmd.Parameters.AddWithValue("@CourseID", DropDownListCourseId.SelectedValue);
                cmd.Parameters.AddWithValue("@Compliant", txtcompliant.Text);
                cmd.Parameters.AddWithValue("@Score", txtscore.Text);
                // Completed is today and ResetDate is one year later, both as short date strings
                // in the server's culture.
                cmd.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
                cmd.ExecuteNonQuery();
                con.Close();
                // The label is shown only after ExecuteNonQuery returns, and an exception from the
                // procedure is not caught here.
                lblsucc.Visible = true;
            }
        }

        protected void Button10_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/addPart.aspx");
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
