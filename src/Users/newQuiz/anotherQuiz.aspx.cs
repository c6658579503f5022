/*
 * Runs a timed multiple-choice quiz, one question per postback, and records each answer. The first
 * load reads cid and Attempt, loads the course's name, minutes allowed and category, loads the
 * first question, and stores the deadline in Session["timeout"]. Labels and hidden fields carry
 * the state between postbacks: lbid holds the current Q_no, lbNum the position reached, lbTotalQue
 * the question count, and lbTime the minutes left as refreshed by Timer1_Tick. Each submit scores
 * the chosen option through insertRecord. It then loads the next Q_no or, on the last question or
 * when time runs out, redirects to FinishQuiz_Result with quiz id, attempt, time used and total
 * questions.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;


namespace helloWorld.Users.newQuiz
{
    public partial class anotherQuiz : System.Web.UI.Page
    {
        /// <summary>
        /// Read at page construction. A missing config entry throws before any handler runs.
        /// </summary>
        private string ConnectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        /// <summary>
        /// Set by insertRecord and read in the same click handler. A new page instance is built on
        /// every request, so the value never survives to the next postback.
        /// </summary>
        private bool IsCorrectAns;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A session user is required because it becomes the @Username on every stored
            // response.
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            if (!IsPostBack)
            {

                // Both values are needed to key the responses. Without them the user is sent back
                // to the course list.
                if (String.IsNullOrEmpty(Request.QueryString["cid"]) || String.IsNullOrEmpty(Request.QueryString["Attempt"]))
                {
                    Response.Redirect("~/Users/CoursestobeTaken.aspx");
                    return;
                }

                hide_CourseId.Value = Request.QueryString["cid"].UrlDecode();
                hide_Attempt.Value = Request.QueryString["Attempt"].UrlDecode();

                // lbqid is the quiz id that all later question queries and inserts use.
                lbqid.Text = hide_CourseId.Value;
                lbParticipant.Text = Session["user"].ToString();


                // Must run before any submit or timer tick, because it sets Session["timeout"],
                // which Timer1_Tick parses.
                LoadQuizDetail();


                lbmsg.Visible = false;
                lbans.Visible = false;
                // Loads every question of the quiz in Q_no order. The row count becomes
                // lbTotalQue, and the first row is shown. Cells are read by position, so the code
                // treats index 3 as Q_no, 4 as the question text, 5, 6 and 7 as options A to C, 8
                // as the correct letter and 10 as option D. Changing the table's column order
                // breaks every ItemArray index in this class.
                string sql = "Select  * from PRIBEVIO_Questions where Quiz_id = @QuizId order by Q_no asc, 1";
                SqlDataAdapter Adapter = new SqlDataAdapter(sql, ConnectionString);
                Adapter.SelectCommand.Parameters.AddWithValue("@QuizId", lbqid.Text);
                DataTable Data = new DataTable();
                Adapter.Fill(Data);
                // With option D filled, all four choices show. The first-load branches never set
                // rowC or rowD visible, so those rows keep their markup visibility.
                if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[10].ToString() != "")
                {
                    lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(Data.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    // lbid becomes this question's Q_no, which the next submit reads as the
                    // question being answered.
                    lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                    RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                    RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                    RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                    RbD.Text = Data.Rows[0].ItemArray[10].ToString();
                    // The total is the number of rows for the quiz. btnSubAns treats the question
                    // where lbNum reaches this count as the last one.
                    lbTotalQue.Text = (Data.Rows.Count).ToString();

                    // A DB null converts to an empty string here, so a question without an image
                    // hides the image control.
                    string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                    if (!string.IsNullOrEmpty(questionImagePath))
                    {
                        img_QuestionImage.ImageUrl = questionImagePath;
                        img_QuestionImage.Visible = true;
                    }
                    else
                    {
                        img_QuestionImage.Visible = false;
                    }
                }
                else if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[10].ToString() == "" && Data.Rows[0].ItemArray[7].ToString() != "")
                {
                    lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(Data.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                    RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                    RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                    RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                    rowD.Visible = false;
                    RbD.Text = Data.Rows[0].ItemArray[10].ToString();
                    lbTotalQue.Text = (Data.Rows.Count).ToString();

                    string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                    if (!string.IsNullOrEmpty(questionImagePath))
                    {
                        img_QuestionImage.ImageUrl = questionImagePath;
                        img_QuestionImage.Visible = true;
                    }
                    else
                    {
                        img_QuestionImage.Visible = false;
                    }
                }
                else if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[10].ToString() == "" && Data.Rows[0].ItemArray[7].ToString() == "")
                {
                    lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                    lbid.Text = (Convert.ToInt32(Data.Rows[0].ItemArray[0].ToString()) + 1).ToString();
                    lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                    RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                    RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                    rowC.Visible = false;
                    RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                    rowD.Visible = false;
                    RbD.Text = Data.Rows[0].ItemArray[10].ToString();
                    lbTotalQue.Text = (Data.Rows.Count).ToString();

                    string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                    if (!string.IsNullOrEmpty(questionImagePath))
                    {
                        img_QuestionImage.ImageUrl = questionImagePath;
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
        /// Looks up the course by hide_CourseId and fills the quiz name, the allowed minutes in
        /// lbtotalTime, and the category. If no row is found, Session["timeout"] is not set.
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

                    //hide txt
                    hide_TestType.Value = dt.Rows[0]["CourseCat"].ToString();
                    // The deadline is now plus the allowed minutes. It is stored as a
                    // culture-formatted string, and Timer1_Tick reads it back with DateTime.Parse.
                    // For example, 20 allowed minutes puts the deadline 1200 seconds from now.
                    Session["timeout"] = DateTime.Now.AddSeconds(Convert.ToInt32(lbtotalTime.Text) * 60).ToString();

                }


            }


        }//End of function

        /// <summary>
        /// Handles one answer submission. lbNum equal to lbTotalQue marks the last question: its
        /// answer is recorded and the quiz ends. Otherwise an option must be chosen, the answer is
        /// recorded, and the next Q_no is loaded into the same controls.
        /// </summary>
        protected void btnSubAns_Click(object sender, EventArgs e)
        {

            if (Convert.ToInt32(lbNum.Text) == Convert.ToInt32(lbTotalQue.Text))
            {

                // On the last question no selection is required. If nothing is checked,
                // insertRecord stores no row and IsCorrectAns stays false.
                insertRecord();

                if (IsCorrectAns)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Correct Answer')", true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Incorrect Answer')", true);

                }



                // Time used equals allowed minutes minus remaining minutes. For example, 20 - 7.50
                // = 12.5, which is sent as "12.50". The "00.00" format pads values such as 5.3 to
                // "05.30".
                double d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);


                // Uses the same query-string layout as the timeout path in Timer1_Tick, and
                // FinishQuiz_Result requires all four values.
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=" + hide_Attempt.Value.UrlEncode()
                        + "&time=" + Math.Round(d, 2).ToString("00.00").UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());


            }
            else
            {
                if (RbA.Checked == false && RbB.Checked == false && RbC.Checked == false && RbD.Checked == false)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Please Select at least one Option')", true);

                }
                else
                {



                    // Must run before lbid is advanced, because it scores and stores the answer
                    // against the Q_no currently held in lbid.
                    insertRecord();

                    if (IsCorrectAns)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Correct Answer')", true);


                    }
                    else
                    {

                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Incorrect Answer')", true);

                    }

                    // Cleared before the next question loads, although the field would not survive
                    // to the next request anyway.
                    IsCorrectAns = false;

                    // The next question is taken to be Q_no + 1. If no question has that Q_no,
                    // none of the branches below runs, so the previous question stays on screen
                    // while lbid and lbNum have already advanced.
                    int nextId = Convert.ToInt32(lbid.Text) + 1;
                    lbid.Text = nextId.ToString();


                    lbNum.Text = Convert.ToString(Convert.ToInt32(lbNum.Text) + 1);


                    SqlConnection con = new SqlConnection(ConnectionString);

                    // Loads only the row with the new Q_no. It then applies the same four, three
                    // or two option rules as Page_Load.
                    string sql = "Select * from PRIBEVIO_Questions   where Quiz_id =  @QuizId and Q_no = @Qno";
                    SqlDataAdapter Adapter = new SqlDataAdapter(sql, ConnectionString);
                    Adapter.SelectCommand.Parameters.AddWithValue("@QuizId", lbqid.Text);
                    Adapter.SelectCommand.Parameters.AddWithValue("@Qno", lbid.Text);
                    DataTable Data = new DataTable();
                    Adapter.Fill(Data);
                    con.Open();
                    if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[10].ToString() != "")
                    {
                        lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                        lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                        RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                        RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                        // Rows C and D are set visible again explicitly, because a previous two-
                        // or three-option question may have hidden them.
                        rowC.Visible = true;
                        RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = true;
                        RbD.Text = Data.Rows[0].ItemArray[10].ToString();

                        string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(questionImagePath))
                        {
                            img_QuestionImage.ImageUrl = questionImagePath;
                            img_QuestionImage.Visible = true;
                        }
                        else
                        {
                            img_QuestionImage.Visible = false;
                        }

                        lbmsg.Visible = false;
                        // Clears the old selection so the answer to one question does not carry
                        // over to the next.
                        RbA.Checked = false;
                        RbB.Checked = false;
                        RbC.Checked = false;
                        RbD.Checked = false;
                    }
                    else if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[10].ToString() == "" && Data.Rows[0].ItemArray[7].ToString() != "")
                    {
                        lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                        lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                        RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                        RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                        rowC.Visible = true;
                        RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = false;
                        RbD.Text = Data.Rows[0].ItemArray[10].ToString();

                        string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(questionImagePath))
                        {
                            img_QuestionImage.ImageUrl = questionImagePath;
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
                    else if (Data.Rows.Count > 0 && Data.Rows[0].ItemArray[7].ToString() == "" && Data.Rows[0].ItemArray[10].ToString() == "")
                    {
                        lbQuestion.Text = Data.Rows[0].ItemArray[4].ToString();
                        lbid.Text = Data.Rows[0].ItemArray[3].ToString();
                        RbA.Text = Data.Rows[0].ItemArray[5].ToString();
                        RbB.Text = Data.Rows[0].ItemArray[6].ToString();
                        rowC.Visible = false;
                        RbC.Text = Data.Rows[0].ItemArray[7].ToString();
                        rowD.Visible = false;
                        RbD.Text = Data.Rows[0].ItemArray[10].ToString();

                        string questionImagePath = Data.Rows[0]["Question_Image"]?.ToString() ?? "";
                        if (!string.IsNullOrEmpty(questionImagePath))
                        {
                            img_QuestionImage.ImageUrl = questionImagePath;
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
            }

        }


        /// <summary>
        /// Runs on each Timer1 tick. Before the deadline it refreshes lbTime with the minutes left.
        /// After the deadline it ends the quiz as if the last question had been submitted, without
        /// recording the question currently on screen. Session["timeout"] must already be set by
        /// LoadQuizDetail.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            TimeSpan interval;

            if (DateTime.Compare(DateTime.Now, DateTime.Parse(Session["timeout"].ToString())) < 0)
            {

                interval = DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now);
                var minutes = (int)interval.TotalMinutes;

                var minutesText = minutes.ToString();

                interval = DateTime.Parse(Session["timeout"].ToString()).Subtract(DateTime.Now);

                // Seconds past the whole minute. For example, 7 min 30 s left gives minutes 7 and
                // sec 30.
                var sec = (int)interval.TotalSeconds % 60;

                var mi = Convert.ToInt32(minutesText);
                // lbTime is decimal minutes, not mm.ss. For example, 7 + 30/60.0 displays as
                // "7.50", and the same text later becomes @leftTime and the subtrahend for time
                // used.
                lbTime.Text = (mi + sec / 60.0).ToString("0.00");




            }

            else
            {
                // Once time has expired, the quiz details and time used are written into a
                // long-lived QuizCookies cookie before the redirect.
                Response.Cookies["QuizCookies"]["qname"] = lbQuizName.Text;
                Response.Cookies["QuizCookies"]["qtype"] = hide_TestType.Value;
                Response.Cookies["QuizCookies"]["Qid"] = lbqid.Text;
                Response.Cookies["QuizCookies"]["UserID"] = lbParticipant.Text;
                Response.Cookies["QuizCookies"]["Attempt"] = hide_Attempt.Value;

                Response.Cookies["QuizCookies"]["TotalQ"] = lbTotalQue.Text;
                // Same calculation as in btnSubAns. It uses the last lbTime shown, so time used is
                // the allowed minutes minus the final remaining value.
                double d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                Response.Cookies["QuizCookies"]["Qtime"] = Math.Round(d, 2).ToString("00.00");

                Response.Cookies["QuizCookies"].Expires = DateTime.Now.AddDays(9965);
                Response.Redirect("~/Users/newQuiz/FinishQuiz_Result.aspx?qid=" + lbqid.Text.UrlEncode() + "&Attempt=" + hide_Attempt.Value.UrlEncode()
                        + "&time=" + Math.Round(d, 2).ToString("00.00").UrlEncode() + "&totalq=" + lbTotalQue.Text.UrlEncode());
            }

        }
        /// <summary>
        /// Returns the correct-answer letter (cell 8) for the question in lbid, or an empty string
        /// if no row matches. An empty result never equals "A" to "D", so any choice is then stored
        /// with point 0.
        /// </summary>
        private string LoadCorrectAnswer()
        {
            string sql = "Select * from PRIBEVIO_Questions where Quiz_id = @QuizId and Q_no = @Qno";
            SqlDataAdapter Adapter = new SqlDataAdapter(sql, ConnectionString);
            Adapter.SelectCommand.Parameters.AddWithValue("@QuizId", lbqid.Text);
            Adapter.SelectCommand.Parameters.AddWithValue("@Qno", lbid.Text);
            DataTable Data = new DataTable();
            Adapter.Fill(Data);
            return Data.Rows.Count > 0 ? Data.Rows[0].ItemArray[8].ToString() : "";
        }

        /// <summary>
        /// Stores one response row per checked option through PRIBEVIO_Insert_Quiz_respones2. The
        /// row holds the option's text, point 1 if its letter matches the correct answer or 0
        /// otherwise, the elapsed and remaining minutes, and the attempt. FinishQuiz_Result later
        /// counts the point-1 rows.
        /// </summary>
        public void insertRecord()
        {
            string correctAns = LoadCorrectAnswer();
            using SqlConnection con = new SqlConnection(ConnectionString);

            // Reads the whole question table of every quiz. Only its row count is used: nothing is
            // inserted when the table is empty.
            string sql = "Select ROW_NUMBER() OVER(ORDER BY id asc) AS 'SL NO.', * from PRIBEVIO_Questions";
            SqlDataAdapter Adapter = new SqlDataAdapter(sql, ConnectionString);
            DataTable Data = new DataTable();


            Adapter.Fill(Data);
            con.Open();

            if (Data.Rows.Count > 0)
            {
                // Each option is tested separately. If more than one button reads as checked, one
                // row is inserted per checked option, and IsCorrectAns reflects the last one
                // tested.
                if (RbA.Checked == true)
                {
                    if (correctAns == "A")
                    {
                        IsCorrectAns = true;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        // @Ans stores the displayed option text, not the letter it was compared
                        // with.
                        cmd.Parameters.AddWithValue("@Ans", RbA.Text);
                        // A point of "1" marks a correct answer. FinishQuiz_Result's score counts
                        // these rows per user, quiz and attempt.
                        cmd.Parameters.AddWithValue("@point", "1");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        // @Qtime is the cumulative time used so far in the quiz, not time spent on
                        // this question alone.
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);


                        cmd.ExecuteNonQuery();
                        conn.Close();

                    }
                    else
                    {
                        IsCorrectAns = false;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbA.Text);
                        // A wrong choice is still stored, with point "0", so it appears in the
                        // answer sheet but not in the correct count.
                        cmd.Parameters.AddWithValue("@point", "0");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                if (RbB.Checked == true)
                {

                    if (correctAns == "B")
                    {
                        IsCorrectAns = true;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbB.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                        cmd.ExecuteNonQuery();
                        conn.Close();

                    }
                    else
                    {
                        IsCorrectAns = false;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbB.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);


                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                if (RbC.Checked == true)
                {

                    if (correctAns == "C")
                    {
                        IsCorrectAns = true;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbC.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);


                        cmd.ExecuteNonQuery();
                        conn.Close();

                    }
                    else
                    {
                        IsCorrectAns = false;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbC.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                if (RbD.Checked == true)
                {

                    // Option D is matched against the letter "D", even though its text comes from
                    // cell 10 rather than the cell after C.
                    if (correctAns == "D")
                    {
                        IsCorrectAns = true;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbD.Text);
                        cmd.Parameters.AddWithValue("@point", "1");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                    else
                    {
                        IsCorrectAns = false;
                        using SqlConnection conn = new SqlConnection(ConnectionString);
                        conn.Open();

                        SqlCommand cmd = new SqlCommand("PRIBEVIO_Insert_Quiz_respones2", conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@quizid", lbqid.Text);
                        cmd.Parameters.AddWithValue("@Username", lbParticipant.Text);
                        cmd.Parameters.AddWithValue("@Qno", lbid.Text);
                        cmd.Parameters.AddWithValue("@Ans", RbD.Text);
                        cmd.Parameters.AddWithValue("@point", "0");
                        var d = Convert.ToDouble(lbtotalTime.Text) - Convert.ToDouble(lbTime.Text);
                        cmd.Parameters.AddWithValue("@Qtime", Math.Round(d, 2).ToString("00.00"));
                        cmd.Parameters.AddWithValue("@leftTime", lbTime.Text);
                        cmd.Parameters.AddWithValue("@Attempt", hide_Attempt.Value);

                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            // The connection declared with a using declaration is also disposed when the method
            // returns.
            con.Close();
        }
    }


}
