/*
 * Records a course assignment for a user by calling the AssignCourse stored procedure with values
 * picked from the page's drop-down lists and score box. btnadd_Click always marks the record
 * non-compliant and stamps today as the completed date and one year later as the reset date. It
 * then shows the success label. Button10_Click returns to the admin addPart page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace helloWorld.Admin.Question
{
    public partial class finalQuiz : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            using (SqlConnection myConnection = new SqlConnection(conStr))
            {
                // The compliant box is set to No before its text is sent, so whatever was typed
                // there is replaced.
                txtcompliant.Text = "No";

                myConnection.Open();
                SqlCommand myCommand2 = new SqlCommand("AssignCourse", myConnection);
                myCommand2.CommandType = CommandType.StoredProcedure;
                myCommand2.Parameters.AddWithValue("@Username", UserDropdownList.SelectedValue);
                myCommand2.Parameters.AddWithValue("@CourseID", DropDownListCourseId.SelectedValue);
                myCommand2.Parameters.AddWithValue("@CourseName", DropDownListCourseName.SelectedValue);
                myCommand2.Parameters.AddWithValue("@Compliant", txtcompliant.Text);
                myCommand2.Parameters.AddWithValue("@Score", txtscore.Text);
                // Both dates are sent as short-date strings in the server's current culture, and
                // the reset date falls exactly one year after today.
                myCommand2.Parameters.AddWithValue("@Completed",DateTime.Now.ToShortDateString());
                myCommand2.Parameters.AddWithValue("@ResetDate",DateTime.Now.AddYears(1).ToShortDateString());
                myCommand2.Parameters.AddWithValue("@CourseCat", DropDownCourseType.SelectedValue);
                myCommand2.ExecuteNonQuery();
                lblsucc.Visible = true;
                myConnection.Close();
            }
        }

        protected void Button10_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/addPart.aspx");
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
