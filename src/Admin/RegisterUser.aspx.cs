/*
 * Registers a user. After checking required fields and that both passwords match, it passes the
 * form values, the selected location and an active flag to the UserAdd stored procedure, then
 * shows success and empties the form.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class RegisterUser : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both labels reset on each request, so a mismatch or success message lasts for one
            // postback.
            lblmsg.Visible = false;
            lblsucc.Visible = false;
        }

        protected void btnstuadd_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text == "" || txtPassword.Text == "" || txtEmployeeId.Text == "")
            {
                Response.Write("<script>alert('Please fill out required *');</script>");
                return;
            }
            if (txtPassword.Text != txtCpassword.Text)
            {
                // A mismatch shows the inline label instead of an alert, and nothing is saved.
                lblmsg.Visible = true;
                return;
            }
            using (SqlConnection con = new SqlConnection(conStr))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("UserAdd", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@FirstName", txtFname.Text.Trim());
                cmd.Parameters.AddWithValue("@LastName", txtLname.Text.Trim());
                cmd.Parameters.AddWithValue("@Email", txtEmail.Text.Trim());
                cmd.Parameters.AddWithValue("@EmployeeID", txtEmployeeId.Text.Trim());
                cmd.Parameters.AddWithValue("@UserName", txtUserName.Text.Trim());
                // The confirm check compares untrimmed text, but the stored password is trimmed.
                cmd.Parameters.AddWithValue("@Password", txtPassword.Text.Trim());
                cmd.Parameters.AddWithValue("@Location", drpLocation.SelectedValue);
                // New users are always stored as active.
                cmd.Parameters.AddWithValue("@Active", true);
                cmd.ExecuteNonQuery();
                con.Close();
                lblsucc.Visible = true;
                Clear();
            }
        }
        private void Clear()
        {
            // The location drop-down is not reset.
            txtFname.Text = txtLname.Text = txtEmail.Text = txtEmployeeId.Text = txtUserName.Text =  txtPassword.Text = txtCpassword.Text = "";
        }

        protected void drpLocation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
