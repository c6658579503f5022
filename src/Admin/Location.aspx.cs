/*
 * Adds a location through the AddLocation stored procedure, then empties the box and rebinds the
 * grid so the new entry appears. Another button goes to the add-part page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class Location : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(conStr))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("AddLocation", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // Surrounding spaces are trimmed before the location is stored.
                cmd.Parameters.AddWithValue("@Location", txtadd.Text.Trim());
                cmd.ExecuteNonQuery();
                Clear();
                // DataBind reruns the grid's data source query, which picks up the row just
                // inserted.
                GridView1.DataBind();
                con.Close();
            }
        }
        private void Clear()
        {
            txtadd.Text = "";
        }

        protected void Button10_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/addPart.aspx");
        }
    }
}
