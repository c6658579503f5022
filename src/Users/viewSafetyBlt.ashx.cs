/*
 * HTTP handler that streams one safety bulletin's stored bytes from SafteyBlt, chosen by the Id
 * query value; the bulletin page embeds its URL. The response is always labelled as PDF. Adding
 * "download=1" to the query makes it an attachment. The handler is not reusable, so each request
 * gets a fresh instance.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;

namespace helloWorld.Users
{
    public class viewSafetyBlt : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // A missing or non-numeric Id makes int.Parse throw before the database is touched.
            int id = int.Parse(context.Request.QueryString["Id"]);
            byte[] bytes;
            string fileName, contentType;
            string constr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            using (SqlConnection con = new SqlConnection(constr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT Name, Data, ContentType FROM dbo.SafteyBlt WHERE Id=@Id";
                    cmd.Parameters.AddWithValue("@Id", id);
                    cmd.Connection = con;
                    con.Open();
                    using (SqlDataReader sdr = cmd.ExecuteReader())
                    {
                        sdr.Read();
                        // Name and data are copied out while the reader is still open, since the
                        // reader is disposed right after.
                        bytes = (byte[])sdr["Data"];
                        contentType = sdr["ContentType"].ToString();
                        fileName = sdr["Name"].ToString();
                    }
                    con.Close();
                }
            }
            // Buffering holds the output until Flush. An empty Charset leaves the charset off the
            // Content-Type header.
            context.Response.Buffer = true;
            context.Response.Charset = "";
            if (context.Request.QueryString["download"] == "1")
            {
                // Without this header the browser shows the file inline, which the embedded object
                // on the bulletin page relies on.
                context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + fileName);
            }
            // No caching, so every view fetches the stored bytes again.
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.ContentType = "application/pdf";
            context.Response.BinaryWrite(bytes);
            context.Response.Flush();
            context.Response.End();
        }
        public bool IsReusable
        {
            get
            {
                // False tells ASP.NET not to reuse this instance for another request.
                return false;
            }
        }
    }
}
