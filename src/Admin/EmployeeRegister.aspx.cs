/*
 * Registers an employee from the form. After checking required fields, it builds a username and
 * looks it up. If the name is free, it adds the user with the employee ID as password, shows the
 * credentials, then calls AutoAssign for the new username. One command object runs all three
 * stored procedures on a single open connection, and any exception is shown as a browser alert.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class EmployeeRegister : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        /// <summary>
        /// These are the starting values passed to AutoAssign: not compliant, with a score of 0.
        /// </summary>
        string comp = "No";
        string scoree = "0";
        private string Completed;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything shown after registration is hidden on every request, so the credentials
            // appear only on the postback that created them.
            lblsucc.Visible = false;
            lvlUN.Visible = false;
            lvlPW.Visible = false;
            AfterRegPW.Visible = false;
            afterRegHead.Visible = false;
            afterRegUN.Visible = false;
        }
        protected void btnstuadd_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string fails, so a box holding spaces passes, and email is
            // optional.
            if (txtLastSsn.Text == "" || txtEmployeeId.Text == "" || txtFname.Text == "" || txtLname.Text == "")
            {
                Response.Write("<script>alert('Please fill out required *');</script>");
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(conStr))
                {
                    //create username from first name first letter + last name + last ssn
                    String U_name = txtFname.Text.Substring(0, 1) + txtLname.Text.Trim() + txtLastSsn.Text.Trim();
                    // Example: first name Ana, last name Diaz and last SSN 1234 give ADiaz1234;
                    // the first letter is taken before trimming.
                    con.Open();

                    using (SqlCommand cmd = new SqlCommand("SelectUserIdFromUserWhereUserName", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UserName", U_name);
                        
                        // When no row matches, ExecuteScalar returns null, which becomes an empty
                        // string and marks the name as free.
                        string idu = cmd.ExecuteScalar()?.ToString() ?? "";
                        if (string.IsNullOrEmpty(idu))
                        {
                            // Clearing the parameters and swapping CommandText reuses the command,
                            // and its CommandType stays StoredProcedure.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "UserAdd";
                            cmd.Parameters.AddWithValue("@FirstName", txtFname.Text.Trim());
                            cmd.Parameters.AddWithValue("@LastName", txtLname.Text.Trim());
                            cmd.Parameters.AddWithValue("@Email", txtEmail.Text.Trim());
                            cmd.Parameters.AddWithValue("@EmployeeID", txtEmployeeId.Text.Trim());
                            cmd.Parameters.AddWithValue("@UserName", U_name);
                            // The first password is the trimmed employee ID, which is also shown
                            // on the page.
                            cmd.Parameters.AddWithValue("@Password", txtEmployeeId.Text.Trim());
                            cmd.Parameters.AddWithValue("@Location", locationDrp.SelectedValue);
                            cmd.Parameters.AddWithValue("@Active", true);
                            cmd.Parameters.AddWithValue("@Position", DropDownCode.SelectedValue);
                            cmd.ExecuteNonQuery();

                            //display Username and Password
                            lvlUN.Text = U_name;
                            lvlPW.Text = txtEmployeeId.Text.Trim();
                            AfterRegPW.Visible = true;
                            afterRegHead.Visible = true;
                            afterRegUN.Visible = true;
                            lvlPW.Visible = true;
                            lvlUN.Visible = true;

                            lblsucc.Visible = true;

                            cmd.Parameters.Clear();
                            cmd.CommandText = "AutoAssign";

                            // lvlUN.Text was just set to U_name, so AutoAssign gets the new
                            // username.
                            cmd.Parameters.AddWithValue("@Username", lvlUN.Text.Trim());

                            cmd.Parameters.AddWithValue("@Compliant", comp);
                            cmd.Parameters.AddWithValue("@Score", scoree);
                            cmd.Parameters.AddWithValue("@Completed", Completed);
                            // ResetDate is one year and 15 days from now, formatted as
                            // month/day/year.
                            cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).AddDays(15).ToString("MM/dd/yyyy"));
                            cmd.Parameters.AddWithValue("@AssignBy", "ADMIN");
                            cmd.Parameters.AddWithValue("@AssignDateTime", DateTime.Now);

                            // UserAdd and AutoAssign run without a transaction, so if this call
                            // throws, the user row stays and the catch shows the message.
                            cmd.ExecuteNonQuery();


                            con.Close();

                            Clear();
                        }
                        else
                        {
                            Response.Write("<script>alert('Username already exists');</script>");
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message is JavaScript-encoded so quotes in it stay inside the alert string.
                Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');</script>");
            }
        }

        private void Clear()
        {
            txtLastSsn.Text = txtEmployeeId.Text = txtEmail.Text = txtLname.Text = txtFname.Text = "";
        }
    }
}
