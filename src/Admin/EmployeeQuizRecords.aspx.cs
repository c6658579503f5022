/*
 * Shows employee quiz records in a grid and lets an admin remove a course from the selected
 * employee. The grid is filled by data sources on the page; this code adds cell formatting and the
 * remove action.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Admin
{
    public class EmployeeQuizRecords : System.Web.UI.Page
    {
        protected DropDownList DDLocation;
        protected SqlDataSource DBDDLocation;
        protected DropDownList DDEmployee;
        protected SqlDataSource DBDDEmployee;
        protected GridView GridView1;
        protected SqlDataSource DBCOURSE;

        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every cell, header rows included, gets word-break and a width of 200 so long values wrap
        /// instead of widening the grid.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            foreach (TableCell tc in e.Row.Cells)
            {
                tc.Style.Add("word-break", "break-all");
                tc.Width = 200;
            }
        }

        protected void trash_Click(object sender, ImageClickEventArgs e)
        {
            // The clicked image button sits inside a grid row whose second cell holds the course
            // id; moving columns in the grid would send the wrong value.
            ImageButton ib = sender as ImageButton;
            GridViewRow gvr = (GridViewRow)ib.NamingContainer;

            string id = gvr.Cells[1].Text;
            string ename = this.DDEmployee.SelectedValue;

            using (SqlConnection conn = new SqlConnection(conStr))
            {

                // values passed as a param to stored procedure 

                conn.Open();
                SqlCommand cmd = new SqlCommand("RemoveCourse", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Username", ename);
                cmd.Parameters.AddWithValue("@CourseID", id);
                cmd.ExecuteNonQuery();
                conn.Close();

                // After the delete the grid is emptied rather than reloaded, so it shows nothing
                // until it is bound again.
                this.GridView1.DataSource = null;
                this.GridView1.DataBind();

            }

        }

    }
}
