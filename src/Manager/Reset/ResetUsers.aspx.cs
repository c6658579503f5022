/*
 * Manager page for resetting a user's result on one course. The first, non-postback load requires
 * a "user1" session entry and points the shared connection at the configured string. It then fills
 * the name and station labels from that manager's tblManager row and binds GridView1 through its
 * declared data source. The grid's Reset command copies the matching Course row into DeletedCourse
 * and rewrites it as non-compliant with score zero, due again in a year. It then deletes the
 * user's rows for that test from new_results and rebinds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;


namespace helloWorld.Manager.Reset
{
    public partial class ResetUser : System.Web.UI.Page
    {
        /// <summary>
        /// These objects belong to one page instance, so they live for a single request. con
        /// receives its connection string in Page_Load before showdata opens it.
        /// </summary>
        SqlConnection con = new SqlConnection();
        SqlCommand cmd = new SqlCommand();
        SqlDataAdapter sda = new SqlDataAdapter();
        DataSet ds = new DataSet();
        String CS = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["user1"] == null)
                {
                    Response.Redirect("~/Managers_login.aspx");
                    return;
                }
                // Must precede showdata, which opens con. This happens only on the first load.
                con.ConnectionString = CS;
                showdata();
                // Bound only on first load; after that the grid comes back from view state, and
                // the Reset handler rebinds explicitly.
                GridView1.DataBind();
            }
            
        }
        public void showdata()
        {
            con.Open();
            cmd.CommandText = "select * from tblManager where UserName= @UserName";
            // Clear keeps exactly one @UserName entry even if showdata runs again on the same
            // instance.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@UserName", Session["user1"]?.ToString() ?? "");
            cmd.Connection = con;
            sda.SelectCommand = cmd;
            sda.Fill(ds);

            // Rows[0] requires a tblManager row for the session user; an empty result throws here.
            lvlName.Text = ds.Tables[0].Rows[0]["FirstName"].ToString();
            lvlStation.Text = ds.Tables[0].Rows[0]["Location"].ToString();
            con.Close();
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same update as the dashboard's ResetData but with a reset date three years out. It
        /// applies to every Course row of the session's "user" entry.
        /// </summary>
        private void ResetData()
        {
            using (SqlConnection myConnection = new SqlConnection(CS))
            {
                SqlCommand myCommand = new SqlCommand("Update Course set Completed=@Completed,ResetDate=@ResetDate where Username=@Username", myConnection);
                myCommand.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                myCommand.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(3).ToShortDateString());
                myCommand.Parameters.AddWithValue("@Username", Session["user"]?.ToString() ?? "");
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
        }

        protected void OnRowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Reset")
            {
                // The argument is parsed as an index into GridView1.Rows, which holds only the
                // current page's rows. A non-numeric argument throws.
                int rowindex = int.Parse(e.CommandArgument.ToString());
                String username = GridView1.Rows[rowindex].Cells[1].Text.Trim();
                // The cell 4 text serves both as Course.CourseName and as new_results.test.
                String testname = GridView1.Rows[rowindex].Cells[4].Text.Trim();

                using (SqlConnection myConnection = new SqlConnection(CS))
                {
                    string comp = "No";

                    int scores = 0;

                    // SELECT * copies columns by position, so DeletedCourse must match Course's
                    // column count and order.
                    SqlCommand myCommandy = new SqlCommand("Insert into DeletedCourse Select * from Course where Username = @Username AND CourseName = @CourseName", myConnection);
                    myCommandy.Parameters.AddWithValue("@Username", username);
                    myCommandy.Parameters.AddWithValue("@CourseName", testname);
                    SqlCommand myCommand = new SqlCommand("Update Course set Completed=@Completed,ResetDate=@ResetDate,Score=@Score,Compliant=@Compliant where Username = @Username AND CourseName = @CourseName", myConnection);
                    myCommand.Parameters.AddWithValue("@Completed", DateTime.Now.ToShortDateString());
                    myCommand.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).ToShortDateString());
                    myCommand.Parameters.AddWithValue("@Score", scores.ToString());
                    myCommand.Parameters.AddWithValue("@Compliant", comp);
                    myCommand.Parameters.AddWithValue("@Username", username);
                    myCommand.Parameters.AddWithValue("@CourseName", testname);
                    SqlCommand myCommandx = new SqlCommand("Delete from new_results where Username = @Username AND test = @Test", myConnection);
                    myCommandx.Parameters.AddWithValue("@Username", username);
                    myCommandx.Parameters.AddWithValue("@Test", testname);

                    // The copy runs before the update so DeletedCourse keeps the pre-reset values.
                    // The statements are separate, so if a later one fails the earlier ones stay
                    // applied.
                    myConnection.Open();
                    myCommandy.ExecuteNonQuery();
                    myCommand.ExecuteNonQuery();
                    myCommandx.ExecuteNonQuery();

                    // Re-runs the declared data source so the grid shows the updated row.
                    GridView1.DataBind();
                    myConnection.Close();
                }
            }
        }


    }
}
