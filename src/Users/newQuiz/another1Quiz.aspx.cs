/*
 * Runs one timed multiple-choice quiz attempt for the session user, showing one question with
 * three options at a time. Page_Load copies the quiz name, id, user and minute allowance from
 * session into labels and stores a deadline in session; after that the labels carry the quiz
 * position between postbacks. Each submit calls insertRecord, which uses lookupAnswer to score the
 * checked option against the stored answer, then advances lbid and lbNum and loads the next
 * question. The attempt ends on the submit made while the last question is shown, or on a timer
 * tick past the deadline; both write a cookie and redirect to the result page with Attempt=2.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Users.newQuiz
{
    public partial class another1Quiz : System.Web.UI.Page
    {
        /// <summary>
        /// Read once per page instance from the configuration entry; if that entry is absent, the
        /// indexer yields null and creating the page fails with a NullReferenceException.
        /// </summary>
        readonly string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        /// <summary>
        /// Requests with no session user go back to the start page. The first, non-postback request
        /// seeds the labels from session and shows the first question; postbacks leave the labels
        /// as they are.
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
                Session["response1"] = "PRIBEVIO_quiz_responses3";

                // The session keys quiz_name, quiz_id and Qtime must already be set, because
                // calling ToString on a missing entry throws.
                lbQuizName.Text = Session["quiz_name"].ToString();
                lbqid.Text = Session["quiz_id"].ToString();
                lbParticipant.Text = Session["user"].ToString();
                lbtotalTime.Text = Session["Qtime"].ToString();

                // The deadline is kept in session as text and parsed back on every timer tick.
                // Qtime must be whole minutes: "10" gives a deadline 600 seconds from now, while
                // "7.5" makes Convert.ToInt32 throw. The default DateTime text drops fractions of
                // a second.
                Session["timeout"] = DateTime.Now.AddSeconds(Convert.ToInt32(lbtotalTime.Text) * 60).ToString();



                lbmsg.Visible = false;
                lbans.Visible = false;

                SqlConnection con = new SqlConnection(ConnectionString);
                // Ordering by the first column makes row 0 the question shown first, and the
                // number of rows becomes the quiz length.
                string str = "Select  * from PRIBEVIO_Questions where Quiz_id = @quizid order by 1";

                SqlDataAdapter ad = new SqlDataAdapter(str, ConnectionString);
                ad.SelectCommand.Parameters.AddWithValue("@quizid", lbqid.Text);
                DataTable dt = new DataTable();
                ad.Fill(dt);
                con.Open();
                if (dt.Rows.Count > 0)
                {
                    // Columns are read by position: 4 is the question text, 5 to 7 are the three
                    // option texts and 3 is the question number matched against Q_no later, so the
                    // table's column order must stay fixed.
                    lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString()) + 1).ToString();


                    // lbid ends up holding the shown question's number. insertRecord and
                    // lookupAnswer key on it, and btnSubAns_Click adds one to it to find the next
                    // question, so question numbers within a quiz are expected to be consecutive
                    // integers.
                    lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                    RbA.Text = dt.Rows[0].ItemArray[5].ToString();
                    RbB.Text = dt.Rows[0].ItemArray[6].ToString();
                    RbC.Text = dt.Rows[0].ItemArray[7].ToString();
                    // When the quiz has no rows, neither the question nor the total is set, and
                    // these labels keep their markup text.
                    lbTotalQue.Text = dt.Rows.Count.ToString();
                    Session["TotalQ"] = lbTotalQue.Text;

                }
                con.Close();



            }

        }

        /// <summary>
        /// lbNum is the position of the shown question and lbTotalQue is the count, so equality
        /// means this submission is the last one. For example, if lbNum starts at 1 in a 3-question
        /// quiz, the first two submits move to questions 2 and 3 and the third submit finishes.
        /// </summary>
        protected void btnSubAns_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(lbNum.Text) == Convert.ToInt32(lbTotalQue.Text))
            {
                // The final question gets no option check: insertRecord writes nothing when no
                // option is checked, and the attempt finishes anyway.
                insertRecord();

                // The cookie gathers the user, quiz name, quiz id and time used for the result
                // page; the same time string also goes into the query.
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                // Time used is total minutes minus the remaining minutes on the label,
                // e.g. 10 - 7.75 = 2.25, formatted as "02.25".
                Response.Cookies["QuizCookies"]["Qtime"] = (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text),2)).ToString("00.00");

                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);

                // Attempt is fixed at 2 on this page. Each value passes through UrlEncode before
                // joining the query, and the redirect ends processing of this request.
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=2&time=" + Response.Cookies["QuizCookies"]["Qtime"].UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());
            }
            else
            {

                if (RbA.Checked || RbB.Checked || RbC.Checked)
                {
                    // insertRecord must run before lbid is advanced, because it records and scores
                    // under the question number that lbid still holds.
                    insertRecord();
                    // The next question is the current number plus one, so 4 becomes 5;
                    // Convert.ToInt32 throws if the Q_no text is not an integer.
                    int k = Convert.ToInt32(lbid.Text) + 1;
                    lbid.Text = k.ToString();

                    lbNum.Text = Convert.ToString(Convert.ToInt32(lbNum.Text) + 1);

                    SqlConnection con = new SqlConnection(ConnectionString);
                    // Only the row whose Q_no equals the new number is fetched. If no such row
                    // exists, the old question and options stay on screen while lbid and lbNum
                    // already point past it.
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
                        // Clearing the checks stops the previous choice from carrying over to the
                        // new question and being recorded for it.
                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;

                    }
                    con.Close();



                }
                else
                {
                    // Nothing is recorded and the position does not move; the alert runs in the
                    // browser once the postback response arrives.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Please Select at least one Option')", true);
                }
            }

        }

        /// <summary>
        /// Each tick either refreshes the remaining-time label or, once the session deadline has
        /// passed, ends the attempt the way a final submit does, but without recording the question
        /// that is shown.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {

            if (DateTime.Compare(DateTime.Now, DateTime.Parse(Session["timeout"].ToString())) < 0)
            {
                // The cast to int truncates, so 7 minutes 45.9 seconds left gives 7 and 45.
                string minutesText = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalMinutes).ToString();
                // TotalSeconds % 60 keeps only the seconds beyond the whole minutes. Each
                // expression reads DateTime.Now again, so the two parts can come from slightly
                // different moments.
                string secondsText = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalSeconds % 60).ToString();

                Int32 minutes = Convert.ToInt32(minutesText);
                Int32 seconds = Convert.ToInt32(secondsText);

                // The label shows the minutes left as a decimal number, so 7 min 5 s shows as
                // "7.08". Later code reads this text back as minutes.
                lbTime.Text = (minutes + seconds / 60.0).ToString("0.00");
            }



            else
            {

                Response.Cookies["QuizCookies"]["Qtime"] = ((int)DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now).TotalSeconds).ToString();
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;

                // This is the Qtime value the cookie keeps. Time used comes from the last value
                // the label showed, not from the clock: if the last tick showed 0.02 in a
                // 10-minute quiz, the result is 9.98, written as "09.98".
                Response.Cookies["QuizCookies"]["Qtime"] = (Math.Round(((Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text))), 2)).ToString("00.00");
                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);

                // The redirect uses the same result page, Attempt value and query layout as a
                // normal finish from btnSubAns_Click.
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=2&time=" + Response.Cookies["QuizCookies"]["Qtime"].UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());
            }
        }


        /// <summary>
        /// Writes a response row for the question number in lbid, once per checked option, scoring
        /// 1 when the option's letter equals the stored answer and 0 otherwise. The three checks
        /// are independent, so two checked options would produce two rows, and none checked
        /// produces none.
        /// </summary>
        public void insertRecord()
        {
            using SqlConnection con = new SqlConnection(ConnectionString);
            // Every question is loaded with a row number only so the row count can be tested: when
            // the questions table is empty, nothing is written.
            string str = "Select ROW_NUMBER() OVER(ORDER BY id asc) AS 'SL NO.', * from PRIBEVIO_Questions";
            SqlDataAdapter ad = new SqlDataAdapter(str, ConnectionString);
            DataTable dt = new DataTable();
            ad.Fill(dt);
            con.Open();
            if (dt.Rows.Count > 0)
            {
                // The stored answer is compared exactly and case-sensitively with A, B and C, so a
                // stored "a" or "A " scores 0. When no row matches, lookupAnswer returns an empty
                // string, which also scores 0.
                string answer = lookupAnswer();
                if (RbA.Checked)
                {
                    if (answer == "A")
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        // @Ans takes the option's displayed text rather than its letter, and
                        // @point is passed as the string "1" or "0".
                        cmd.Parameters.AddWithValue("@Ans", RbA.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        // Time used is stored in the same "00.00" form as in the cookie; @leftTime
                        // stores the label's minutes left.
                        cmd.Parameters.AddWithValue("@Qtime", (Math.Round(Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text), 2)).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                    else
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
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

                // The B and C blocks repeat the A block with their own letter and option text, so
                // any change to the procedure's parameters must be made in all six calls.
                if (RbB.Checked)
                {
                    if (answer == "B")
                    {
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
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
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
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
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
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
                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones3", conn);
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
        /// Queries the shown question again by quiz id and lbid and returns column 8, the value
        /// compared with the option letters, or an empty string when no row matches. Fill opens and
        /// closes the adapter's own connection.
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
