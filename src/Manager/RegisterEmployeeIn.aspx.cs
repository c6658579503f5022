/*
 * Registers a new employee under the signed-in manager's location and enrolls them in courses.
 * Once the four required fields are filled, a username is built from the first initial, last name
 * and txtLastSsn, and a stored procedure checks whether it is taken. If it is free, UserAdd
 * creates the account with the employee ID as initial password and the page reveals the generated
 * credentials. AutoAssign then enrolls the user as non-compliant with score zero. One SqlCommand
 * serves all three calls by clearing parameters and swapping CommandText, and any exception
 * surfaces as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Manager
{
    public partial class RegisterEmployeeIn : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so the success and credential labels appear only on the
            // response of a successful registration.
            lblsucc.Visible = false;
            lvlUN.Visible = false;
            lvlPW.Visible = false;
            AfterRegPW.Visible = false;
            afterRegHead.Visible = false;
            afterRegUN.Visible = false;
        }

        protected void btnstuadd_Click(object sender, EventArgs e)
        {
            if (txtLastSsn.Text == "" || txtEmployeeId.Text == "" || txtFname.Text == "" || txtLname.Text == "")
            {
                Response.Write("<script>alert('Please fill out required *');</script>");
                return;
            }
            else
            {

                try
                {


                    using (SqlConnection con = new SqlConnection(conStr))
                    {
                        // Example: first name " Jo", last name " Kim ", txtLastSsn "12" gives "
                        // Kim12" prefixed by a space. The initial is taken untrimmed while the
                        // other parts are trimmed. The required-field check guarantees Substring
                        // has a character.
                        string username = txtFname.Text.Substring(0, 1) + txtLname.Text.Trim() + txtLastSsn.Text.Trim();
                        con.Open();
                        using (SqlCommand cmd = new SqlCommand("SelectUserIdFromUserWhereUserName", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@UserName", username);
                            // ExecuteScalar yields null when no row matches, and a DBNull value
                            // turns into an empty string through ToString. Either way the name
                            // counts as free.
                            string userId = cmd.ExecuteScalar()?.ToString() ?? "";
                            if (string.IsNullOrEmpty(userId))
                            {

                                // AddWithValue appends, so without this Clear the previous
                                // @UserName would also be sent to UserAdd. CommandType stays
                                // StoredProcedure.
                                cmd.Parameters.Clear();
                                cmd.CommandText = "UserAdd";
                                cmd.Parameters.AddWithValue("@FirstName", txtFname.Text.Trim());
                                cmd.Parameters.AddWithValue("@LastName", txtLname.Text.Trim());
                                cmd.Parameters.AddWithValue("@Email", txtEmail.Text.Trim());
                                cmd.Parameters.AddWithValue("@EmployeeID", txtEmployeeId.Text.Trim());
                                cmd.Parameters.AddWithValue("@UserName", username);
                                // The initial password is the trimmed employee ID, the same value
                                // later shown in lvlPW.
                                cmd.Parameters.AddWithValue("@Password", txtEmployeeId.Text.Trim());
                                cmd.Parameters.AddWithValue("@Location", Session["Location"]);
                                cmd.Parameters.AddWithValue("@Active", true);
                                cmd.Parameters.AddWithValue("@Position", DropDownCode.SelectedValue);
                                cmd.ExecuteNonQuery();
                                // The credentials are revealed before AutoAssign runs. If that
                                // call throws, they remain visible alongside the error alert and
                                // the form is not cleared.
                                lvlUN.Text = username;
                                lvlPW.Text = txtEmployeeId.Text.Trim();
                                AfterRegPW.Visible = true;
                                afterRegHead.Visible = true;
                                afterRegUN.Visible = true;
                                lvlPW.Visible = true;
                                lvlUN.Visible = true;
                                lblsucc.Visible = true;
                                // Add new User to appropriate course
                                cmd.Parameters.Clear();
                                cmd.CommandText = "AutoAssign";
                                // lvlUN holds the same generated username, so AutoAssign enrolls
                                // the account just created.
                                cmd.Parameters.AddWithValue("@Username", lvlUN.Text.Trim());
                                cmd.Parameters.AddWithValue("@Compliant", "No");
                                cmd.Parameters.AddWithValue("@Score", "0");
                                cmd.Parameters.AddWithValue("@Completed", null);
                                // One year plus fifteen days from now. In a .NET custom format the
                                // slash is the current culture's date separator.
                                cmd.Parameters.AddWithValue("@ResetDate", DateTime.Now.AddYears(1).AddDays(15).ToString("MM/dd/yyyy"));
                                cmd.Parameters.AddWithValue("@AssignBy", "MANAGER");
                                // Records the signed-in manager's session EmployeeID as the
                                // assigner, with the server's current time.
                                cmd.Parameters.AddWithValue("@AssignManagerId", Session["EmployeeID"]);
                                cmd.Parameters.AddWithValue("@AssignDateTime", DateTime.Now);
                                cmd.ExecuteNonQuery();

                                // Clear empties only the text boxes; the DropDownCode selection is
                                // kept for the next registration.
                                con.Close();
                                Clear();
                            }
                            else
                            {
                                // Reached when the lookup found an existing user id; nothing is
                                // inserted.
                                Response.Write("<script>alert('Username Already Exist');</script>");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // JavaScriptStringEncode escapes quotes and control characters so the message
                    // cannot end the alert's string literal.
                    Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
                }
            }


        }
        private void Clear()
        {
            txtFname.Text = txtLname.Text = txtEmail.Text = txtEmployeeId.Text = txtLastSsn.Text = "";
        }
        public void autoAssign()
        {
        }
    }
}
