/*
 * Runs one timed multiple-choice attempt for a logged-in user, one question per postback. The
 * first load reads the course id and attempt number from the query string and loads the course's
 * name, time limit and category. It stores the deadline in Session["timeout"] and shows the
 * lowest-numbered question. btnSubAns_Click then saves the chosen option through insertRecord,
 * moves to the next Q_no and redraws the options. Timer1_Tick counts down from the session
 * deadline into lbTime and, once it passes, writes a cookie and redirects to the result page, as
 * the last submit also does. Progress lives only in control values carried across postbacks, so
 * each handler reads what the previous request left there.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace helloWorld.Users.newQuiz
{
    public class PlayQuiz : System.Web.UI.Page
    {
        /// <summary>
        /// Set by insertRecord to whether the checked option matched lbans. It starts false on
        /// every request because the page object is new each time.
        /// </summary>
        private bool IsCorrectAns;
        protected ScriptManager ScriptManager1;
        protected Label lbQuizName0;
        protected Label lbParticipant0;
        protected Label Label1;
        protected Label Label2;
        protected Label lbqid;
        protected Label lbQuizName;
        /// <summary>
        /// Course category from the course row, written into the cookie only when time runs out.
        /// </summary>
        protected HiddenField hide_TestType;
        protected HiddenField hide_CourseId;
        /// <summary>
        /// Attempt number from the query string, passed to the stored procedure and on to the
        /// result page.
        /// </summary>
        protected HiddenField hide_Attempt;
        protected Label lbParticipant;
        /// <summary>
        /// Position of the shown question, compared with lbTotalQue to detect the last one.
        /// btnSubAns_Click advances it; Page_Load does not set it.
        /// </summary>
        protected Label lbNum;
        /// <summary>
        /// Number of question rows for the quiz, set on the first load.
        /// </summary>
        protected Label lbTotalQue;
        protected UpdatePanel UpdatePanel2;
        /// <summary>
        /// Remaining minutes as a decimal string written by Timer1_Tick. Elapsed time is always
        /// derived as lbtotalTime minus this value, so it must parse as a double when an answer is
        /// saved.
        /// </summary>
        protected Label lbTime;
        /// <summary>
        /// Time limit in minutes, taken from the course row.
        /// </summary>
        protected Label lbtotalTime;
        protected HiddenField hide_timeout;
        protected System.Web.UI.Timer Timer1;
        protected Label lbid;
        protected Label lbQuestion;
        protected RadioButton RbA;
        protected Label lbl_AnswerA;
        protected System.Web.UI.WebControls.Image img_QuestionImage;
        protected RadioButton RbB;
        protected Label lbl_AnswerB;
        protected HtmlTableRow rowC;
        protected RadioButton RbC;
        protected Label lbl_AnswerC;
        protected HtmlTableRow rowD;
        protected RadioButton RbD;
        protected Label lbl_AnswerD;
        protected Button btnSubAns;
        protected Label lbmsg;
        /// <summary>
        /// Correct letter from column 8, kept hidden and compared exactly with "A" to "D" in
        /// insertRecord.
        /// </summary>
        protected Label lbans;
        private string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Players are checked against Session["user"], not the managers' user1 key.
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            // Setup runs only on the first request. Postbacks keep the current question in the
            // controls' view state, so rerunning this would reset the quiz to its first question.
            if (!IsPostBack)
            {
                // Both parameters are required; without either one the user goes back to the
                // course list.
                if (string.IsNullOrEmpty(Request.QueryString["cid"]) ||
                    string.IsNullOrEmpty(Request.QueryString["Attempt"]))
                {
                    Response.Redirect("~/Users/CoursestobeTaken.aspx");
                    return;
                }

                // The decoded values go into hidden fields so they survive postbacks without
                // rereading the query string.
                hide_CourseId.Value = Request.QueryString["cid"].UrlDecode();
                hide_Attempt.Value = Request.QueryString["Attempt"].UrlDecode();
                lbqid.Text = hide_CourseId.Value;
                lbParticipant.Text = Session["user"].ToString();
                
                // Must run after hide_CourseId is filled, because it passes that value to the
                // stored procedure. It also sets Session["timeout"], which Timer1_Tick depends on.
                LoadQuizDetail();

                lbmsg.Visible = false;
                lbans.Visible = false;

                // Ordering by Q_no puts the lowest-numbered question in row 0. Only row 0 is
                // displayed, while the row count becomes the total.
                string query = "Select  * from FSS_Questions where Quiz_id = @Quiz_id order by Q_no asc, 1";
                SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString);
                da.SelectCommand.Parameters.AddWithValue("@Quiz_id", lbqid.Text);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // The layout follows the option columns. A non-empty column 10 (option D) shows
                // all four options; an empty column 10 with column 7 (option C) filled hides row
                // D; both empty hides rows C and D. A NULL becomes "" through ToString, so it
                // counts as empty. With no rows no branch runs and the labels keep their markup
                // text.
                if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[10].ToString() != "")
                {
                    // Columns are read by ordinal position, so the column order of FSS_Questions
                    // must stay fixed: 4 is the question, 5 to 7 are options A to C, 10 is option
                    // D, 8 is the correct letter and 3 is the value later used as Q_no.
                    lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                    lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                    lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                    lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                    lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                    lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                    lbTotalQue.Text = dt.Rows.Count.ToString();

                    // Load question image if exists
                    string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                    // Indexing by name throws if FSS_Questions has no Question_Image column. A
                    // NULL there turns into "" and hides the image.
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        img_QuestionImage.ImageUrl = imagePath;
                        img_QuestionImage.Visible = true;
                    }
                    else
                    {
                        img_QuestionImage.Visible = false;
                    }
                }
                else if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[10].ToString() == "" && dt.Rows[0].ItemArray[7].ToString() != "")
                {
                    lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                    lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                    lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                    lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                    // Row D is hidden because option D is empty; its label is still assigned,
                    // which leaves it blank.
                    rowD.Visible = false;
                    lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                    lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                    lbTotalQue.Text = dt.Rows.Count.ToString();

                    // Load question image if exists
                    string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        img_QuestionImage.ImageUrl = imagePath;
                        img_QuestionImage.Visible = true;
                    }
                    else
                    {
                        img_QuestionImage.Visible = false;
                    }
                }
                else if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[10].ToString() == "" && dt.Rows[0].ItemArray[7].ToString() == "")
                {
                    lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                    lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                    lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                    // Only options A and B remain visible for this question.
                    rowC.Visible = false;
                    lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                    rowD.Visible = false;
                    lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                    lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                    lbTotalQue.Text = dt.Rows.Count.ToString();

                    // Load question image if exists
                    string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        img_QuestionImage.ImageUrl = imagePath;
                        img_QuestionImage.Visible = true;
                    }
                    else
                    {
                        img_QuestionImage.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the course row for hide_CourseId through a stored procedure and fills the quiz
        /// name, time limit and test type. When no row comes back nothing is set, including
        /// Session["timeout"].
        /// </summary>
        private void LoadQuizDetail()
        {
            using (SqlDataAdapter da = new SqlDataAdapter("SelectAllFromAddCourseWhereId", ConnectionString))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Parameters.AddWithValue("CourseId", hide_CourseId.Value);
                DataTable dt = new DataTable();
                da.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    lbQuizName.Text = dt.Rows[0]["CourseName"].ToString();
                    lbtotalTime.Text = dt.Rows[0]["Qtime"].ToString();
                    hide_TestType.Value = dt.Rows[0]["CourseCat"].ToString();
                    // Qtime is in minutes, so a value of 15 sets a deadline 900 seconds from now,
                    // and a non-integer Qtime throws. The deadline is stored as a string that
                    // Timer1_Tick parses back with the current culture's format, the same one
                    // ToString used.
                    Session["timeout"] = DateTime.Now.AddSeconds(Convert.ToInt32(lbtotalTime.Text) * 60).ToString();
                }
            }
        }

        /// <summary>
        /// On the last question this saves the answer and finishes. Otherwise it requires a checked
        /// option, saves it, advances lbid and lbNum and loads the next question's row.
        /// </summary>
        protected void btnSubAns_Click(object sender, EventArgs e)
        {
            // lbNum equal to lbTotalQue means the shown question is the last one, for example 10
            // of 10. The check comes before advancing, so that answer is still saved here. This
            // branch does not require a checked option: with none, insertRecord writes no row and
            // IsCorrectAns stays false.
            if (Convert.ToInt32(lbNum.Text) == Convert.ToInt32(lbTotalQue.Text))
            {
                insertRecord();

                if (this.IsCorrectAns)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Correct Answer')", true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Incorrect Answer')", true);
                }

                // Elapsed minutes are the limit minus the remaining time: 15 and 4.50 give 10.50,
                // sent as "10.50". The "00.00" format pads short values, so 5.5 becomes "05.50".
                var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                Response.Redirect(string.Format("~/Users/newQuiz/FinishQuiz_Result.aspx?qid={0}&Attempt={1}&time={2}&totalq={3}",
                    lbqid.Text.UrlEncode(),
                    hide_Attempt.Value.UrlEncode(),
                    Math.Round(timeTaken, 2).ToString("00.00").UrlEncode(),
                    lbTotalQue.Text.UrlEncode()
                ));
            }
            else
            {
                // Only this branch requires a selection; the else at its end alerts instead of
                // saving.
                if (RbA.Checked == true || RbB.Checked == true || RbC.Checked == true || RbD.Checked == true)
                {
                    insertRecord();

                    if (this.IsCorrectAns)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Correct Answer')", true);
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Incorrect Answer')", true);
                    }

                    IsCorrectAns = false;

                    // The next question is found by Q_no = lbid + 1, so numbers must be
                    // consecutive: after Q_no 3 the query asks for 4. If no row has that number,
                    // no branch below runs and the previous question stays on screen, while lbid
                    // and lbNum have already moved on.
                    int key = Convert.ToInt32(lbid.Text) + 1;

                    lbid.Text = key.ToString();
                    lbNum.Text = System.Convert.ToString(System.Convert.ToInt32(lbNum.Text) + 1);

                    SqlConnection con = new SqlConnection(ConnectionString);
                    string query = "Select * from FSS_Questions   where Quiz_id =  @Quiz_id and Q_no = @Q_no";
                    SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString);
                    da.SelectCommand.Parameters.AddWithValue("@Quiz_id", lbqid.Text);
                    da.SelectCommand.Parameters.AddWithValue("@Q_no", lbid.Text);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    con.Open();

                    // These are the same three layouts as on the first load. Rows C and D are set
                    // visible here because the previous question may have hidden them, and the
                    // radios are cleared so the last choice does not carry over.
                    if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[10].ToString() != "")
                    {
                        lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                        lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                        lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                        lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                        rowC.Visible = true;
                        lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = true;
                        lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                        lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                        
                        // Load question image if exists
                        string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(imagePath))
                        {
                            img_QuestionImage.ImageUrl = imagePath;
                            img_QuestionImage.Visible = true;
                        }
                        else
                        {
                            img_QuestionImage.Visible = false;
                        }
                        lbmsg.Visible = false;

                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;
                        RbD.Checked = false;
                    }
                    else if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[10].ToString() == "" && dt.Rows[0].ItemArray[7].ToString() != "")
                    {
                        lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                        lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                        lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                        lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                        rowC.Visible = true;
                        lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = false;
                        lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                        lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                        
                        // Load question image if exists
                        string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(imagePath))
                        {
                            img_QuestionImage.ImageUrl = imagePath;
                            img_QuestionImage.Visible = true;
                        }
                        else
                        {
                            img_QuestionImage.Visible = false;
                        }
                        lbmsg.Visible = false;

                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;
                        RbD.Checked = false;
                    }
                    else if (dt.Rows.Count > 0 && dt.Rows[0].ItemArray[7].ToString() == "" && dt.Rows[0].ItemArray[10].ToString() == "")
                    {
                        lbQuestion.Text = dt.Rows[0].ItemArray[4].ToString();
                        lbid.Text = dt.Rows[0].ItemArray[3].ToString();
                        lbl_AnswerA.Text = dt.Rows[0].ItemArray[5].ToString();
                        lbl_AnswerB.Text = dt.Rows[0].ItemArray[6].ToString();
                        rowC.Visible = false;
                        lbl_AnswerC.Text = dt.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = false;
                        lbl_AnswerD.Text = dt.Rows[0].ItemArray[10].ToString();
                        lbans.Text = dt.Rows[0].ItemArray[8].ToString();
                        
                        // Load question image if exists
                        string imagePath = dt.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(imagePath))
                        {
                            img_QuestionImage.ImageUrl = imagePath;
                            img_QuestionImage.Visible = true;
                        }
                        else
                        {
                            img_QuestionImage.Visible = false;
                        }
                        lbmsg.Visible = false;

                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;
                        RbD.Checked = false;
                    }

                    con.Close();
                }
                else
                {
                    // No option is checked, so nothing is saved and the same question stays on
                    // screen.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Please Select at least one Option')", true);
                }
            }
        }

        /// <summary>
        /// Either refreshes the remaining time or, once the session deadline has passed, ends the
        /// quiz. It relies on Session["timeout"] set by LoadQuizDetail; without it ToString throws.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            if (System.DateTime.Compare(System.DateTime.Now, System.DateTime.Parse(Session["timeout"].ToString())) < 0)
            {
                TimeSpan dt;
                dt = System.DateTime.Parse(Session["timeout"].ToString()).Subtract(System.DateTime.Now);
                // Whole minutes, truncated toward zero: with 4 min 30 s left this gives 4.
                int m1 = (int)dt.TotalMinutes;
                String r1 = Convert.ToString(m1);

                dt = System.DateTime.Parse(Session["timeout"].ToString()).Subtract(System.DateTime.Now);
                // Seconds beyond the whole minutes, from a second reading of the clock: 30 in the
                // same example.
                int s1 = ((int)dt.TotalSeconds % 60);

                int mi = Convert.ToInt32(r1);

                // Shown as decimal minutes, not mm:ss: 4 + 30 / 60.0 gives "4.50". The
                // elapsed-time sums in this page subtract this number from lbtotalTime.
                lbTime.Text = (mi + s1 / 60.0).ToString("0.00");
            }
            else
            {
                // Time is up, so the quiz details go into the QuizCookies cookie before
                // redirecting to the same result page the last submit uses.
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["qtype"] = hide_TestType.Value;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;
                Response.Cookies["QuizCookies"]["Attempt"] = hide_Attempt.Value;
                Response.Cookies["QuizCookies"]["TotalQ"] = lbTotalQue.Text;

                // lbTime still holds the last value shown before the deadline, so the elapsed time
                // is close to the limit but not always equal to it.
                var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                Response.Cookies["QuizCookies"]["Qtime"] = Math.Round(timeTaken, 2).ToString("00.00");
                // Setting Expires makes the cookie persistent, so it outlives the browser session.
                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);

                Response.Redirect(string.Format("~/Users/newQuiz/FinishQuiz_Result.aspx?qid={0}&Attempt={1}&time={2}&totalq={3}",
                    lbqid.Text.UrlEncode(), hide_Attempt.Value.UrlEncode(), Math.Round(timeTaken, 2).ToString("00.00").UrlEncode(), lbTotalQue.Text.UrlEncode()));
            }
        }

        /// <summary>
        /// Saves the answer for the shown question through FSS_Insert_Quiz_respones2 and sets
        /// IsCorrectAns. Each radio is tested in its own if, so every checked option writes one row
        /// with its option text. IsCorrectAns ends with the result of the last checked option, and
        /// with none checked nothing is written.
        /// </summary>
        public void insertRecord()
        {
            using SqlConnection con = new SqlConnection(ConnectionString);
            string query = "Select ROW_NUMBER() OVER(ORDER BY id asc) AS 'SL NO.', * from FSS_Questions";
            SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString);
            DataTable dt = new DataTable();
            da.Fill(dt);

            con.Open();

            // Answers are written only when the FSS_Questions query returns at least one row.
            if (dt.Rows.Count > 0)
            {
                if (RbA.Checked == true)
                {
                    // lbans must hold exactly "A". The comparison is ordinal and case-sensitive,
                    // so "a" or "A " scores 0.
                    if (lbans.Text == "A")
                    {
                        IsCorrectAns = true;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        // The using declaration disposes con2 at the end of this if block, after
                        // the explicit Close.
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerA.Text);
                            // @point is "1" for a match and "0" otherwise, passed as a string.
                            cmd.Parameters.AddWithValue("@point", "1");

                            // This is the same elapsed-minutes sum as in btnSubAns_Click;
                            // @leftTime carries the remaining minutes as shown.
                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                    else
                    {
                        // A wrong choice still saves a row, with point 0, so every answered
                        // question is recorded.
                        this.IsCorrectAns = false;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerA.Text);
                            cmd.Parameters.AddWithValue("@point", "0");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                }

                // B, C and D repeat the same pattern with their own letter and option label.
                if (RbB.Checked == true)
                {
                    if (lbans.Text == "B")
                    {
                        IsCorrectAns = true;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerB.Text);
                            cmd.Parameters.AddWithValue("@point", "1");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                    else
                    {
                        this.IsCorrectAns = false;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerB.Text);
                            cmd.Parameters.AddWithValue("@point", "0");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                }

                if (RbC.Checked == true)
                {
                    if (lbans.Text == "C")
                    {
                        IsCorrectAns = true;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerC.Text);
                            cmd.Parameters.AddWithValue("@point", "1");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                    else
                    {
                        this.IsCorrectAns = false;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerC.Text);
                            cmd.Parameters.AddWithValue("@point", "0");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                }

                if (RbD.Checked == true)
                {
                    // For D the saved @Ans comes from lbl_AnswerD, which holds column 10 of the
                    // question row.
                    if (lbans.Text == "D")
                    {
                        IsCorrectAns = true;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerD.Text);
                            cmd.Parameters.AddWithValue("@point", "1");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                    else
                    {
                        this.IsCorrectAns = false;

                        using SqlConnection con2 = new SqlConnection(ConnectionString);
                        con2.Open();

                        using (SqlCommand cmd = new SqlCommand("FSS_Insert_Quiz_respones2", con2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                            cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                            cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                            cmd.Parameters.AddWithValue("@Ans", lbl_AnswerD.Text);
                            cmd.Parameters.AddWithValue("@point", "0");

                            var timeTaken = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                            cmd.Parameters.AddWithValue("@Qtime", Math.Round(timeTaken, 2).ToString("00.00"));
                            cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                            cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                            cmd.ExecuteNonQuery();
                        }
                        con2.Close();
                    }
                }
            }
            con.Close();
        }
    }
}
