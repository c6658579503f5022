/*
 * Lists courses of the category in Session["CourseCat"] for the signed-in user, shows a chosen
 * course's PDF inline, then sends the user into the right quiz attempt. Page_Load checks the
 * session user and, on the first request, fills the heading, name and station labels and the grid.
 * View saves the clicked row's quiz details in session, hides the list and embeds the PDF. The
 * start buttons check three response tables in turn to choose attempt one, two or three, or the
 * already-taken page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using Renci.SshNet;
using System.Web.UI.WebControls.WebParts;

namespace helloWorld.Users
{
    public partial class quizlistDashboard : System.Web.UI.Page
    {
        private string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            if (!IsPostBack)
            {
                // CourseCat must already be in session; if it is missing, ToString throws here.
                lvlcourses.Text = Session["CourseCat"].ToString() + " Courses";
                showdata2();
                QuizlistDatabind();
            }

        }
        public void QuizlistDatabind()
        {
            string user = Session["user"].ToString();
            var cat = Session["CourseCat"].ToString();
            using (SqlConnection conn2 = new SqlConnection(conStr))
            {
                // The command is created without a connection and is given conn2 further down.
                // Fill opens and closes that connection itself.
                using (SqlCommand cmd = new SqlCommand("PRIBEVIO_QuizList2"))
                {
                    using (SqlDataAdapter adp = new SqlDataAdapter())
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Username", user);
                        cmd.Parameters.AddWithValue("@CourseCat", cat);
                        grdQuizList.EmptyDataText = "Please Contact your Manager!";
                        cmd.Connection = conn2;
                        adp.SelectCommand = cmd;
                        using (DataTable data = new DataTable())
                        {
                            adp.Fill(data);
                            // The table is disposed when the using block ends, which is after
                            // DataBind has built the grid rows from it.
                            grdQuizList.DataSource = data;
                            grdQuizList.DataBind();
                        }
                    }
                }
            }


        }


        public void showdata2()
        {
            lvlName.Text = Session["FirstName"].ToString();
            lvlStation.Text = Session["Location"].ToString();
        }
        protected void View(object sender, EventArgs e)
        {
            LinkButton lb = sender as LinkButton;
            // The clicked LinkButton's NamingContainer is its GridViewRow, which gives access to
            // the other cells of that row.
            GridViewRow gvrow = (GridViewRow)lb.NamingContainer;
            string user = Session["user"].ToString();
            // Cells are read by position: cell 1 holds the quiz id, cell 2 the name and cell 3 the
            // test type, so changing the grid's column order breaks these reads. A non-numeric id
            // makes Convert.ToInt32 throw.
            string quid = gvrow.Cells[1].Text.Trim();
            Session["quiz_id"] = quid;
            int qid = Convert.ToInt32(quid);
            string quizname = gvrow.Cells[2].Text.Trim();
            Session["quiz_name"] = quizname;
            string testtypename = gvrow.Cells[3].Text.Trim();
            Session["testtypename"] = testtypename;
            // Switching to the course view hides the list and the user labels and shows the start
            // button; the heading now shows the quiz name.
            ShowButton.Visible = true;
            grdQuizList.Visible = false;
            Label3.Visible = false;
            lvlStation.Visible = false;
            lvlName.Visible = false;
            Label2.Visible = false;
            lvlcourses.Text = quizname;

            // {0} is the resolved FileCS.ashx?cid= path and {1} is the quiz id, so both links
            // point at the same file, and the download link adds download=1. For example, id 12
            // gives FileCS.ashx?cid=12&download=1. The inner text appears only when the browser
            // cannot display the object.
            string data = @"<object data=""{0}{1}"" type=""application/pdf"" width=""1080px"" height=""720px"">";
            data += @"If you are unable to view file, you can download from <a href = ""{0}{1}&download=1"">here</a>";
            data += @" or download <a target = ""_blank"" href = ""http://get.adobe.com/reader/"">Adobe PDF Reader</a> to view the file.";
            data += @"</object>";
            ltEmbed.Text = string.Format(data, ResolveUrl("~/Users/FileCS.ashx?cid="), qid);
        }

        protected void btnAction_click(object sender, EventArgs e)
        {
            Session["Qtime"] = "200";
            // This counts all response rows, not distinct attempts, so any row in responses2 means
            // the first attempt has already started.
            string myval = "SELECT COUNT(*) FROM dbo.PRIBEVIO_quiz_responses2 where username=@username and quizid=@quizid";
            int numSessions = 0;

            using (SqlConnection con = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(myval, con))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@quizid", Convert.ToString(Session["quiz_id"]));
                    con.Open();
                    // A null or DBNull count converts to 0, which sends the user to the first
                    // attempt.
                    var count = cmd.ExecuteScalar();
                    count = count == DBNull.Value ? null : count;
                    numSessions = Convert.ToInt32(count);
                    con.Close();
                    if (numSessions > 0)
                    {
                        // Each later attempt has its own response table. Rows in responses2 lead
                        // to a check of responses3, and rows there lead to a check of responses4.
                        // For example, rows in responses2 and responses3 but none in responses4
                        // send the user to another2Quiz.
                        startSecondAttempt();
                    }
                    else
                    {
                        Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + Convert.ToString(Session["quiz_id"]).UrlEncode() + "&Attempt=1");
                    }
                }
            }
            Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + Convert.ToString(Session["quiz_id"]).UrlEncode() + "&Attempt=1");
        }

        /// <summary>
        /// Reached once the user has rows in responses2. With none in responses3, the redirect
        /// passes no query values, unlike the first-attempt URL, so the quiz id is carried only in
        /// session.
        /// </summary>
        public void startSecondAttempt()
        {

            string sqry = "SELECT COUNT(*) FROM dbo.PRIBEVIO_quiz_responses3 where username=@username and quizid=@quizid";
            int numSessions = 0;

            using (SqlConnection con = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(sqry, con))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@quizid", Convert.ToString(Session["quiz_id"]));
                    con.Open();
                    var count = cmd.ExecuteScalar();
                    count = count == DBNull.Value ? null : count;
                    numSessions = Convert.ToInt32(count);
                    con.Close();
                    if (numSessions > 0)
                    {
                        startThirdAttempt();
                    }
                    else
                    {
                        Response.Redirect("~/Users/newQuiz/another1Quiz.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Last step of the chain: any rows in responses4 mean all three attempts exist, and the
        /// user goes to alreadyTaken; otherwise the user goes to the third-attempt page.
        /// </summary>
        public void startThirdAttempt()
        {

            string sqry = "SELECT COUNT(*) FROM dbo.PRIBEVIO_quiz_responses4 where username=@username and quizid=@quizid";
            int numSessions = 0;

            using (SqlConnection con = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(sqry, con))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@quizid", Convert.ToString(Session["quiz_id"]));
                    con.Open();
                    var count = cmd.ExecuteScalar();
                    count = count == DBNull.Value ? null : count;
                    numSessions = Convert.ToInt32(count);
                    con.Close();
                    if (numSessions > 0)
                    {
                        Response.Redirect("~/Users/alreadyTaken.aspx");
                    }
                    else
                    {
                        Response.Redirect("~/Users/newQuiz/another2Quiz.aspx");
                    }
                }
            }
        }


        protected void OnPageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging rebinds from the database because Page_Load binds only on the first request.
            grdQuizList.PageIndex = e.NewPageIndex;
            QuizlistDatabind();
        }
        /// <summary>
        /// Follows the same steps as btnAction_click, so the two handlers must change together to
        /// keep their routing the same.
        /// </summary>
        protected void ShowButton_Click(object sender, EventArgs e)
        {
            Session["Qtime"] = "200";
            string myval = "SELECT COUNT(*) FROM dbo.PRIBEVIO_quiz_responses2 where username=@username and quizid=@quizid";
            int numSessions = 0;

            using (SqlConnection con = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(myval, con))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@quizid", Convert.ToString(Session["quiz_id"]));
                    con.Open();
                    var count = cmd.ExecuteScalar();
                    count = count == DBNull.Value ? null : count;
                    numSessions = Convert.ToInt32(count);
                    con.Close();
                    if (numSessions > 0)
                    {
                        startSecondAttempt();
                    }
                    else
                    {
                        Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + Convert.ToString(Session["quiz_id"]).UrlEncode() + "&Attempt=1");
                    }
                }
            }
            Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + Convert.ToString(Session["quiz_id"]).UrlEncode() + "&Attempt=1");
        }
    }
}
