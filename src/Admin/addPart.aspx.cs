/*
 * Code-behind for an admin page holding eleven buttons; it only declares the controls and handles
 * none of their events here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public class addPart : System.Web.UI.Page
    {
        protected Button Button3;
        protected Button Button4;
        protected Button Button1;
        protected Button Button2;
        protected Button Button5;
        protected Button Button7;
        protected Button Button8;
        protected Button Button9;
        protected Button Button6;
        protected Button Button10;
        protected Button Button11;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
