/*
 * Takes a course id from the query string and, when the button is clicked, sends the user to the
 * next quiz attempt or to the already-taken page. On the first request Page_Load stores the
 * decoded cid in a hidden field so it survives postbacks; the CourseId property starts empty again
 * on every request. ShowButton_Click counts the user's distinct attempts recorded for that quiz
 * and maps 0, 1 and 2 to attempts 1, 2 and 3.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

namespace helloWorld.Users
{
    public partial class ShowCoursePdf :System.Web.UI.Page
    {
        private string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        public string CourseId { get; private set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(Request.QueryString["cid"]))
                {
                    this.CourseId = Request.QueryString["cid"].UrlDecode();
                    this.hide_CourseId.Value = this.CourseId;
                }
                else
                {
                    Response.Redirect("~/Users/CoursestobeTaken.aspx");
                }
            }

        }

        protected void ShowButton_Click(object sender, EventArgs e)
        {
            // Distinct Attempt values are counted, so several response rows from one attempt count
            // once; for example, rows for attempts 1, 1 and 2 give 2.
            string qry = "SELECT COUNT (distinct Attempt ) FROM dbo.PRIBEVIO_quiz_responses2 where username=@username and quizid=@quizid";
            int counter = 0;
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(qry, conn))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@quizid", this.hide_CourseId.Value ?? string.Empty);
                    conn.Open();
                    var count = cmd.ExecuteScalar();
                    // A DBNull result becomes null, which Convert.ToInt32 turns into 0, so a quiz
                    // with no responses starts at attempt 1.
                    count = count == DBNull.Value ? null : count;
                    counter = Convert.ToInt32(count);
                    conn.Close();

                    // Example: a count of 2 sends the user to PlayQuiz with Attempt=3, and a count
                    // of 3 or more goes to alreadyTaken.
                    if (counter == 0)
                    {

                        Response.Redirect(string.Format("~/Users/newQuiz/PlayQuiz.aspx?cid={0}&Attempt={1}", this.hide_CourseId.Value.UrlEncode(),"1".UrlEncode()));
                    }
                    else if(counter == 1)
                    {
                        Response.Redirect(string.Format("~/Users/newQuiz/PlayQuiz.aspx?cid={0}&Attempt={1}", this.hide_CourseId.Value.UrlEncode(), "2".UrlEncode()));
                    }
                    else if (counter == 2)
                    {
                        Response.Redirect(string.Format("~/Users/newQuiz/PlayQuiz.aspx?cid={0}&Attempt={1}", this.hide_CourseId.Value.UrlEncode(), "3".UrlEncode()));
                    }
                    else if (counter > 2)
                    {
                        Response.Redirect("~/Users/alreadyTaken.aspx");
                    }
                    else
                    {
                        Response.Redirect("~/Users/alreadyTaken.aspx");
                    }
                }
            }
        }
    }
}
