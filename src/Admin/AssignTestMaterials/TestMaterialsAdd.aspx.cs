/*
 * Code-behind whose Page_Load is empty; the page runs no code of its own on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin.AssignTestMaterials
{
    public partial class testMaterialsAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
