/*
 * Master page for the admin pages. Its logout handler ends the forms sign-in and the session,
 * expires every cookie the browser sent, and returns to the admin login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace helloWorld.Admin
{
    public partial class ADMIN : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button7_Click(object sender, EventArgs e)
        {

            FormsAuthentication.SignOut();
            Session.Clear();
            Session.Abandon();
            ClearAllCookies();
            Response.Redirect("~/Admin/Default.aspx");
        }



        private void ClearAllCookies()
        {
            string[] cookies = Request.Cookies.AllKeys;
            foreach (string cookie in cookies)
            {
                // Response.Cookies creates an entry for each name, and a past expiry makes the
                // browser drop it.
                Response.Cookies[cookie].Expires = DateTime.Now.AddDays(-1);
            }
        }
    }
}
