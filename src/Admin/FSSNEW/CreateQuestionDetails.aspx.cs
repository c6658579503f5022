/*
 * Creates a quiz from the name, category and time boxes by calling FSS_insert_quizdetail, then
 * confirms with an alert and clears the boxes for the next entry. Any failure, from opening the
 * connection to the insert, is caught and its message shown in an alert.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace helloWorld.Admin.FSSNEW
{
    public partial class CreateQuestionDetails : System.Web.UI.Page
    {
        private string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using SqlConnection conn = new SqlConnection(ConnectionString);
                // The using declaration disposes the connection when the try block exits, whether
                // the insert succeeds or throws.
                conn.Open();
                SqlCommand cmd = new SqlCommand("FSS_insert_quizdetail", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CourseName", txtName.Text);
                cmd.Parameters.AddWithValue("@CourseCat", txtDescription.Text);
                // All three values go as text; turning Qtime into a number is left to the stored
                // procedure.
                cmd.Parameters.AddWithValue("@Qtime", txtQtime.Text);
                cmd.ExecuteNonQuery();
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Quiz Successfully Created')", true);
                conn.Close();
                // These lines run only after the insert succeeded, so a failure leaves the typed
                // values in place for another try.
                txtName.Text = string.Empty;
                txtDescription.Text = string.Empty;
                txtQtime.Text = string.Empty;
            }
            catch (Exception ex)
            {
                // The message is JavaScript-encoded so that quotes or line breaks in it cannot end
                // the alert's string.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')", true);
            }
        }
    }
}
