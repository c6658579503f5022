/*
 * Fills the name and station labels from session FirstName and Location on every load, leaving
 * them blank when missing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Manager
{
    public partial class ManagerDash : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lvlName.Text = Session["FirstName"]?.ToString();
            lvlStation.Text = Session["Location"]?.ToString();
        }

        
    }
}
