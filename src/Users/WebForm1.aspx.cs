/*
 * Lists the courses assigned to the session user by joining tbUserCourse to tbCourse. showdata
 * first reads the user's tblUser row through the page-level connection, command and adapter, and
 * puts its UserId into a label. Page_Load then uses that label as the join parameter and binds the
 * result to the grid. The fields belong to the page instance, so each request starts with an empty
 * table and a fresh command.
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
    public partial class WebForm1 : System.Web.UI.Page
    {
        private string connectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        SqlConnection con1 = new SqlConnection();
        SqlCommand cmd1 = new SqlCommand();
        DataTable dt = new DataTable();
        SqlDataAdapter sda = new SqlDataAdapter();
        DataSet ds = new DataSet();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The field connection needs its string before showdata opens it.
            con1.ConnectionString = connectionString;

            // Must run before the query, because @UserId is read from the label it fills.
            showdata();


            using SqlConnection con = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand(" SELECT tbCourse.CourseId,tbCourse.CourseName From  dbo.tbUserCourse inner join dbo.tbCourse ON  dbo.tbUserCourse.CourseId =  dbo.tbCourse.CourseId where UserId=@UserId", con);
            SqlParameter para = new SqlParameter("UserId", SqlDbType.NVarChar);
            // If no tblUser row matched, the label still holds its markup text, and the join
            // returns no rows for a value that matches no UserId.
            para.Value = lvlEmployeeID.Text;
            cmd.Parameters.Add(para);
            con.Open();
            // The grid reads from the open reader, so the connection closes only after binding.
            GridView1.DataSource = cmd.ExecuteReader();
            GridView1.DataBind();
            con.Close();
        }
        public void showdata()
        {
            con1.Open();
            cmd1.CommandText = "select * from tblUser where UserName= @UserName";
            cmd1.Parameters.AddWithValue("@UserName", Convert.ToString(Session["user"]));
            cmd1.Connection = con1;
            sda.SelectCommand = cmd1;
            // Fill appends rows to the field table. Only the first row's UserId is used.
            sda.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                lvlEmployeeID.Text = dt.Rows[0]["UserId"].ToString();

            }
            con1.Close();
        }

    }
}
