/*
 * Lists quizzes from FSS_Manage_quiz in the manage_airports grid with a row count, and turns row
 * buttons into navigation. Each navigation handler finds the clicked row through the button's
 * NamingContainer and takes the quiz id from cell 5. It URL-encodes the id into the query string
 * of addQuizQ, EditQuiz or AllQuizQuestion, which each read it back as qid. The grid's column
 * layout is therefore shared by every handler: moving the id column changes what each one sends.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace helloWorld.Admin.FSSNEW
{
    public partial class ManageQuiz : System.Web.UI.Page
    {
        private string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Later postbacks rebuild the grid from view state, so the procedure runs only on
                // a GET.
                loadresult();
            }
        }
        public void loadresult()
        {
            try
            {
                using SqlConnection conn = new SqlConnection(ConnectionString);
                conn.Open();
                SqlCommand cmd = new SqlCommand("FSS_Manage_quiz", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // EmptyDataText shows in place of the rows when the procedure returns none.
                manage_airports.EmptyDataText = "No Records Found";
                manage_airports.DataSource = cmd.ExecuteReader();
                manage_airports.DataBind();
                lbtotalRow.Visible = true;
                // Rows.Count counts the grid rows after DataBind, so 12 quizzes give "Total : 12
                // Records found".
                lbtotalRow.Text = "Total : " + Convert.ToString(manage_airports.Rows.Count) + " Records found<br />";
                conn.Close();
            }
            catch
            { }
        }
        protected void imgbtn_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btn = sender as ImageButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            // Cell 5 holds the quiz id; btnEdit_click and btnAllQue_Click read the same index.
            var qid = row.Cells[5].Text;
            Response.Redirect($"~/Admin/FSSNEW/addQuizQ.aspx?qid={qid.UrlEncode()}");
        }
        protected void btnDetails_click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            var cName = row.Cells[4].Text;
        }
        protected void btnEdit_click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            var qid = row.Cells[5].Text;
            Response.Redirect($"~/Admin/FSSNEW/EditQuiz.aspx?qid={qid.UrlEncode()}");
        }
        protected void btnAllQue_Click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            var qid = row.Cells[5].Text;
            Response.Redirect($"~/Admin/FSSNEW/AllQuizQuestion.aspx?qid={qid.UrlEncode()}");
        }
        protected void btnResult_click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            GridViewRow row = (GridViewRow)btn.NamingContainer;
        }
    }
}
