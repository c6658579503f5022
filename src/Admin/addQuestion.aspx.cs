/*
 * Lets an admin add a quiz question with four answer options and a correct answer, and view
 * existing questions. Button1 and Button2 only reveal the entry and view panels. Button3_Click
 * saves the question text and reads its id back through DSquestionID. It then inserts the four
 * options, labelled a to d, and the correct option, each on a new connection. Finally it rebinds
 * the three grids so the new data appears and clears the text boxes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace helloWorld.Admin
{
    public class addQuestion : System.Web.UI.Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Panel pnlNewQuestions;
        protected TextBox txtQuestion;
        protected TextBox txtOption1;
        protected TextBox txtOption2;
        protected TextBox txtOption3;
        protected TextBox txtOption4;
        protected RadioButtonList radioCorrectAns;
        protected Button Button3;
        protected SqlDataSource DSquestionID;
        protected SqlDataSource correctAnswer;
        protected Label lvlResult;
        protected Panel pnlViewQuestion;
        protected GridView GridView1;
        protected SqlDataSource questionData;
        protected GridView GridView2;
        protected SqlDataSource SqlDataSource1;
        protected GridView GridView3;
        protected SqlDataSource SqlDataSource2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This only shows the entry panel and never hides the view panel, so both can be open at
        /// once.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            pnlNewQuestions.Visible = true;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            pnlViewQuestion.Visible = true;
        }

        /// <summary>
        /// The order is fixed: the question row must exist before its id can be read, and the
        /// options and correct answer all need that id.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            //handle action: method: -save question- 

            saveQuestion();
            DSquestionID.DataBind();

            // To get data recently saved
            DataView view = (DataView)DSquestionID.Select(DataSourceSelectArguments.Empty);

            // The id is the first column of the first row DSquestionID returns. An empty result
            // throws on view[0], and a non-int column throws on the cast. Which question the
            // options attach to depends on that data source's query returning the new row first.
            int qId;
            qId = (int)view[0].Row[0];

            // Options are stored with the letters a to d as optionNumber. Each insert commits on
            // its own, so if one throws, the question and any earlier options stay saved.
            saveAnswerOption(qId, "a", txtOption1.Text);
            saveAnswerOption(qId, "b", txtOption2.Text);
            saveAnswerOption(qId, "c", txtOption3.Text);
            saveAnswerOption(qId, "d", txtOption4.Text);
            saveCorrectAnswer(qId);

            // Rebinding makes each grid's data source query again, so the new question and options
            // show up.
            GridView1.DataBind();
            GridView2.DataBind();
            GridView3.DataBind();
            
            clear2();
            

        }


        /// <summary>
        /// Inserts the question text as a parameter. It returns no id, which is why Button3_Click
        /// reads the id afterwards.
        /// </summary>
        private void saveQuestion()
        {
            string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            string savequery = "INSERT INTO [PRIBEVIO_Questions] ([question]) VALUES (@question)";

            using (SqlConnection mc = new SqlConnection(conStr))
            {
                SqlCommand cmd = new SqlCommand(savequery, mc);
                cmd.Parameters.AddWithValue("@question", txtQuestion.Text);
                mc.Open();
                cmd.ExecuteNonQuery();
                mc.Close();

                lvlResult.Text = "sucessful";
                lvlResult.Visible = true;
            }
        }

        private void saveAnswerOption(int questionID, string optionNumber, string optionValue)
        {
            string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            string savequery = "INSERT INTO [PRIBEVIO_Options] ([questionID], [optionNumber], [option]) VALUES (@questionID, @optionNumber, @option)";


            using (SqlConnection mc = new SqlConnection(conStr))
            {
                SqlCommand cmd = new SqlCommand(savequery, mc);
                cmd.Parameters.AddWithValue("@questionID", questionID);
                cmd.Parameters.AddWithValue("@optionNumber", optionNumber);
                cmd.Parameters.AddWithValue("@option", optionValue);
                mc.Open();
                cmd.ExecuteNonQuery();
                mc.Close();
                lvlResult.Text = "sucessful";
            }

        }


        /// <summary>
        /// Stores radioCorrectAns.SelectedValue as the correct option for the question; nothing
        /// here checks that a choice was made.
        /// </summary>
        private void saveCorrectAnswer(int qId)
        {
            string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            string savequery = "INSERT INTO [PRIBEVIO_correctAnswer] ([questionID], [correctOption]) VALUES (@questionID, @correctOption)";


            using (SqlConnection mc = new SqlConnection(conStr))
            {
                SqlCommand cmd = new SqlCommand(savequery, mc);
                cmd.Parameters.AddWithValue("@questionID", qId);
                cmd.Parameters.AddWithValue("@correctOption", radioCorrectAns.SelectedValue);
                mc.Open();
                cmd.ExecuteNonQuery();
                mc.Close();
                lvlResult.Text = "sucessful";
            }
        }


        /// <summary>
        /// Only the text boxes are cleared; the radio list keeps its last choice for the next
        /// question.
        /// </summary>
        private void clear2()
        {
            //Clear all the TextBoxes.
            txtQuestion.Text = string.Empty;
            txtOption1.Text = string.Empty;
            txtOption2.Text = string.Empty;
            txtOption3.Text = string.Empty;
            txtOption4.Text = string.Empty;
        }


    }

    


}
