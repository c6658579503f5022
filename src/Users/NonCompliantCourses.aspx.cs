/*
 * Lists the courses on which the signed-in user is not compliant, beside the user's name and
 * location taken from session. On the first request Page_Load fills the two labels and then binds
 * the grid to a reader from the PRIBEVIO_QuizListNoneCompliant procedure; visitors with no session
 * user go back to the sign-in page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace helloWorld.Users
{
    public partial class NonCompliantCourses : System.Web.UI.Page
    {
        private string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            if (!IsPostBack)
            {
                showdata2();
                QuizlistDatabind();
            }

        }
        public void QuizlistDatabind()
        {

            try
            {
                string user = Session["user"].ToString();
                using (SqlConnection conn2 = new SqlConnection(conStr))
                {
                    conn2.Open();
                    using (SqlCommand cmd = new SqlCommand("PRIBEVIO_QuizListNoneCompliant", conn2))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Username", user);
                        grdQuizList.EmptyDataText = "Please Contact your Manager!";
                        // The grid reads straight from the open data reader during DataBind, so
                        // the connection must stay open until binding ends; Close comes only after
                        // it.
                        grdQuizList.DataSource = cmd.ExecuteReader();
                        grdQuizList.DataBind();
                        conn2.Close();
                    }
                }
            }
            catch
            {

            }
        }
        public void showdata2()
        {
            // FirstName and Location must be in session; if either is missing, ToString throws
            // here, outside any try block.
            lvlName.Text = Session["FirstName"].ToString();
            lvlStation.Text = Session["Location"].ToString();
        }
    }
}
