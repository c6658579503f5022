/*
 * Lets a signed-in manager change their email address. Loads without a "user1" session entry go to
 * the manager login. Otherwise the messages are hidden, and showdata puts the session EmployeeID
 * into a hidden label and today's date into lblcourse. On update, both email boxes must be filled
 * and equal. ManEmailUpdate then receives the trimmed email and that employee ID, and the boxes
 * are cleared.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace helloWorld.Manager
{
    public partial class managerProfile : System.Web.UI.Page
    {
        string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                // Response.Redirect with only a URL ends the request, so neither the return nor
                // the code below runs.
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            // Page_Load runs before click handlers on every postback, so a message shows only on
            // the request whose handler set it visible.
            msgupdate.Visible = false;
            msgError.Visible = false;
            lvlEmployeeID.Visible = false;
            showdata();
        }

        protected void btnchange_Click(object sender, EventArgs e)
        {

        }

        protected void btnupdate_Click(object sender, EventArgs e)
        {
            if(txtemail.Text == "" || txtCemail.Text == "")
            {
                msgError.Visible = true;
                return;
            }

            // The comparison is exact and untrimmed, so a trailing space in one box fails the
            // match even though only the trimmed value is stored.
            if(txtemail.Text == txtCemail.Text)
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("ManEmailUpdate", con);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Email", txtemail.Text.Trim());           
                    // The ID comes from the hidden label, which showdata refilled from session
                    // earlier in this same request.
                    cmd.Parameters.AddWithValue("@EmployeeID", lvlEmployeeID.Text.Trim());
                    cmd.ExecuteNonQuery();
                    con.Close();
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
            // Throws when EmployeeID is absent from session, even if user1 is present.
            lvlEmployeeID.Text = Session["EmployeeID"].ToString();
            lblcourse.Text = DateTime.Now.ToString("MM/dd/yyyy");

        }
        private void Clear()
        {
            txtemail.Text = txtCemail.Text = "";
        }
    }
}
