/*
 * Edits one quiz question chosen by the queid query value. The first request stores the id in
 * hide_QuestionId, and LoadQuestionDetail fills the labels, text boxes, answer list and image
 * preview. hide_imgpath keeps the stored image path, so a save without a new image keeps it.
 * btnSave_Click sends every field to UpdateQuestion, writing any new image first under a generated
 * name, then reloads the question so the form shows what was stored. btn_Back_Click returns to the
 * quiz's question list using the quiz id the load put in lbqid.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin.FSSNEW
{
    public partial class EditQuestion : System.Web.UI.Page
    {
        private string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["queid"]))
                {
                    var queid = Request.QueryString["queid"].UrlDecode();
                    hide_QuestionId.Value = queid;
                    LoadQuestionDetail(queid);
                }
                else
                {
                    // Without a question id there is nothing to edit, so the user goes back to the
                    // quiz list.
                    Response.Redirect("~/Admin/FSSNEW/ManageQuiz.aspx");
                }
            }
        }
        private void LoadQuestionDetail(string queid)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter("SelectAllFromQuestionWhereQuestionId", ConnectionString))
            {
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                adapter.SelectCommand.Parameters.AddWithValue("@QuestionId", queid);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    hide_QuestionId.Value = queid;
                    // lbqid gets the quiz id from the question row; btn_Back_Click later uses it
                    // to return to that quiz's list.
                    lbqid.Text = dt.Rows[0]["Quiz_id"]?.ToString() ?? "";
                    lbQuizName.Text = dt.Rows[0]["CourseName"]?.ToString() ?? "";
                    lbCategory.Text = dt.Rows[0]["CourseCat"]?.ToString() ?? "";
                    txtQueName.Text = dt.Rows[0]["Question_Name"]?.ToString() ?? "";
                    txtop1.Text = dt.Rows[0]["Q_op1"]?.ToString() ?? "";
                    txtop2.Text = dt.Rows[0]["Q_op2"]?.ToString() ?? "";
                    txtop3.Text = dt.Rows[0]["Q_op3"]?.ToString() ?? "";
                    txtop4.Text = dt.Rows[0]["Q_op4"]?.ToString() ?? "";
                    // The stored answer is matched against the item values of DDLAns.
                    DDLAns.SelectedValue = dt.Rows[0]["Q_Ans"]?.ToString() ?? "";
                    hide_imgpath.Value = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                    // With no stored path, img_category keeps whatever Src the markup gives it.
                    if (!string.IsNullOrEmpty(hide_imgpath.Value))
                    {
                        img_category.Src = hide_imgpath.Value;
                    }
                }
                else
                {
                    // The alert and the redirect run in the browser once the response arrives.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ErrorMessage", "alert('Quiz Not Found; Please Select Quiz'); window.location.href = 'ManageQuiz.aspx'", true);
                }
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("UpdateQuestion", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The id comes from hide_QuestionId, set on the first load, so the save does
                    // not read the query string again.
                    cmd.Parameters.AddWithValue("@QuestionId", hide_QuestionId.Value);
                    cmd.Parameters.AddWithValue("@Question_Name", txtQueName.Text);
                    cmd.Parameters.AddWithValue("@Q_Op1", txtop1.Text);
                    cmd.Parameters.AddWithValue("@Q_Op2", txtop2.Text);
                    cmd.Parameters.AddWithValue("@Q_Op3", txtop3.Text);
                    cmd.Parameters.AddWithValue("@Q_Op4", txtop4.Text);
                    cmd.Parameters.AddWithValue("@Q_Ans", DDLAns.SelectedValue);
                    // An empty name means no file was chosen. QuestionImagePath also returns null
                    // for names that do not map to an image type, and in both cases the old path
                    // in hide_imgpath is sent.
                    string filePath = string.IsNullOrWhiteSpace(fu_QuestionImage.PostedFile.FileName)
                        ? null
                        : QuestionImagePath(fu_QuestionImage.PostedFile.FileName);
                    if (filePath != null)
                    {
                        // The new file is written to disk under /Image/Question before
                        // UpdateQuestion runs.
                        fu_QuestionImage.PostedFile.SaveAs(Server.MapPath(filePath));
                        cmd.Parameters.AddWithValue("@Question_Image", filePath);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Question_Image", hide_imgpath.Value);
                    }
                    cmd.ExecuteNonQuery();
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Question Updated')", true);
                    // Reloading after the update refreshes hide_imgpath and the preview, so a
                    // second save keeps the image just uploaded.
                    LoadQuestionDetail(hide_QuestionId.Value);
                }
            }
        }
        protected void btn_Back_Click(object sender, EventArgs e)
        {
            Response.Redirect($"~/Admin/FSSNEW/AllQuizQuestion.aspx?qid={lbqid.Text.UrlEncode()}");
        }
        /// <summary>
        /// Returns a site-rooted path for an image upload, or null when the extension does not map
        /// to an image/ MIME type. Path.GetFileName drops any client folder, and the name is
        /// replaced by a GUID in "N" format (32 hex digits) with the original extension kept. So
        /// "cat.PNG" yields "/Image/Question/&lt;guid&gt;.PNG", while "notes.txt" maps to
        /// text/plain and yields null. The random names keep uploads from overwriting each other.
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
