/*
 * Edits a quiz's name, category and time. The first request reads qid from the query string, and
 * LoadQuizDetail fills the form, putting CourseId into lbl_id. btnSave_Click sends lbl_id and the
 * three text boxes to UpdateQuiz, so a save depends on that load having found the quiz. Failures
 * in either step surface as a browser alert, and a failed load also sends the browser back to
 * ManageQuiz.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin.FSSNEW
{
    public partial class EditQuiz : System.Web.UI.Page
    {
        private string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without qid there is no quiz to load, so the user is sent to the list.
                if (!string.IsNullOrEmpty(Request.QueryString["qid"]))
                {
                    LoadQuizDetail(Request.QueryString["qid"].UrlDecode());
                }
                else
                {
                    Response.Redirect("~/Admin/FSSNEW/ManageQuiz.aspx");
                }
            }
        }
        private void LoadQuizDetail(string QuizId)
        {
            try
            {
                using (SqlDataAdapter adapter = new SqlDataAdapter("SelectQuizDetailWhereQuizId", ConnectionString))
                {
                    adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                    adapter.SelectCommand.Parameters.AddWithValue("@QuizId", QuizId);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        // lbl_id is a Label whose text persists in view state across postbacks,
                        // which is how btnSave_Click still has the id to update.
                        lbl_id.Text = dt.Rows[0]["CourseId"]?.ToString() ?? "";
                        txtName.Text = dt.Rows[0]["CourseName"]?.ToString() ?? "";
                        txtCategory.Text = dt.Rows[0]["CourseCat"]?.ToString() ?? "";
                        // DBNull columns turn into empty text, because DBNull.ToString returns an
                        // empty string.
                        txtQtime.Text = dt.Rows[0]["Qtime"]?.ToString() ?? "";
                    }
                    else
                    {
                        // The server returns the page normally; the alert and the move to
                        // ManageQuiz.aspx both happen in the browser.
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Quiz Detail not found'); window.location.href = 'ManageQuiz.aspx'", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is JavaScript-encoded so quotes, line breaks or markup in it cannot
                // end the alert's string or the script.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ErrorMessage", "alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message.Trim()) + "\"); window.location.href = 'ManageQuiz.aspx'", true);
            }
        }
        /// <summary>
        /// Sends all four fields to UpdateQuiz; errors are shown in an alert, JavaScript-encoded
        /// the same way.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("UpdateQuiz", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // All four values are passed as text; any conversion, as for Qtime, is left to
                    // UpdateQuiz.
                    cmd.Parameters.AddWithValue("@CourseId", lbl_id.Text);
                    cmd.Parameters.AddWithValue("@CourseName", txtName.Text);
                    cmd.Parameters.AddWithValue("@CourseCat", txtCategory.Text);
                    cmd.Parameters.AddWithValue("@Qtime", txtQtime.Text);
                    cmd.ExecuteNonQuery();
                    // After success the form keeps the values just typed, since nothing is
                    // reloaded.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Quiz Successfully Updated')", true);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert(\"" + HttpUtility.JavaScriptStringEncode(ex.Message.Trim()) + "\")", true);
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/FSSNEW/ManageQuiz.aspx");
        }
    }
}
