/*
 * Lists the questions of one quiz and leads to adding or editing them. The first request reads qid
 * and keeps it in the lbqid label. LoadQuiz then fills the quiz name and category, and
 * LoadQuestion binds the questions and their count; a missing qid sends the user to
 * ManageQuiz.aspx. On later postbacks the label's view state supplies the quiz id to
 * btn_AddQuestion_Click, while btnEdit_Click takes the question id from the clicked row.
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
    public partial class AllQuizQuestion : System.Web.UI.Page
    {
        private string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["qid"]))
                {
                    lbqid.Text = Request.QueryString["qid"].UrlDecode();
                    LoadQuiz(lbqid.Text);
                    LoadQuestion(lbqid.Text);
                }
                else
                {
                    Response.Redirect("~/Admin/FSSNEW/ManageQuiz.aspx");
                }
            }
        }
        private void LoadQuiz(string qid)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter("SelectQuizDetailWhereQuizId", ConnectionString))
            {
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                adapter.SelectCommand.Parameters.AddWithValue("@QuizId", qid);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // A database null comes back as DBNull, whose ToString gives an empty string,
                    // so missing values show as blank text.
                    lbQuizName.Text = dt.Rows[0]["CourseName"]?.ToString() ?? "";
                    lbCategory.Text = dt.Rows[0]["CourseCat"]?.ToString() ?? "";
                }
                else
                {
                    // The redirect runs in the browser after the alert; on the server, Page_Load
                    // still goes on to LoadQuestion.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ErrorMessage", "alert('Quiz Not Found; Please Select Quiz'); window.location.href = 'ManageQuiz.aspx'", true);
                }
            }
        }
        private void LoadQuestion(string qid)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter("SelectAllFromQuestionWhereQuizId", ConnectionString))
            {
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                adapter.SelectCommand.Parameters.AddWithValue("@QuizId", qid);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                // The count is the number of rows returned, so a quiz with no questions shows "0"
                // and an empty grid.
                lbTotalQue.Text = dt.Rows.Count.ToString();
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
        }
        protected void btn_AddQuestion_Click(object sender, EventArgs e)
        {
            // lbqid still holds the quiz id from the first load, carried across the postback in
            // view state.
            Response.Redirect($"~/Admin/FSSNEW/addQuizQ.aspx?qid={lbqid.Text.UrlEncode()}");
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            // Cell 1 of the clicked row holds the question id that EditQuestion.aspx reads back as
            // queid.
            var queid = row.Cells[1].Text;
            Response.Redirect($"~/Admin/FSSNEW/EditQuestion.aspx?queid={queid.UrlEncode()}");
        }
    }
}
