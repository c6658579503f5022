/*
 * Admin login page. It goes straight to the home page when a session user exists. Otherwise it
 * checks the entered name and password against fixed values in the code and, on a match, sets the
 * session and a forms authentication cookie.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace helloWorld.Admin
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user"] != null)
            {
                Response.Redirect("AdminHomePage.aspx");
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string myUserid;
            myUserid  = txtname.Text.Trim();

            lbl.Text = "";

            // The check uses the untrimmed name, so surrounding spaces fail it even though
            // myUserid is trimmed.
            if (txtname.Text == "portal/root" && txtpasss.Text == "ADMIN_PASSWORD_PLACEHOLDER")
            {
                //create a session
                Session["user"] = myUserid;
                // The ticket is version 1, valid for 60 minutes, not persistent, and carries Admin
                // as its user data; the cookie expiry copies the ticket's.
                FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(1, myUserid, DateTime.Now, DateTime.Now.AddMinutes(60), false, "Admin", FormsAuthentication.FormsCookiePath);
                string encryptedTicket = FormsAuthentication.Encrypt(authTicket);
                HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket);
                authCookie.Expires = authTicket.Expiration;
                Response.Cookies.Add(authCookie);

                //redirect to a profile page which is AdminHomePage
                Response.Redirect("AdminHomePage.aspx");
                return;
            }
            //invalid login
            lbl.Text = "Invalid login";
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
        }
    }
}
