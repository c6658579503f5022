/*
 * Shows a signed-in user's dashboard. On the first request it fills the name and station labels
 * from session values and binds the quiz grid from the FSS_QuizList stored procedure for the
 * session user. Clicking a row's action link copies that row's cells into session, then checks
 * dbo.FSS_quiz_responses2, 3 and 4 in turn for rows matching the user and quiz id. The first table
 * with no match decides which quiz page opens, and a match in all three leads to
 * alreadyTaken.aspx. Every handler reads Session["user"], so Page_Load's redirect when it is
 * missing runs before any of them.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace helloWorld.Users.newQuiz
{
    public class New_userDashBoard : System.Web.UI.Page
    {

        /// <summary>
        /// Read once when the page object is created; a missing testConnectionString entry makes
        /// this lookup throw before Page_Load runs.
        /// </summary>
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected Label Label3;
        protected Label lvlStation;
        protected Label Label2;
        protected Label lvlName;
        protected Button btnBulletin;
        protected GridView grdQuizList;
        protected SqlDataSource SqlDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a logged-in user every later Session["user"] read would fail, so such
            // requests go to the start page instead.
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            // Labels and grid are filled only on the first request, not on postbacks such as the
            // row action clicks.
            if (!this.IsPostBack)
            {
               
                showdata2();
                QuizlistDatabind();
            }
        }
        public  void QuizlistDatabind()
        {
            try
            {



                string strusername = Session["user"].ToString();
               

                using (SqlConnection connection = new SqlConnection(conStr))
                {
                    connection.Open();
                    // The procedure is filtered by username, so the grid lists only rows returned
                    // for this user; with no rows the grid shows EmptyDataText.
                    SqlCommand myCommand = new SqlCommand("FSS_QuizList", connection);
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Username", strusername);

                    grdQuizList.EmptyDataText = "Please Contact your Manager!";
                    // DataBind reads the data reader while the connection is still open, so
                    // binding must stay inside the using block.
                    grdQuizList.DataSource = myCommand.ExecuteReader();
                    grdQuizList.DataBind();
                    connection.Close();
                }
            }
            catch
            {

            }

           
            
        }
  
     
       
        protected void btnBulletin_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Users/ViewSafetyBlt.aspx");
        }
        public void showdata2()
        {
            
            // Expects FirstName and Location to be in session alongside user; a missing key throws
            // here.
            lvlName.Text = Session["FirstName"].ToString();
            lvlStation.Text = Session["Location"].ToString();

        }
       
        protected void btnAction_click(object sender, EventArgs e)
        {

            // The sender is the LinkButton inside a grid row, and its NamingContainer is that
            // GridViewRow, whose cells supply the quiz fields.
            LinkButton btn = sender as LinkButton;
            GridViewRow grow = (GridViewRow)btn.NamingContainer;
           string username = Session["user"].ToString();
           

            // Cells are read by position, so reordering the grid's columns changes what lands in
            // quiz_id, quiz_name and Qtime.
            string quizid = grow.Cells[1].Text.Trim();
            Session["quiz_id"] = quizid;
            string quizname = grow.Cells[2].Text.Trim();
            Session["quiz_name"] = quizname;
            string quiztiming = grow.Cells[3].Text.Trim();
            Session["Qtime"] = quiztiming;


            string quesql = "SELECT COUNT(*) FROM dbo.FSS_quiz_responses2 where username=@username and quizid=@quizid";



            int count = 0;
            using (var myCon = new SqlConnection(conStr))
            using (var cmd = new SqlCommand(quesql, myCon))
            {
                // Missing session values become empty strings, so the parameter value is never
                // null.
                cmd.Parameters.AddWithValue("@username", Session["user"]?.ToString() ?? string.Empty);
                cmd.Parameters.AddWithValue("@quizid", Session["quiz_id"]?.ToString() ?? string.Empty);
                myCon.Open();

                var result = cmd.ExecuteScalar();
                result = result == DBNull.Value ? null : result;



                // Convert.ToInt32 turns a null result into 0, so no scalar counts as no rows; two
                // matching rows give count 2.
                count = Convert.ToInt32(result);



                myCon.Close();

                // Any row in responses2 for this user and quiz moves the check to the next table;
                // none opens the quiz page with Attempt=1.
                if (count > 0)
                {

                    startSecondAttempt();
                }
                else
                {
                    Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + quizid.UrlEncode() + "&Attempt=1");

                }
            }



            Response.Redirect("~/Users/newQuiz/anotherQuiz.aspx?cid=" + quizid.UrlEncode() + "&Attempt=1");

        }


        /// <summary>
        /// Reached only from btnAction_click after responses2 had a match, and relies on
        /// Session["quiz_id"] set there.
        /// </summary>
        public void startSecondAttempt()
        {

            string quesql = "SELECT COUNT(*) FROM dbo.FSS_quiz_responses3 where username=@username and quizid=@quizid";



            int count = 0;
            using (var myCon = new SqlConnection(conStr))
            using (var cmd = new SqlCommand(quesql, myCon))
            {
                cmd.Parameters.AddWithValue("@username", Session["user"]?.ToString() ?? string.Empty);
                cmd.Parameters.AddWithValue("@quizid", Session["quiz_id"]?.ToString() ?? string.Empty);
                myCon.Open();

                var result = cmd.ExecuteScalar();
                result = result == DBNull.Value ? null : result;



                count = Convert.ToInt32(result);

                myCon.Close();

                // A match in responses3 too defers to the responses4 check; otherwise
                // another1Quiz.aspx opens.
                if (count > 0)
                {

                    startThirdAttempt();
                }
                else
                {
                    Response.Redirect("~/Users/newQuiz/another1Quiz.aspx");

                }
            }


        }

        /// <summary>
        /// Last step of the chain: a match in responses4 as well sends the user to
        /// alreadyTaken.aspx, otherwise to another2Quiz.aspx.
        /// </summary>
        public void startThirdAttempt()
        {

           



            string quesql = "SELECT COUNT(*) FROM dbo.FSS_quiz_responses4 where username=@username and quizid=@quizid";



            int count = 0;
            using (var myCon = new SqlConnection(conStr))
            using (var cmd = new SqlCommand(quesql, myCon))
            {
                cmd.Parameters.AddWithValue("@username", Session["user"]?.ToString() ?? string.Empty);
                cmd.Parameters.AddWithValue("@quizid", Session["quiz_id"]?.ToString() ?? string.Empty);
                myCon.Open();

                var result = cmd.ExecuteScalar();
                result = result == DBNull.Value ? null : result;



                count = Convert.ToInt32(result);

                myCon.Close();

                if (count > 0)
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
}
