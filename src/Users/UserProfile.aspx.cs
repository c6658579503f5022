/*
 * Profile page where the user changes their email. Every load hides both messages, looks up the
 * session user's EmployeeID in tblUser into a hidden label, and shows today's date. The update
 * requires both email boxes to be filled and equal. It then calls the EmailUpdate stored procedure
 * keyed by that employee ID, clears the boxes and shows the success message.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Net.Mail;

namespace helloWorld.Users
{
    public partial class UserProfile : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {

            // Both messages are reset on every request, so only the one set by the current click
            // is shown.
            msgupdate.Visible = false;
            msgError.Visible = false;

            lvlEmployeeID.Visible = false;

            // This runs on postbacks too, and Page_Load comes before click handlers, so the
            // employee ID is already refreshed when btnupdate_Click reads it.
            showdata();

        }
        protected void btnchange_Click(object sender, EventArgs e)
        {


        }
        protected void btnupdate_Click(object sender, EventArgs e)
        {
            if (txtemail.Text == "" || txtCemail.Text == "")
            {
                msgError.Visible = true;
                return;
            }
            if (txtemail.Text == txtCemail.Text)
            {
                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("EmailUpdate", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Trimming happens only on the value that is stored.
                    cmd.Parameters.AddWithValue("@Email", txtemail.Text.Trim());
                    cmd.Parameters.AddWithValue("@EmployeeID", lvlEmployeeID.Text.Trim());
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    Clear();
                    msgupdate.Visible = true;
                }

            }
            else
            {
                msgError.Visible = true;
            }
        }
        public void showdata()
        {

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter("select * from tblUser where UserName= @UserName", conStr);
            da.SelectCommand.Parameters.AddWithValue("@UserName", Convert.ToString(Session["user"]));
            da.Fill(dt);
            // If no tblUser row matches, the label keeps its current text.
            if (dt.Rows.Count > 0)
            {
                lvlEmployeeID.Text = dt.Rows[0]["EmployeeID"].ToString();

            }
            // Month first, then day, each two digits, then the four-digit year.
            lblcourse.Text = DateTime.Now.ToString("MM/dd/yyyy");
        }
        private void Clear()
        {
            txtemail.Text = txtCemail.Text = "";
        }

    }
}
