/*
 * Dashboard listing every Course2 row for the session user, with no category filter. After the
 * session check, it fills the name and station labels, and the hidden employee-ID label from
 * "UserId". It then binds the query result to the grid. A row command stores its CommandName as
 * "coursename" in session and opens the quiz page with that value as testtype.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Users
{
    public partial class UserDash2 : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }


            lvlEmployeeID.Visible = false;
            string id = Session["user"].ToString();
            showdata2();

            // Unlike UserDash, the hidden label is filled from the "UserId" session key here;
            // ToString throws if that key is missing.
            showdata();

            using SqlConnection con = new SqlConnection(conStr);
            // Matches on UserName alone, so the user's courses from all categories appear
            // together.
            SqlCommand cmd = new SqlCommand(" SELECT * From  Course2 where UserName=@UserName", con);
            cmd.Parameters.AddWithValue("@UserName", Convert.ToString(Session["user"]));
            SqlParameter para = new SqlParameter("Id", SqlDbType.NVarChar);
            para.Value = lvlEmployeeID.Text;
            cmd.Parameters.Add(para);
            con.Open();
            // The reader feeds the grid directly, so the connection stays open until binding
            // completes.
            GridView1.DataSource = cmd.ExecuteReader();
            GridView1.DataBind();
            con.Close();
        }


        public void showdata()
        {
            lvlEmployeeID.Text = Session["UserId"].ToString();

        }
        public void showdata2()
        {
            lvlName.Text = Session["FirstName"].ToString();
            // Throws if "FirstName" or "Location" is not in session, even though "user" passed the
            // check.
            lvlStation.Text = Session["Location"].ToString();

        }
        protected void lnkdnl_Click(object sender, EventArgs e)
        {
            Response.Redirect("quiz.aspx");
        }


        protected void btnBulletin_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Users/ViewSafetyBlt.aspx");
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Session and query string carry the same value to takeQuiz.aspx.
            Session["coursename"] = e.CommandName; // set session from rowcommand
            Response.Redirect("takeQuiz.aspx?testtype=" + e.CommandName);
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
