/*
 * Shows the signed-in user's course list in a grid, and sends anyone without a session user back
 * to the sign-in page. Page_Load checks Session["user"] first. Only on the first request does it
 * bind the grid from the PRIBEVIO_QuizList stored procedure, so on postbacks the grid keeps its
 * rows from view state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using Renci.SshNet;

namespace helloWorld.Users
{
    public partial class MainDashBoard : System.Web.UI.Page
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
                QuizlistDatabind();
            }

        }

        public void QuizlistDatabind()
        {

            try
            {
                // Session["user"] is set here because Page_Load redirected otherwise. The adapter
                // opens and closes its own connection during Fill.
                string user = Session["user"].ToString();
                using (SqlDataAdapter adp = new SqlDataAdapter("PRIBEVIO_QuizList", conStr))
                {
                    adp.SelectCommand.CommandType = CommandType.StoredProcedure;
                    adp.SelectCommand.Parameters.AddWithValue("@Username", user);
                    DataTable dt = new DataTable();
                    adp.Fill(dt);

                    grdQuizList.EmptyDataText = "You haven't completed any Courses!";
                    grdQuizList.DataSource = dt;
                    grdQuizList.DataBind();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
