/*
 * Looks up one dbo.Materials row from the query string and answers 404 when none matches.
 * Otherwise it sends the stored bytes with caching disabled and the content type application/pdf.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;

namespace helloWorld.Users
{
    // Serves a test material (Materials row) by Id, or the file of a course by cid.
    // Admin/ADD/FileCS.ashx and Users/FileCS.ashx both name this class.
    public class FileCS : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            string cid = context.Request.QueryString["cid"];
            // cid wins when both values are present; with neither, int.Parse(null) throws
            // ArgumentNullException, and text that is not a number throws FormatException.
            int id = int.Parse(cid ?? context.Request.QueryString["Id"]);
            byte[] bytes;
            string fileName, contentType;
            string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using (SqlConnection con = new SqlConnection(constr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    // For a course, TOP 1 with ORDER BY Id DESC picks the most recently added
                    // material: if rows 3 and 7 both have CourseID 5, cid=5 serves row 7.
                    cmd.CommandText = cid == null
                        ? "SELECT Name, Data, ContentType FROM dbo.Materials WHERE Id=@Id"
                        : "SELECT TOP 1 Name, Data, ContentType FROM dbo.Materials WHERE CourseID=@Id ORDER BY Id DESC";
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Connection = con;
                    con.Open();
                    using (SqlDataReader sdr = cmd.ExecuteReader())
                    {
                        // Returning here still disposes the reader, command and connection through
                        // the using blocks.
                        if (!sdr.Read())
                        {
                            context.Response.StatusCode = 404;
                            return;
                        }
                        // The cast expects varbinary data; a NULL Data value arrives as DBNull and
                        // the cast throws InvalidCastException.
                        bytes = (byte[])sdr["Data"];
                        contentType = sdr["ContentType"].ToString();
                        fileName = sdr["Name"].ToString();
                    }
                    con.Close();
                }
            }
            context.Response.Buffer = true;
            context.Response.Charset = "";
            if (context.Request.QueryString["download"] == "1")
            {
                // Without download=1 no Content-Disposition header is sent, so the browser may
                // show the file inline.
                context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + fileName);
            }
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.ContentType = "application/pdf";
            context.Response.BinaryWrite(bytes);
            context.Response.Flush();
            // End stops the rest of the request pipeline once the flushed bytes are sent.
            context.Response.End();
        }
        public bool IsReusable
        {
            get
            {
                // A new handler instance is used for each request.
                return false;
            }
        }
    }
}
