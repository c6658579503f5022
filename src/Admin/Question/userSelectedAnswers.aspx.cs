/*
 * Shows the rows of new_userAnswers for the quiz chosen in testlist, oldest date first. On every
 * load it opens the connection and a reader and keeps them in public fields that the page markup
 * can read. The selected quiz is copied into HiddenField1, and that copy is the query parameter.
 * Button1_Click and lvlback_Click close the shared connection before redirecting to the question
 * page or the admin home page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
namespace helloWorld.Admin.Question
{
    public partial class userSelectedAnswers : System.Web.UI.Page
    {
        public SqlConnection con;
        public SqlCommand cmd;
        public SqlDataReader dr;
        public string qry;
        string settype;
        public int ans;
        HttpCookie ad;
        protected void Page_Load(object sender, EventArgs e)
        {
            string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            con = new SqlConnection(conStr);
            con.Open();
            settype = Convert.ToString(Request.QueryString["QuizName"]);
            // Page_Load reads the value, so it reflects the selection posted with the current
            // request.
            HiddenField1.Value = testlist.SelectedValue;
            qry = "select * from new_userAnswers where QuizName = @QuizName order by Date";
            cmd = new SqlCommand(qry, con);
            cmd.Parameters.AddWithValue("@QuizName", HiddenField1.Value);
            dr = cmd.ExecuteReader();
        }

       

        protected void Button1_Click(object sender, EventArgs e)
        {
            con.Close();
            Response.Redirect("Question.aspx");
        }
        protected void testlist_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void lvlback_Click(object sender, EventArgs e)
        {
            con.Close();
            Response.Redirect("~/Admin/AdminHomePage.aspx");
        }

        protected void LocationDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
