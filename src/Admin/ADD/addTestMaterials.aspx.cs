/*
 * Stores uploaded files in the Materials table, each tagged with the course chosen in
 * DropDownCourseID, and lists them in GridView1, where a View button embeds one as a PDF. BindGrid
 * fills the grid with Id and Name on the first load only. Upload inserts name, content type, bytes
 * and course id, then redirects to the same URL so that a fresh GET rebinds the grid. View builds
 * markup that points at FileCS.ashx by Id; the bytes are served from there, not from this page.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin.ADD
{
    public partial class addTestMaterials : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks rely on view state for the grid, so the database is read only on a GET,
            // including the one after Upload's redirect.
            if (!IsPostBack)
            {
                this.BindGrid();
            }
        }
        protected void Upload(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                string filename = Path.GetFileName(FileUpload1.PostedFile.FileName);
                string contentType = FileUpload1.PostedFile.ContentType;
                using (Stream fs = FileUpload1.PostedFile.InputStream)
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The whole file is buffered in memory, and the length cast to Int32
                        // requires it to fit in an int.
                        byte[] bytes = br.ReadBytes((Int32)fs.Length);
                        string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
                        using (SqlConnection con = new SqlConnection(constr))
                        {
                            // Without a column list, the four values must line up with the table's
                            // insertable columns in that order.
                            string query = "insert into dbo.Materials values (@Name, @ContentType, @Data,@CourseID)";
                            using (SqlCommand cmd = new SqlCommand(query))
                            {
                                cmd.Connection = con;
                                cmd.Parameters.AddWithValue("@Name", filename);
                                cmd.Parameters.AddWithValue("@ContentType", contentType);
                                cmd.Parameters.AddWithValue("@Data", bytes);
                                // The course id is the dropdown's selected value as a string; with
                                // no item selected it is empty.
                                cmd.Parameters.AddWithValue("@CourseID", DropDownCourseID.SelectedValue);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                    }
                }
                // Redirecting to the same URL turns the postback into a GET, so a refresh does not
                // upload again and the grid shows the new row.
                Response.Redirect(Request.Url.AbsoluteUri);
            }
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        protected void View(object sender, EventArgs e)
        {
            // CommandArgument has to parse as an int; any other text makes int.Parse throw.
            int id = int.Parse((sender as Button).CommandArgument);
            string embed = "<object data=\"{0}{1}\" type=\"application/pdf\" width=\"720px\" height=\"480px\">";
            embed += "If you are unable to view file, you can download from <a href = \"{0}{1}&download=1\">here</a>";
            embed += " or download <a target = \"_blank\" href = \"http://get.adobe.com/reader/\">Adobe PDF Reader</a> to view the file.";
            embed += "</object>";
            // The same URL and id fill both placeholder pairs. Id 7 gives …/FileCS.ashx?Id=7 for
            // the object and …?Id=7&download=1 for the download link.
            ltEmbed.Text = string.Format(embed, ResolveUrl("~/Admin/ADD/FileCS.ashx?Id="), id);
        }

        private void BindGrid()
        {
            string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using (SqlConnection con = new SqlConnection(constr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "select Id, Name from dbo.Materials";
                    cmd.Connection = con;
                    con.Open();
                    // DataBind reads the open reader to the end, which is why Close comes after
                    // it.
                    GridView1.DataSource = cmd.ExecuteReader();
                    GridView1.DataBind();
                    con.Close();
                }
            }
        }


    }
}
