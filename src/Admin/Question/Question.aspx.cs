/*
 * Lets an admin add one multiple-choice question, with four options and a marked answer, to the
 * new_question table. The question goes either under an existing quiz picked from testlist or
 * under a new quiz name typed into testname. Page_Load builds the connection from the
 * testConnectionString setting and shows any msg passed in the query string. submit_Click
 * validates the input and clears the shared flag field when a check fails. It then reads the
 * current highest quid, adds one, inserts the row and redirects back to this page with a
 * confirmation message. ntest_Click switches which of testlist and testname is visible, and that
 * visibility decides where submit_Click takes the quiz name from.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI.HtmlControls;
using System.Data;

namespace helloWorld.Admin.Question
{
    public partial class Question : System.Web.UI.Page
    {
        HttpCookie ad;
        SqlConnection con;
        SqlCommand cmd;
        SqlCommand rcmd;
        SqlDataReader rdr;
        SqlCommand qcmd;
        SqlDataReader qdr;
        string qry;
        string nqry;
        string test;
        int qid;
        int ans;
        /// <summary>
        /// flag starts at 1 and every failed check sets it to 0; the insert runs only while it is
        /// still non-zero.
        /// </summary>
        int flag = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            con = new SqlConnection(conStr);
            // HtmlEncode turns any markup in the msg query value into literal text before it
            // reaches the label.
            msg7.Text = HttpUtility.HtmlEncode(Request.QueryString["msg"]);
        }
        protected void submit_Click(object sender, EventArgs e)
        {
            msg1.Text = "";
            msg2.Text = "";
            msg3.Text = "";
            msg4.Text = "";
            msg5.Text = "";
            msg6.Text = "";
            msg7.Text = "";
            if ((question.Text == "") & (opt1.Text == "") & (opt1.Text == ""))
            {
                msg1.Text = "Please enter question and option first";
                return;
            }

            // Each checked radio button overwrites ans, so if several were checked the
            // highest-numbered one wins; with none checked, ans keeps its default of 0.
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
            // A visible testlist means the question is being added to an existing quiz, so its
            // text is used as is. Otherwise a new name must be typed, and it must not already
            // appear as a settype in new_question.
            if (testlist.Visible == true)
            {
                test = testlist.Text;
            }

            else if (testname.Text == "")
            {
                msg1.Text = "Enter the test name";
                flag = 0;
            }
            else
            {
                con.Open();
                nqry = "select * from new_question where settype=@settype";
                rcmd = new SqlCommand(nqry, con);
                rcmd.Parameters.AddWithValue("@settype", testname.Text);
                rdr = rcmd.ExecuteReader();
                // Any existing row with the same settype rejects the name. test is still assigned,
                // but the cleared flag stops the insert.
                if (rdr.HasRows == true)
                {
                    msg1.Text = "Test name already exist";
                    flag = 0;
                }
                test = testname.Text;
                con.Close();
            }
            if ((question.Text == "") || (question.Text == " "))
            {
                msg2.Text = "Enther question";
                flag = 0;
            }
            if ((opt1.Text == "") || (opt1.Text == " "))
            {
                msg2.Text = "Enther the option 1";
                flag = 0;
            }
            if ((opt2.Text == "") || (opt2.Text == " "))
            {
                msg2.Text = "Enther the option 2";
                flag = 0;
            }
            if ((opt3.Text == "") || (opt3.Text == " "))
            {
                msg2.Text = "Enther the option 3";
                flag = 0;
            }
            if ((opt4.Text == "") || (opt4.Text == " "))
            {
                msg2.Text = "Enther the option 4";
                flag = 0;
            }
            if (flag != 0)
            {
                con.Open();
                // New ids are one more than the current maximum quid. On an empty table MAX
                // returns NULL, so the first question gets 1, and a table whose highest quid is 41
                // gives 42.
                qcmd = new SqlCommand("select MAX(quid) from new_question", con);
                qdr = qcmd.ExecuteReader();
                qdr.Read();
                if (qdr.IsDBNull(0))
                {
                    qid = 1;
                }
                else
                {
                    qid = Convert.ToInt32(qdr.GetValue(0)) + 1;
                }
                con.Close();


                con.Open();
                // The insert names no columns, so the values must follow the table's column order:
                // quid, question, settype, the four options, then ans.
                qry = "insert into new_question values (@quid,@question,@settype,@opt1,@opt2,@opt3,@opt4,@ans)";
                cmd = new SqlCommand(qry, con);
                cmd.Parameters.AddWithValue("@quid", qid);
                cmd.Parameters.AddWithValue("@question", question.Text);
                cmd.Parameters.AddWithValue("@settype", test);
                cmd.Parameters.AddWithValue("@opt1", opt1.Text);
                cmd.Parameters.AddWithValue("@opt2", opt2.Text);
                cmd.Parameters.AddWithValue("@opt3", opt3.Text);
                cmd.Parameters.AddWithValue("@opt4", opt4.Text);
                cmd.Parameters.AddWithValue("@ans", ans);
                cmd.ExecuteNonQuery();
                con.Close();
                msg7.Text = "Question submited";
                // The redirect reloads the page fresh, and Page_Load then shows the message
                // carried in msg.
                Response.Redirect("Question.aspx?msg='" + msg7.Text + "'");


            }
        }
        /// <summary>
        /// Toggles between choosing an existing quiz and typing a new one; the button text names
        /// the mode the next click switches to.
        /// </summary>
        protected void ntest_Click(object sender, EventArgs e)
        {
            if(testlist.Visible == true)
            {
                testname.Visible = true;
                testlist.Visible = false;
                ntest.Text = "Add in Previous Quiz";
            }
            else
            {
                testname.Visible = false;
                testlist.Visible = true;
                ntest.Text = "Create New Quiz";
            }
        }

        protected void paperview_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/Question/paperview.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
        }
    }
}
