/*
 * Lists the files in the folder named by the CourseMaterialsFolder app setting and lets an admin
 * upload a file into it or download any listed file. loadData rebuilds a table of name, size and
 * type label on every load and again after each upload. Upload and download both pass the file
 * name through ResolveMaterialPath. It keeps only the final name part and returns null unless the
 * resolved path lies inside the materials folder. A null path means nothing is saved or sent.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data;
using System.Configuration;
namespace helloWorld.Admin.pptUpload
{
    public partial class ppt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            loadData();
        }

        protected void Button8_Click1(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                string target = ResolveMaterialPath(FileUpload1.FileName);
                if (target != null)
                {
                    FileUpload1.PostedFile.SaveAs(target);
                }
            }
            loadData();
        }

        private static string ResolveMaterialPath(string fileName)
        {
            // GetFullPath normalises the mapped folder so the prefix check below compares two
            // paths in the same form.
            string baseDir = Path.GetFullPath(HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["CourseMaterialsFolder"]));
            // GetFileName drops any directory part, so sub/../x.pdf becomes x.pdf; a null name
            // becomes empty and is rejected.
            string name = Path.GetFileName(fileName ?? string.Empty);
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
            {
                return null;
            }
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            // The resolved path must start with the base folder and be longer than it, so a name
            // that resolves to the folder itself is rejected.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= baseDir.Length)
            {
                return null;
            }
            return fullPath;
        }
        private string GetFileTypeByExtension(string extension)
        {
            // ToLower makes matching case-insensitive, so .PDF and .pdf both give PDF; anything
            // unlisted, including an empty extension, gives Unknown.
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
            // CommandArgument carries the file name from the grid row; a name that fails
            // resolution or no longer exists ends the handler without any output.
            if (e.CommandName == "Download")
            {
                string path = ResolveMaterialPath(Convert.ToString(e.CommandArgument));
                if (path == null || !File.Exists(path))
                {
                    return;
                }
                Response.Clear();
                Response.ContentType = "application/octet-stream";
                Response.AppendHeader("content-disposition", "filename=" + Path.GetFileName(path));
                Response.TransmitFile(path);
                // Response.End stops the page once the file is sent, so no page markup is appended
                // to the download.
                Response.End();
            }
        }
        private void loadData()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("File");

            dt.Columns.Add("Size");

            dt.Columns.Add("Type");
            string[] filesInfo = Directory.GetFiles(Server.MapPath(ConfigurationManager.AppSettings["CourseMaterialsFolder"]));

            foreach (string fileName in filesInfo)
            {
                FileInfo file = new FileInfo(fileName);
                // Length is the size in bytes, stored as text because the Size column was added
                // without a type.
                dt.Rows.Add(file.Name, file.Length, GetFileTypeByExtension(file.Extension));
            }
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        protected void Button10_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Admin/addPart.aspx");
        }
    }
}
