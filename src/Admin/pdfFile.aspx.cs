/*
 * Lists uploaded PDF records in a grid and handles upload and download. An upload saves a row
 * through the LINQ to SQL context and saves the file under the configured folder. A row's link
 * streams the file at that row's stored location back as a PDF.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class pdfFile : System.Web.UI.Page
    {
        DataClasses1DataContext db = new DataClasses1DataContext();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                loadData();
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // The clicked link's naming container is its grid row, whose fourth cell holds the
            // stored path.
            GridViewRow row = (GridViewRow)(((Control)sender).NamingContainer);

            string filePath = GridView1.Rows[row.RowIndex].Cells[3].Text;
            string location = Server.MapPath(filePath);
            // The WebClient reads the mapped local path and is disposed when the method ends.
            using var client = new WebClient();
            byte[] data = client.DownloadData(location);
            if (data != null)
            {
                Response.ContentType = "application/pdf";
                Response.AddHeader("content-length", data.Length.ToString());
                Response.BinaryWrite(data);
            }
            
        }
        private void loadData()
        {
            var pdfs = from s in db.uploadPDFs select s;
            GridView1.DataSource = pdfs;
            GridView1.DataBind();
        }
        protected void Button8_Click(object sender, EventArgs e)
        {
            // Only the file name part is kept, and the extension check ignores case, so Report.PDF
            // is accepted.
            string fileName = Path.GetFileName(FileUpload1.FileName);
            if (string.IsNullOrEmpty(fileName) || !string.Equals(Path.GetExtension(fileName), ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                Label1.Text = "Please select a PDF file";
                return;
            }
            string filepath = System.Configuration.ConfigurationManager.AppSettings["PdfFolder"];
            string path = Path.Combine(filepath, fileName);
            uploadPDF pdf = new uploadPDF()
            {
                FileName = TextBox1.Text,
                FileLocation = path
            };
            // The row is submitted before SaveAs, so a failed save leaves a record without its
            // file.
            db.uploadPDFs.InsertOnSubmit(pdf);
            db.SubmitChanges();
            FileUpload1.SaveAs(MapPath(path));
            Label1.Text = "Success";
            loadData();
        }
    }
}
