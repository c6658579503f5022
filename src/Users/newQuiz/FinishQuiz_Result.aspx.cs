/*
 * Shows a user's result for one quiz attempt and records whether they passed. On first load it
 * reads qid, Attempt, time and totalq from the query string, looks up the course name and
 * category, binds the answer-sheet grid, and then computes the score. The score is the number of
 * responses with point 1 for this user, quiz and attempt, divided by the number of questions
 * stored for the quiz. It is written back through updateResult2 with a Yes/No compliance flag and
 * a reset date one year ahead. Page_Load fills the labels and hidden fields that loadresult and
 * ResultSummary read, so the three must run in that order.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace helloWorld.Users.newQuiz
{
    /// <summary>
    /// The control fields below are declared in this class, and ASP.NET fills them from the page's
    /// server controls with matching IDs.
    /// </summary>
    public class FinishQuiz_Result : System.Web.UI.Page
    {
        /// <summary>
        /// Read when each page instance is constructed. If the config has no entry with this name,
        /// constructing the page throws before Page_Load runs.
        /// </summary>
        string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        /// <summary>
        /// Holds "Yes" or "No". ResultSummary sets it from the pass threshold and then sends it to
        /// updateResult2.
        /// </summary>
        string compliant;

        protected HtmlForm form1;
        protected HtmlGenericControl hamImg;
        protected System.Web.UI.WebControls.Image congimg;
        protected GridView grdResult;
        protected Label lbqid;
        protected HiddenField hide_TestType;
        protected HiddenField hide_Attempt;
        protected HiddenField hide_TotalQ;
        protected Label lbQuizName;
        protected Label lbParticipant;
        protected Label lbtotalCorrectAns;
        protected Label lbthanksmsg;
        protected Label lbtotaltime;
        protected Button BtnBackDone;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a logged-in user there is no participant name to score against, so the
            // request is sent back to the start page.
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            // The result is computed and saved only on the first GET. A postback from BtnBackDone
            // does not score or insert again.
            if (!IsPostBack)
            {

                // All four values must be present. If any is missing or empty, only "Error!" is
                // shown, and no grid, score or update happens.
                if (!string.IsNullOrEmpty(Request.QueryString["qid"]) &&
                    !string.IsNullOrEmpty(Request.QueryString["Attempt"]) &&
                    !string.IsNullOrEmpty(Request.QueryString["time"]) &&
                    !string.IsNullOrEmpty(Request.QueryString["totalq"]))
                {

                    // Later queries read the quiz id back from this label, so they receive the
                    // HTML-encoded form of the decoded value.
                    lbqid.Text = HttpUtility.HtmlEncode(Extensions.UrlDecode(Request.QueryString["qid"]));
                    hide_Attempt.Value = Extensions.UrlDecode(Request.QueryString["Attempt"]);
                    string quiztime = (Extensions.UrlDecode(Request.QueryString["time"]));
                    hide_TotalQ.Value = Extensions.UrlDecode(Request.QueryString["totalq"]);

                    // Fetches the course row by id. If no row comes back, the quiz name stays at
                    // its markup default and hide_TestType stays empty, so the non-Security pass
                    // mark applies.
                    using (SqlDataAdapter cmd = new SqlDataAdapter("SelectAllFromAddCourseWhereId", ConnectionString))
                    {
                        cmd.SelectCommand.CommandType = CommandType.StoredProcedure;
                        cmd.SelectCommand.Parameters.AddWithValue("CourseId", lbqid.Text);

                        DataTable dt = new DataTable();
                        cmd.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            lbQuizName.Text = dt.Rows[0]["CourseName"].ToString();
                            hide_TestType.Value = dt.Rows[0]["CourseCat"].ToString();
                        }

                        // The session user becomes the participant name that both loadresult and
                        // ResultSummary pass as @Username.
                        lbParticipant.Text = Session["user"].ToString();

                    }
                    // The time value comes from the query string, so it is HTML-encoded before it
                    // is shown.
                    lbtotaltime.Text = "Total Time Taken: " + HttpUtility.HtmlEncode(quiztime) + "(Minute)";
                    // Must run after lbParticipant and lbqid are set, because both queries are
                    // keyed on those labels.
                    loadresult();
                    ResultSummary();

                }

                else
                {
                    // Invalid QueryStrings
                    lbParticipant.Text = "Error!";
                }

            }
        }

        /// <summary>
        /// Binds the grid directly to a live data reader from FSS_Find_result_Sheet, filtered by
        /// quiz and user but not by attempt. DataBind consumes the reader before the connection
        /// closes. Any exception is caught and ignored, so the page still renders with the grid
        /// unbound.
        /// </summary>
        public void loadresult()
        {
            try
            {
                using SqlConnection myConnection1 = new SqlConnection(ConnectionString);
                myConnection1.Open();
                SqlCommand myCommand = new SqlCommand("FSS_Find_result_Sheet", myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@quizid", lbqid.Text.Trim());
                 myCommand.Parameters.AddWithValue("@Username",lbParticipant.Text.Trim());
                SqlDataReader result = myCommand.ExecuteReader();
                grdResult.DataSource = result;
                grdResult.DataBind();
                myConnection1.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Computes the percentage score and decides pass or fail. It sets the button text and
        /// message, then stores the result through updateResult2.
        /// </summary>
        public void ResultSummary()
        {
            string attemptvalue = hide_Attempt.Value;
         
            


          
            decimal pa;

            decimal correct, score;
            string constring;
            constring = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

            using SqlConnection mycon = new SqlConnection(constring);



            // Counts only rows with point = 1, meaning the correct answers that
            // anotherQuiz.insertRecord stored for this user, quiz and attempt.
            string query = "Select Count(point) from FSS_quiz_responses2 where Username = @Username and quizid = @quizid and attempt=@attempt and point  = 1 ";
         
            SqlDataAdapter sda = new SqlDataAdapter(query, mycon);
            sda.SelectCommand.Parameters.AddWithValue("@Username", lbParticipant.Text);
            sda.SelectCommand.Parameters.AddWithValue("@quizid", lbqid.Text);
            sda.SelectCommand.Parameters.AddWithValue("@attempt", attemptvalue);

            DataTable dt = new DataTable();


            // Fill opens and closes the connection itself. COUNT always returns exactly one row,
            // so Rows[0] below always exists.
            sda.Fill(dt);




            mycon.Open();
            string pass = Convert.ToString(dt.Rows[0].ItemArray[0]);
            // The denominator is the number of questions in FSS_Questions for this quiz. It
            // replaces the totalq value taken from the query string.
            SqlCommand totalq = new SqlCommand("Select Count(*) from FSS_Questions where Quiz_id = @quizid", mycon);
            totalq.Parameters.AddWithValue("@quizid", lbqid.Text);
            hide_TotalQ.Value = Convert.ToString(totalq.ExecuteScalar());

            mycon.Close();



            string attempttotalq = hide_TotalQ.Value;
         


            int ca = Convert.ToInt32(pass);
           

            pa = Convert.ToDecimal(attempttotalq);

            // Example: 7 correct of 9 gives 7/9*100 = 77.78, which Convert.ToInt32 rounds to 78.
            // Halves round to even, so 33 of 40 gives 82.5 and becomes 82. A question count of 0
            // makes the decimal division throw.
            score = Convert.ToInt32((ca / pa) * 100);

            

               lbtotalCorrectAns.Text = " Your score: " + score.ToString() + "%";
         
                    
               string d = hide_TestType.Value;


            // Security courses need at least 85, and every other category, including an empty one,
            // needs at least 80. A score of 82 therefore passes a general course but fails a
            // Security course. The comparison is exact and case-sensitive.
            if ((d == "Security" && score >= 85) || (d != "Security" && score >= 80))
            {
               
                compliant = "Yes";
                BtnBackDone.Text = "Back to Dashboard";
                lbthanksmsg.Text = "Congratulations you passed!";
            }

            else
            {
                compliant = "No";
                BtnBackDone.Text = "Retake";
                // Hides the image element only on a fail. On a pass it keeps its markup
                // visibility.
                hamImg.Visible = false;
                lbthanksmsg.Text = "Read the Course Material Again!";
            }







            //this is for inserting the values

         

            string complete, resetDate;
            SqlCommand theCommand1;
            // The completion stamp uses DateTime.Now in the server's current culture format. The
            // reset date is the same moment plus one year, in short date form.
            DateTime complete1 = DateTime.Now;
            complete = complete1.ToString();
            complete1 = DateTime.Now;
            complete1 = complete1.AddYears(1);
            resetDate = complete1.ToShortDateString();

            mycon.Open();
            // Sends compliance, score and both dates to updateResult2, keyed by the trimmed user
            // name and course id.
            theCommand1 = new SqlCommand("updateResult2", mycon);
            theCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            theCommand1.Parameters.AddWithValue("@Compliant", compliant);
            theCommand1.Parameters.AddWithValue("@Score", score);
            theCommand1.Parameters.AddWithValue("@Completed", complete);
            theCommand1.Parameters.AddWithValue("@ResetDate", resetDate);

            theCommand1.Parameters.AddWithValue("@Username", lbParticipant.Text.Trim());
            theCommand1.Parameters.AddWithValue("@CourseID", lbqid.Text.Trim());
            theCommand1.ExecuteNonQuery();
            mycon.Close();
            mycon.Close();
        }


       

        /// <summary>
        /// Always returns to the course list, whether the button reads "Retake" or "Back to
        /// Dashboard".
        /// </summary>
        protected void BtnBackDone_Click(object sender, EventArgs e)
        {
                Response.Redirect("~/Users/CoursestobeTaken.aspx");
          
        }
    }
}
