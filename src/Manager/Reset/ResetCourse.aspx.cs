/*
 * Lets a manager search course records within their location by last name and reset a single
 * record. The grid is filled only by QuizlistDatabind, which search, paging and each reset call.
 * Page_Load just enforces the "user1" session check, so nothing is bound on first load. A row's
 * reset link reads course ID and username from grid cells 1 and 2, runs FSS_ResetCourse with a new
 * reset date, and rebinds using the current search text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace helloWorld.Manager.Reset
{
    public partial class ResetCourse : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if(Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
        }
        /// <summary>
        /// Runs FSS_RESETANDUSERSEARCH3 with the session location and the trimmed search box. An
        /// empty box sends an empty last name, and the procedure decides what that matches. Throws
        /// if Location or user1 is missing from session.
        /// </summary>
        public void QuizlistDatabind()
        {
            string loc = Session["Location"].ToString();
            string username = Session["user1"].ToString();
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand("FSS_RESETANDUSERSEARCH3"))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter())
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Location", loc);  // manager location
                        cmd.Parameters.AddWithValue("@LastName", txtSearch.Text.Trim());        // user lastname
                        // Set before binding so a zero-row result shows this message instead of an
                        // empty grid.
                        grdQuizList.EmptyDataText = "No Records Found";
                        cmd.Connection = conn;
                        sda.SelectCommand = cmd;
                        using (DataTable dt = new DataTable())
                        {
                            // Fill opens the closed connection itself and closes it afterwards, so
                            // no explicit Open is needed.
                            sda.Fill(dt);
                            grdQuizList.DataSource = dt;
                            grdQuizList.DataBind();
                        }

                    }
                }
            }
        }

        protected void btnBulletin_Click(object sender, EventArgs e)
        {
            
        }

        protected void btnAction_click(object sender, EventArgs e)
        {
            //Grab the link button to identify other values
            LinkButton Lbtn = sender as LinkButton;

            //get the gridview row header to access its cell values
            GridViewRow Grow = (GridViewRow)Lbtn.NamingContainer;

            //This is the course ID of the link button(column1)
            string courseid = Grow.Cells[1].Text.Trim();

            //This is the username of the link button
            string username = Grow.Cells[2].Text.Trim();


            // The button's naming container is the GridViewRow it sits in, which is how the cell
            // values above are reached.
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand("FSS_ResetCourse"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The same cell value is passed as both @quizid and @CourseID.
                    cmd.Parameters.AddWithValue("@quizid", courseid);     // quiz id 
                    cmd.Parameters.AddWithValue("@Username", username);   // username
                    cmd.Parameters.AddWithValue("@CourseID", courseid);

                    //change reset date to 1 year later
                    cmd.Parameters.AddWithValue("ResetDate", DateTime.Now.AddYears(1).AddDays(15).ToString("MM/dd/yyyy"));
                    cmd.Connection = conn;
                    conn.Open();
                    // The rebind below re-runs the search with whatever is currently in txtSearch.
                    cmd.ExecuteNonQuery();
                    conn.Close();

                    //Databing the Grid View
                    QuizlistDatabind();
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            QuizlistDatabind();
        }

        /// <summary>
        /// Assigning PageIndex before rebinding shows the requested page of a freshly queried
        /// result for the current search text.
        /// </summary>
        protected void OnPageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            //Set new index and data bind
            grdQuizList.PageIndex = e.NewPageIndex;
            QuizlistDatabind();
        }
    }
}
