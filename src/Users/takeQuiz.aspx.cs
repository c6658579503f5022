/*
 * Runs a quiz one question per request, keyed by the count query value, and records answers and
 * the final score. Page_Load sends users with three or more new_results rows for the course to
 * alreadyTaken. It then counts the course's questions, finds the id at position count and works
 * out the running score from per-question marks in session. next_Click grades and stores the
 * chosen option, then redirects; finish_Click writes the final results. Fields are rebuilt on
 * every request, so state between questions lives only in the query string and Session["marks"].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
namespace helloWorld.Users
{
    public partial class takeQuiz : System.Web.UI.Page
    {
        public SqlConnection con;
        public SqlConnection con2;
        SqlCommand cmd;
        SqlDataReader dr;
        public SqlCommand rcmd;
        public SqlDataReader rdr;
        SqlCommand scmd;
        SqlCommand ccmd;
        SqlDataReader cdr;
        public String rqry;
        private String qry, sqry, sqry1;
        private String uname;
        public String testtype;
        public int ans, n, count, k;
        public double marks;
        public int totalmarks, qid;
        public int c;
        public decimal score;
        private string compliant;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            // With GROUP BY username the query returns no row when the user has none.
            // ExecuteScalar then gives null, which converts to 0.
            string myval = "SELECT COUNT(*) FROM new_results where username=@username and test=@test GROUP BY username";
            int numSessions = 0;

            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(myval, con))
                {
                    cmd.Parameters.AddWithValue("@username", Convert.ToString(Session["user"]));
                    cmd.Parameters.AddWithValue("@test", Convert.ToString(Session["coursename"]));
                    con.Open();
                    var count = cmd.ExecuteScalar();
                    count = count == DBNull.Value ? null : count;
                    numSessions = Convert.ToInt32(count);
                    con.Close();
                    if (numSessions >= 3)
                    {
                        Response.Redirect("~/Users/alreadyTaken.aspx");
                    }
                }
            }
            uname = Session["user"].ToString();
            testtype = Session["coursename"].ToString();
            // A missing count converts to 0, which means a fresh start: position 1 and a new,
            // empty marks dictionary. Convert.ToInt16 throws on non-numeric text.
            count = Convert.ToInt16(Request.QueryString["count"]);
            if (count == 0)
            {
                count = 1;
                // The dictionary maps a question's position to 1 for correct or 0 for wrong.
                // Answering a position again overwrites its mark, so the sum below counts each
                // question once; two right out of three answered gives marks 2.
                Session["marks"] = new Dictionary<int, int>();
            }
            marks = ((Dictionary<int, int>)Session["marks"]).Values.Sum();

            time.Text = DateTime.Now.ToString();
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString);
            con.Open();
            qry = "select * from new_question where settype=@settype";
            cmd = new SqlCommand(qry, con);
            cmd.Parameters.AddWithValue("@settype", testtype);
            dr = cmd.ExecuteReader();

            // This first reader only counts rows, giving n, the number of questions for this
            // course.
            while (dr.Read())
            {
                n++;
            }
            con.Close();
            if (count <= n)
            {
                msg.Text = count.ToString() + " of " + n.ToString();
            }
            else
            {
                msg.Text = "this was last question";
            }

            con.Open();
            rqry = "select * from new_question where settype = @settype order by quid";
            rcmd = new SqlCommand(rqry, con);
            rcmd.Parameters.AddWithValue("@settype", testtype);
            rdr = rcmd.ExecuteReader();
            // Walks the questions in quid order and keeps the column-0 id of the row whose 1-based
            // position equals count. Past the last question, qid stays 0.
            c = 1;
            while (rdr.Read())
            {
                if (c != count)
                {
                    c++;
                }
                else
                {

                    qid = Convert.ToInt16(rdr.GetValue(0));
                    c++;

                }

            }
            // score is the share of correct marks over the current position. For example, 4
            // correct with count 5 gives (4/5)*100 = 80, which is Yes. Because marks is a double,
            // 2 of 3 gives 66.67, which rounds to 67.
            score = Convert.ToInt32((marks / count) * 100);
            if (score >= 80)
            {
                compliant = "Yes";
            }
            else if (score == 80)
            {
                compliant = "yes";
            }
            else
            {
                compliant = "No";
            }
            con.Close();

        }

        protected void back_Click(object sender, EventArgs e)
        {
            count--;
            Response.Redirect("takeQuiz.aspx?testtype=" + testtype + "&count=" + count.ToString());
        }

        protected void next_Click(object sender, EventArgs e)
        {

            // con is the connection that Page_Load created, and Page_Load runs before this handler
            // on every postback.
            con.Close();
            if (count < n)
            {

                // If no option is checked, ans stays 0, the check below finds no matching row and
                // the mark is 0. If several are checked, the highest-numbered one wins.
                if (RadioButton1.Checked == true)
                {
                    ans = 1;
                }
                if (RadioButton2.Checked == true)
                {
                    ans = 2;
                }
                if (RadioButton3.Checked == true)
                {
                    ans = 3;
                }
                if (RadioButton4.Checked == true)
                {
                    ans = 4;
                }



                con.Open();
                // The question text and correct answer are read only to store them beside the
                // user's choice. If no question matches, ToString throws.
                SqlCommand cmd = new SqlCommand("select question from new_question where quid=" + qid.ToString(), con);
                var question = cmd.ExecuteScalar();
                question = question == DBNull.Value ? null : question;
                String questionvar = question.ToString();
                con.Close();

                con.Open();
                SqlCommand cmd2 = new SqlCommand("select ans from new_question where quid=" + qid.ToString(), con);
                var answer = cmd2.ExecuteScalar();
                answer = answer == DBNull.Value ? null : answer;
                String answervar = answer.ToString();
                con.Close();

                con.Open();
                // The answer is correct when a row exists with this quid and with ans equal to the
                // chosen option; HasRows then sets this position's mark to 1, otherwise 0.
                ccmd = new SqlCommand("select * from new_question where quid=" + qid.ToString() + "and ans=" + ans.ToString(), con);
                cdr = ccmd.ExecuteReader();

                ((Dictionary<int, int>)Session["marks"])[count] = cdr.HasRows ? 1 : 0;
                con.Close();
                // count moves forward before the redirect so that the next request shows the
                // following question.
                count++;
                con.Open();
                DateTime now = DateTime.Now;
                String dat = now.ToString();
                string quizname = Session["coursename"].ToString();
                // Each graded answer is also saved through userAnswersResult, with the question
                // text, the chosen option and the correct answer.
                SqlCommand finalresult = new SqlCommand("userAnswersResult", con);
                finalresult.CommandType = CommandType.StoredProcedure;
                finalresult.Parameters.AddWithValue("@Username", uname);
                finalresult.Parameters.AddWithValue("@Quid", qid);
                finalresult.Parameters.AddWithValue("@QuizName", quizname);
                finalresult.Parameters.AddWithValue("@Date", dat);
                finalresult.Parameters.AddWithValue("@Question", questionvar);
                finalresult.Parameters.AddWithValue("@SelectedAnswer", ans);
                finalresult.Parameters.AddWithValue("@CorrectAnswer", answervar);
                finalresult.ExecuteNonQuery();
                con.Close();
                Response.Redirect("takeQuiz.aspx?testtype=" + testtype + "&count=" + count.ToString());
            }
            else
            {
                // At the last position the answer is graded but not saved through
                // userAnswersResult, and count does not advance, so the redirect reloads the same
                // question.
                if (RadioButton1.Checked == true)
                {
                    ans = 1;
                }
                if (RadioButton2.Checked == true)
                {
                    ans = 2;
                }
                if (RadioButton3.Checked == true)
                {
                    ans = 3;
                }
                if (RadioButton4.Checked == true)
                {
                    ans = 4;
                }

                con.Open();
                ccmd = new SqlCommand("select * from new_question where quid=" + qid.ToString() + "and ans=" + ans.ToString(), con);
                cdr = ccmd.ExecuteReader();

                ((Dictionary<int, int>)Session["marks"])[count] = cdr.HasRows ? 1 : 0;
                con.Close();
                lvlMsg.Visible = true;
                Response.Redirect("takeQuiz.aspx?testtype=" + testtype + "&count=" + count.ToString());
            }

        }

        protected void finish_Click(object sender, EventArgs e)
        {
            // The totals come from this request's Page_Load: marks is the number of correct
            // answers, n is the total possible and score is the percentage.
            con.Close();
            con.Open();
            totalmarks = n;
            // finalAnswer stores one result row. updateResult then writes the compliance, the
            // score, the completion date and a reset date one year later to the user's course
            // record.
            SqlCommand finalresult = new SqlCommand("finalAnswer", con);
            finalresult.CommandType = CommandType.StoredProcedure;
            DateTime now = DateTime.Now;
            string dat = now.ToString();
            finalresult.Parameters.AddWithValue("@Username", uname);
            finalresult.Parameters.AddWithValue("@Date", dat);
            finalresult.Parameters.AddWithValue("@test", testtype);
            finalresult.Parameters.AddWithValue("@Score", marks);
            finalresult.Parameters.AddWithValue("@totalPossibleScore", totalmarks);
            finalresult.Parameters.AddWithValue("@FinalScore", score);
            finalresult.ExecuteNonQuery();
            con.Close();


            con.Open();
            totalmarks = n;
            SqlCommand resultupdate = new SqlCommand("updateResult", con);
            resultupdate.CommandType = CommandType.StoredProcedure;
            resultupdate.Parameters.AddWithValue("@Username", uname);
            resultupdate.Parameters.AddWithValue("@CourseName", testtype);
            resultupdate.Parameters.AddWithValue("@Compliant", compliant);
            resultupdate.Parameters.AddWithValue("@Score", score);
            resultupdate.Parameters.AddWithValue("@Completed", dat);
            resultupdate.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
            resultupdate.ExecuteNonQuery();
            con.Close();
            Session["score"] = score;

            Response.Redirect("~/Users/UserDash2.aspx");
        }
    }
}
