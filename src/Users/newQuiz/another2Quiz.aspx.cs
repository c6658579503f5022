/*
 * Runs one timed three-option quiz attempt for the session user, with the same flow as the
 * companion quiz page but a different response procedure and Attempt=3. The first request loads
 * quiz details from session into labels, sets a deadline in session and shows the lowest-ordered
 * question. After that, the labels lbid, lbNum and lbTotalQue track the position across postbacks.
 * Each accepted submit records and scores the choice through insertRecord and lookupAnswer, then
 * fetches the next question number. The last submit, or a timer tick after the deadline, writes a
 * result cookie and redirects to the result page.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Users.newQuiz
{
    public partial class another2Quiz : System.Web.UI.Page
    {
        /// <summary>
        /// Comes from the configuration file for every page instance; a missing entry makes the
        /// indexer return null, and the page fails while it is being constructed.
        /// </summary>
        readonly string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        /// <summary>
        /// Without a session user the request is redirected and stops. Only the initial GET fills
        /// the labels; postbacks keep the values the labels already hold.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }

            if (!IsPostBack)
            {
                Session["response1"] = "PRIBEVIO_quiz_responses4";

                // quiz_name, quiz_id and Qtime must be present in session before this page loads,
                // because ToString on a missing entry throws.
                lbQuizName.Text = Session["quiz_name"].ToString();
                lbqid.Text = Session["quiz_id"].ToString();
                lbParticipant.Text = Session["user"].ToString();
                lbtotalTime.Text = Session["Qtime"].ToString();

                // Qtime is taken as a whole number of minutes, so "15" sets the deadline 900
                // seconds ahead. Non-integer text makes Convert.ToInt32 throw. The deadline is
                // stored as text and parsed again on each tick.
                Session["timeout"] = DateTime.Now.AddSeconds(Convert.ToInt32(lbtotalTime.Text) * 60).ToString();



                lbmsg.Visible = false;
                lbans.Visible = false;

                SqlConnection con = new SqlConnection(ConnectionString);
                // Row 0 of this ordered result is the first question shown; the total row count is
                // used as the number of questions.
                string str = "Select  * from PRIBEVIO_Questions where Quiz_id = @quizid order by 1";

                SqlDataAdapter ad = new SqlDataAdapter(str, ConnectionString);
                ad.SelectCommand.Parameters.AddWithValue("@quizid", lbqid.Text);
                DataTable dt = new DataTable();
                ad.Fill(dt);
                con.Open();
                if (dt.Rows.Count > 0)
                {
                    // Fields are read by index: 4 is the question, 5, 6 and 7 are the options, and
                    // 3 is the number matched against Q_no, so reordering the table's columns
                    // breaks every lookup here.
                    lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString()) + 1).ToString();


                    // From here on, lbid names the displayed question. Scoring, recording and the
                    // next-question lookup all depend on it, with the next question assumed to be
                    // this number plus one.
                    lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                    RbA.Text = dt.Rows[0].ItemArray[5].ToString();
                    RbB.Text = dt.Rows[0].ItemArray[6].ToString();
                    RbC.Text = dt.Rows[0].ItemArray[7].ToString();
                    // If the quiz has no questions, this block is skipped and the total and
                    // question labels keep their markup values.
                    lbTotalQue.Text = dt.Rows.Count.ToString();
                    Session["TotalQ"] = lbTotalQue.Text;

                }
                con.Close();



            }

        }

        /// <summary>
        /// The submit that arrives while lbNum equals lbTotalQue is treated as the last. For
        /// example, with 5 questions and lbNum starting at 1, submits one to four advance and the
        /// fifth ends the attempt.
        /// </summary>
        protected void btnSubAns_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(lbNum.Text) == Convert.ToInt32(lbTotalQue.Text))
            {
                // No option is required here; with nothing checked, insertRecord adds no row and
                // the attempt still ends.
                insertRecord();

                // These cookie values, together with the query string, give the result page the
                // user, the quiz and the time used.
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                // Time used is total minutes minus the remaining minutes on the label,
                // e.g. 10 - 7.75 = 2.25, giving "02.25".
                Response.Cookies["QuizCookies"]["Qtime"] = (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00");

                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);

                // Attempt=3 marks this page's attempts. The values are passed through UrlEncode
                // first, and the redirect stops the rest of this request.
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=3&time=" + Response.Cookies["QuizCookies"]["Qtime"].UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());
            }
            else
            {

                if (RbA.Checked || RbB.Checked || RbC.Checked)
                {
                    // Recording has to happen while lbid still names the answered question;
                    // advancing it first would store the answer under the next number.
                    insertRecord();
                    // The next question number is found by adding one, so question 7 leads to 8. A
                    // non-numeric Q_no makes Convert.ToInt32 throw.
                    int k = Convert.ToInt32(lbid.Text) + 1;
                    lbid.Text = k.ToString();

                    lbNum.Text = Convert.ToString(Convert.ToInt32(lbNum.Text) + 1);

                    SqlConnection con = new SqlConnection(ConnectionString);
                    // Only the exact next Q_no is fetched. On a gap in the numbering, the screen
                    // keeps the previous question while lbid and lbNum have already moved on.
                    string str = "Select * from PRIBEVIO_Questions   where Quiz_id =  @quizid and Q_no = @qno";

                    SqlDataAdapter ad = new SqlDataAdapter(str, ConnectionString);
                    ad.SelectCommand.Parameters.AddWithValue("@quizid", lbqid.Text);
                    ad.SelectCommand.Parameters.AddWithValue("@qno", lbid.Text);
                    DataTable dt = new DataTable();
                    ad.Fill(dt);
                    con.Open();
                    if (dt.Rows.Count > 0)
                    {
                        lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                        lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                        RbA.Text = dt.Rows[0].ItemArray[5].ToString();
                        RbB.Text = dt.Rows[0].ItemArray[6].ToString();
                        RbC.Text = dt.Rows[0].ItemArray[7].ToString();
                        lbmsg.Visible = false;
                        // Unchecking all three options keeps the previous selection from being
                        // submitted against the newly loaded question.
                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;

                    }
                    con.Close();



                }
                else
                {
                    // With nothing selected, the position stays put and nothing is stored; only
                    // this browser alert is sent back.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Please Select at least one Option')", true);
                }
            }

        }

        /// <summary>
        /// While the deadline lies ahead, each tick updates lbTime. After it passes, the tick ends
        /// the attempt without recording the displayed question.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {

            if (DateTime.Compare(DateTime.Now, DateTime.Parse(Session["timeout"].ToString())) < 0)
            {
                string minutesText = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalMinutes).ToString();
                // % 60 leaves the seconds beyond the last whole minute. Each line reads the clock
                // separately, so minutes and seconds can come from slightly different instants.
                string secondsText = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalSeconds % 60).ToString();

                Int32 minutes = Convert.ToInt32(minutesText);
                Int32 seconds = Convert.ToInt32(secondsText);

                // The label shows the minutes left as a decimal number, so 7 min 5 s shows as
                // "7.08". Other code parses it as minutes.
                lbTime.Text = (minutes + seconds / 60.0).ToString("0.00");
            }



            else
            {

                Response.Cookies["QuizCookies"]["Qtime"] = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalSeconds).ToString();
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;

                // The cookie's final Qtime is derived from the label's last shown value rather
                // than the clock: a 15-minute quiz whose last tick showed 0.05 gets 14.95, written
                // as "14.95".
                Response.Cookies["QuizCookies"]["Qtime"] = (Math.Round(((Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text))), 2)).ToString("00.00");
                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);

                // The query string matches the one in btnSubAns_Click, including Attempt=3.
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=3&time=" + Response.Cookies["QuizCookies"]["Qtime"].UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());
            }
        }


        /// <summary>
        /// Writes one row through "PRIBEVIO_Insert_Quiz_respones4" for the checked option, scoring 1
        /// if its letter matches the stored answer and 0 otherwise.
        /// </summary>
        public void insertRecord()
        {
            using SqlConnection con = new SqlConnection(ConnectionString);
            // All questions are loaded, numbered, only to check that the table has any rows; with
            // an empty table no response is inserted.
            string str = "Select ROW_NUMBER() OVER(ORDER BY id asc) AS 'SL NO.', * from PRIBEVIO_Questions";
            SqlDataAdapter ad = new SqlDataAdapter(str, ConnectionString);
            DataTable dt = new DataTable();
            ad.Fill(dt);
            con.Open();
            if (dt.Rows.Count > 0)
            {
                // Matching is exact and case-sensitive against "A", "B" or "C". A stored "b" or a
                // value with spaces scores 0, as does the empty string returned when the question
                // is not found.
                string answer = lookupAnswer();
                if (RbA.Checked)
                {
                    if (answer == "A")
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        // The option's visible text is stored as the answer, not its letter;
                        // @point is the text "1" or "0".
                        cmd.Parameters.AddWithValue("@Ans", RbA.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        // Time used is in "00.00" form; @leftTime stores the label's minutes
                        // left.
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                    else
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbA.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

                // Each checked option is tested separately, so more than one checked option would
                // insert more than one row. The B and C blocks repeat the A block, so any
                // parameter change must be made in all six calls.
                if (RbB.Checked)
                {
                    if (answer == "B")
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbB.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                    else
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbB.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();

                    }
                }

                if (RbC.Checked)
                {
                    if (answer == "C")
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbC.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                    else
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones4", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbC.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            con.Close();
        }

        /// <summary>
        /// Looks up the current question by quiz id and lbid and returns column 8, which is
        /// compared with the option letters, or an empty string when no row matches. Fill opens and
        /// closes its own connection.
        /// </summary>
        private string lookupAnswer()
        {
            using (SqlDataAdapter ad = new SqlDataAdapter("Select * from PRIBEVIO_Questions where Quiz_id = @quizid and Q_no = @qno", ConnectionString))
            {
                ad.SelectCommand.Parameters.AddWithValue("@quizid", lbqid.Text);
                ad.SelectCommand.Parameters.AddWithValue("@qno", lbid.Text);
                DataTable dt = new DataTable();
                ad.Fill(dt);
                return dt.Rows.Count > 0 ? dt.Rows[0].ItemArray[8].ToString() : string.Empty;
            }
        }
    }
}
