/*
 * Stores uploaded files as binary rows in the SafteyBlt table, lists them in GridView1, and shows
 * a chosen file inline as a PDF. On the first load, BindGrid fills the grid with each row's Id and
 * Name. Upload inserts the file's name, content type and bytes, then redirects to the same URL so
 * that the next request is a fresh GET that rebinds the grid with the new row. View writes only
 * markup into ltEmbed; the file itself is fetched from viewSB.ashx by Id.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace helloWorld.Admin.ADD
{
    public partial class addSafteyBlt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the grid is rebuilt from view state, so it is bound from the database
            // only here, including after Upload's redirect.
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
                        // The whole upload is read into one in-memory array, and Length is cast to
                        // Int32, so the stream length must fit in an int.
                        byte[] bytes = br.ReadBytes((Int32)fs.Length);
                        string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
                        using (SqlConnection con = new SqlConnection(constr))
                        {
                            // The insert names no columns, so the three values must match, in
                            // order, the columns the table expects values for.
                            string query = "insert into SafteyBlt values (@Name, @ContentType, @Data)";
                            using (SqlCommand cmd = new SqlCommand(query))
                            {
                                cmd.Connection = con;
                                cmd.Parameters.AddWithValue("@Name", filename);
                                cmd.Parameters.AddWithValue("@ContentType", contentType);
                                cmd.Parameters.AddWithValue("@Data", bytes);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                    }
                }
                // Redirecting to the same absolute URL ends the postback, so a browser refresh
                // does not resend the file, and Page_Load binds the grid again.
                Response.Redirect(Request.Url.AbsoluteUri);
            }
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        protected void View(object sender, EventArgs e)
        {
            // CommandArgument must hold a whole number, because int.Parse throws otherwise.
            int id = int.Parse((sender as Button).CommandArgument);
            string embed = "<object data=\"{0}{1}\" type=\"application/pdf\" width=\"600px\" height=\"800px\">";
            embed += "If you are unable to view file, you can download from <a href = \"{0}{1}&download=1\">here</a>";
            embed += " or download <a target = \"_blank\" href = \"http://get.adobe.com/reader/\">Adobe PDF Reader</a> to view the file.";
            embed += "</object>";
            // Both {0}{1} pairs receive the same handler URL and id. For id 5 the object data is
            // …/viewSB.ashx?Id=5 and the fallback link ends in ?Id=5&download=1.
            ltEmbed.Text = string.Format(embed, ResolveUrl("~/Admin/ADD/viewSB.ashx?Id="), id);
        }

        private void BindGrid()
        {
            string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using (SqlConnection con = new SqlConnection(constr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "select Id, Name from dbo.SafteyBlt";
                    cmd.Connection = con;
                    con.Open();
                    // The reader streams rows into DataBind, which must run before Close, because
                    // closing first would leave nothing to read.
                    GridView1.DataSource = cmd.ExecuteReader();
                    GridView1.DataBind();
                    con.Close();
                }
            }
        }


    }
}
