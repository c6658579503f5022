/*
 * Adds a question to the quiz named by the qid query value, which is kept in lbquizid across
 * postbacks. btnSave_Click hands all the work to getquestionorder. That method reads the quiz's
 * highest-numbered question, saves any image upload under a generated name, and calls
 * FSS_Insert_Question_details1 with the next question number. It then clears the form for the next
 * entry; a quiz with no questions yet gets number 1.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin.FSSNEW
{
    public partial class addQuizQ : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["qid"]))
                {
                    // The id stays in the label's view state, so each later save posts to the same
                    // quiz.
                    lbquizid.Text = Request.QueryString["qid"].UrlDecode();
                }
                else
                {
                    Response.Redirect("~/Admin/FSSNEW/ManageQuiz.aspx");
                }
            }
        }
        /// <summary>
        /// Numbers the new question from the top row of this quiz's FSS_Questions rows, ordered by
        /// Q_no descending.
        /// </summary>
        protected void getquestionorder()
        {
            string str = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using SqlConnection conn = new SqlConnection(str);
            SqlCommand comm = new SqlCommand();
            comm.Connection = conn;
            comm.CommandText = "select Top 1 * from    FSS_Questions    where Quiz_id = @Quiz_id order by  Q_no  Desc";
            comm.Parameters.AddWithValue("@Quiz_id", lbquizid.Text);
            SqlDataAdapter da = new SqlDataAdapter(comm);
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself when it is closed; the Open after it
            // serves the insert commands.
            da.Fill(dt);
            conn.Open();
            string filePath = null;
            // An empty name means no file was chosen, so filePath stays null and the question's
            // image value is null.
            if (!string.IsNullOrWhiteSpace(fu_QuestionImage.PostedFile.FileName))
            {
                filePath = QuestionImagePath(fu_QuestionImage.PostedFile.FileName);
                // QuestionImagePath returns null for names that do not map to an image type, so
                // such a file is not written.
                if (filePath != null)
                {
                    fu_QuestionImage.PostedFile.SaveAs(Server.MapPath(filePath));
                }
            }
            if (dt.Rows.Count > 0)
            {
                // The fourth column (index 3) of the top row is parsed as an int and incremented:
                // if it holds 7, the new question gets 8. A non-numeric value makes
                // Convert.ToInt32 throw.
                int Q_no = Convert.ToInt32(dt.Rows[0].ItemArray[3].ToString()) + 1;
                SqlCommand cmd = new SqlCommand("FSS_Insert_Question_details1", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Quiz_id", lbquizid.Text);
                cmd.Parameters.AddWithValue("@Question_name", txtQueName.Text);
                cmd.Parameters.AddWithValue("@Question_Image", filePath);
                cmd.Parameters.AddWithValue("@Q_op1", txtop1.Text);
                cmd.Parameters.AddWithValue("@Q_op2", txtop2.Text);
                cmd.Parameters.AddWithValue("@Q_op3", txtop3.Text);
                cmd.Parameters.AddWithValue("@Q_op4", txtop4.Text);
                // DDLAns.Text is the value of the selected answer item.
                cmd.Parameters.AddWithValue("@Q_Ans", DDLAns.Text);
                cmd.Parameters.AddWithValue("@Q_no", Q_no.ToString());
                cmd.ExecuteNonQuery();
                txtQueName.Text = string.Empty;
                DDLAns.Text = string.Empty;
                txtop1.Text = string.Empty;
                txtop2.Text = string.Empty;
                txtop3.Text = string.Empty;
                txtop4.Text = string.Empty;
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Successfully Saved')", true);
            }
            else
            {
                SqlCommand cmd = new SqlCommand("FSS_Insert_Question_details1", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Quiz_id", lbquizid.Text);
                cmd.Parameters.AddWithValue("@Question_name", txtQueName.Text);
                cmd.Parameters.AddWithValue("@Question_Image", filePath);
                cmd.Parameters.AddWithValue("@Q_op1", txtop1.Text);
                cmd.Parameters.AddWithValue("@Q_op2", txtop2.Text);
                cmd.Parameters.AddWithValue("@Q_op3", txtop3.Text);
                cmd.Parameters.AddWithValue("@Q_op4", txtop4.Text);
                cmd.Parameters.AddWithValue("@Q_Ans", DDLAns.Text);
                // With no existing rows for the quiz, this is its first question and is numbered
                // "1".
                cmd.Parameters.AddWithValue("@Q_no", "1");
                cmd.ExecuteNonQuery();
                txtQueName.Text = string.Empty;
                DDLAns.Text = string.Empty;
                txtop1.Text = string.Empty;
                txtop2.Text = string.Empty;
                txtop3.Text = string.Empty;
                txtop4.Text = string.Empty;
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Successfully Saved')", true);
            }
            conn.Close();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // All saving happens in getquestionorder, so any exception there propagates out of
            // this handler.
            getquestionorder();
        }
        /// <summary>
        /// Same rule as in EditQuestion: only extensions mapping to an image/ MIME type pass, and
        /// the name becomes a GUID with the original extension, so "a.jpg" gives
        /// "/Image/Question/&lt;32 hex digits&gt;.jpg".
        /// </summary>
        private static string QuestionImagePath(string postedName)
        {
            string fileName = Path.GetFileName(postedName);
            if (!MimeMapping.GetMimeMapping(fileName).StartsWith("image/", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return "/Image/Question/" + Guid.NewGuid().ToString("N") + Path.GetExtension(fileName);
        }
    }
}
