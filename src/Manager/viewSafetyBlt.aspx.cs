/*
 * Safety bulletin page for managers: without a "user1" session entry it redirects to login,
 * otherwise it labels the page with the session Location.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Manager
{
    public partial class viewSafetyBlt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }

            lvlsafety.Text = Session["Location"].ToString();
        }
    }
}
