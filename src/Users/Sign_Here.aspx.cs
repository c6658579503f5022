/*
 * Records a user's signature against a named safety bulletin. Page_Load requires a session user
 * and a bltname query value, which it shows HTML-encoded in a label; without bltname the user
 * returns to ViewSafetyBlt. On submit, the bulletin name is decoded back from the label and saved
 * through safetyBltRecord, together with the typed signature, station, full name and current time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace helloWorld.Users
{
    public partial class Sign_Here : System.Web.UI.Page
    {
        private string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(Request.QueryString["bltname"]))
                {
                    // Encoding keeps any markup in the query value from rendering as HTML.
                    // submitBtn_Click decodes it again so that the stored bulletin name matches
                    // the original text.
                    safetybltname.Text = HttpUtility.HtmlEncode(Request.QueryString["bltname"].UrlDecode());
                }
                else
                {
                    Response.Redirect("~/Users/ViewSafetyBlt.aspx");
                }
            }
        }
        protected void submitBtn_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("safetyBltRecord", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Station", Session["Location"].ToString());
                cmd.Parameters.AddWithValue("@Name", Session["FirstName"] + " " + Session["LastName"]);
                cmd.Parameters.AddWithValue("@SignName", safetyName.Text.Trim());
                cmd.Parameters.AddWithValue("@Date", DateTime.Now);
                cmd.Parameters.AddWithValue("@Username", Session["user"].ToString());
                cmd.Parameters.AddWithValue("@SafetyBlt", HttpUtility.HtmlDecode(safetybltname.Text).Trim());
                cmd.ExecuteNonQuery();
                conn.Close();
                Response.Redirect("~/Users/ViewSafetyBlt.aspx");
            }
        }
    }
}
