/*
 * Training-file page. After the session check, every request lists the files in the folder named
 * by the TrainingPdfFolder app setting, showing name, byte size and a type label, and puts the
 * session EmployeeID into a hidden label. A grid row command either streams the chosen file as a
 * download or reveals a signature box. Submitting the box calls the iSign stored procedure with
 * the employee ID and typed name, then shows a confirmation and hides the inputs.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace helloWorld.Users
{
    public partial class viewData : System.Web.UI.Page
    {
        private string connectionString = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            loadData();
            showdata();
        }
        private string GetFileTypeByExtension(string extension)
        {
            // Lower-casing makes ".PDF" match ".pdf". "Report.DOCX" gives "Microsoft Word
            // Document", while an extension not listed here, or none at all, gives "Unknown".
            switch (extension.ToLower())
            {
                case ".doc":
                case ".docx":
                    return "Microsoft Word Document";
                case ".jpg":
                case ".png":
                    return "Image";
                case ".pdf":
                    return "PDF";
                case ".txt":
                    return " Text Document";
                default:
                    return "Unknown";
            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Download")
            {
                // Both the folder and the requested path are made absolute, so ".." segments
                // resolve before the prefix check. An argument like "..\\web.config" resolves
                // outside the folder, fails the check, and nothing is sent.
                string baseDir = Path.GetFullPath(Server.MapPath(ConfigurationManager.AppSettings["TrainingPdfFolder"]));
                string filePath = Path.GetFullPath(Path.Combine(baseDir, e.CommandArgument?.ToString() ?? ""));
                // The prefix test ignores case, in line with Windows file paths.
                if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                // Clear drops any page output already buffered, so only the file bytes go out. End
                // then stops the page so no HTML is appended.
                Response.Clear();
                Response.ContentType = "application/octet-stream";
                Response.AppendHeader("content-disposition", "filename=" + e.CommandArgument?.ToString());
                Response.TransmitFile(filePath);
                Response.End();
            }
            // This only shows the inputs; nothing is saved until btniSign is clicked.
            if (e.CommandName == "iSign")
            {
                lvliSign.Visible = true;
                txtiSign.Visible = true;
                btniSign.Visible = true;

            }
        }
        private void loadData()
        {
            using SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();

            DataTable dtblFiles = new DataTable();
            dtblFiles.Columns.Add("File", typeof(System.String));
            dtblFiles.Columns.Add("Size", typeof(System.String));
            // Size holds the byte count as text, for example "2048" for a 2 KB file.
            dtblFiles.Columns.Add("Type", typeof(System.String));

            // Only files directly in the folder are listed, not subfolders. A missing folder makes
            // GetFiles throw.
            foreach (string filePath in Directory.GetFiles
            (Server.MapPath(ConfigurationManager.AppSettings["TrainingPdfFolder"])))
            {
                FileInfo objFile = new FileInfo(filePath);
                dtblFiles.Rows.Add(objFile.Name, objFile.Length, GetFileTypeByExtension(objFile.Extension));
            }

            GridView1.DataSource = dtblFiles;
            GridView1.DataBind();

            conn.Close();
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void btniSign_Click(object sender, EventArgs e)
        {
            //  insert iSign
            using SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();

            SqlCommand cmd = new SqlCommand("iSign", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            // Page_Load refilled this label from session on the same request, before the click
            // handler runs.
            cmd.Parameters.AddWithValue("@EmployeeID", lvlEmployeeID.Text.Trim());
            cmd.Parameters.AddWithValue("@FullName", txtiSign.Text.Trim());
            cmd.ExecuteNonQuery();
            conn.Close();
            Clear();
            // The label stays visible with the new text while the box and button are hidden, so
            // the confirmation replaces the form.
            lvliSign.Text = @"You have successfuly signed the document";
            txtiSign.Visible = false;
            btniSign.Visible = false;


        }
        public void showdata()
        {


            // Throws if "EmployeeID" is missing from session.
            lvlEmployeeID.Text = Session["EmployeeID"].ToString();


        }
        private void Clear()
        {
            txtiSign.Text = "";

        }
    }
}
