/*
 * Employee registration form for managers. Access needs a "user1" session entry. Each load hides
 * both messages and shows the manager's name and station from session. The add handler requires
 * username, password and employee ID, alerting when any is empty. It shows lblmsg when the two
 * password boxes differ, and passes both checks before reaching the connection block.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace helloWorld.Manager
{
    public partial class RegisterEmployee : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            lblmsg.Visible = false;
            lblsucc.Visible = false;
            showdata();
        }

        protected void btnstuadd_Click(object sender, EventArgs e)
        {
            // Required fields are checked first, so an empty password raises the alert, not the
            // mismatch label.
            if (txtUserName.Text == "" || txtPassword.Text == "" || txtEmployeeId.Text == "")
            {
                // Response.Write emits the script ahead of the page markup, so the alert appears
                // as the response loads.
                Response.Write("<script>alert('Please fill out required *');</script>");
                return;
            }
            else if(txtPassword.Text != txtCpassword.Text)
            {
                lblmsg.Visible = true;
                return;
            }
            else
            {
                using (SqlConnection con = new SqlConnection(conStr))
                {

                }
            }

        }
        private void Clear()
        {
            txtFname.Text = txtLname.Text = txtEmail.Text = txtEmployeeId.Text = txtUserName.Text = txtPassword.Text = txtCpassword.Text = "";
        }
        public void showdata()
        {
            // Throws when FirstName or Location is absent from session.
            lvlName.Text = Session["FirstName"].ToString();
            lvlStation.Text = Session["Location"].ToString();
        }
    }
}
