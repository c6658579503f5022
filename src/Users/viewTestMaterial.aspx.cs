/*
 * Lists the training materials assigned to the session user by joining Materials to
 * UserTestMaterial on the material name. The grid binds once on the first load, after a session
 * check that redirects visitors without a "user" entry. A row's View link embeds a PDF viewer for
 * that material from the FileCS handler by id, with a fallback download link.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Users
{
    public partial class viewTestMaterial : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                // The redirect ends the response, so BindGrid only runs when "user" is present.
                Response.Redirect("~/Default.aspx");
                return;
            }
            if (!IsPostBack)
            {
                // Postbacks from View rely on view state to keep the grid, instead of querying
                // again.
                this.BindGrid();
            }

        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void View(object sender, EventArgs e)
        {
            // The sender must be a LinkButton whose CommandArgument parses as an int, or this
            // throws.
            int id = int.Parse((sender as LinkButton).CommandArgument);
            string url = "<object data=\"{0}{1}\" type=\"application/pdf\" width=\"720px\" height=\"480px\">";
            url += "If you are unable to view file, you can download from <a href = \"{0}{1}&download=1\">here</a>";
            url += " or download <a target = \"_blank\" href = \"http://get.adobe.com/reader/\">Adobe PDF Reader</a> to view the file.";
            url += "</object>";
            // For id 3, the viewer loads ".../Users/FileCS.ashx?Id=3", and the fallback link adds
            // "&download=1".
            ltEmbed.Text = string.Format(url, ResolveUrl("~/Users/FileCS.ashx?Id="), id);
        }
        private void BindGrid()
        {
            string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            // ToString would throw on a missing user, but the check in Page_Load already
            // guarantees it is set.
            string u = Session["user"].ToString();
            using (SqlConnection con = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    // The join is on Name, so a material linked to the user twice shows up twice.
                    cmd.CommandText = " Select Materials.id, Materials.Name From Materials INNER JOIN UserTestMaterial ON Materials.Name = UserTestMaterial.MaterialName where Username=@UserName";
                    cmd.Parameters.AddWithValue("@UserName", u);
                    cmd.Connection = con;
                    con.Open();
                    GridView1.DataSource = cmd.ExecuteReader();
                    GridView1.DataBind();
                    con.Close();
                }
            }
        }
    }
}
