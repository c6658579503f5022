/*
 * Code-behind for the employee login report page; it declares the search box, button, grid and
 * data source and adds no behavior of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public class EmployeeLoginReport : System.Web.UI.Page
    {
        protected TextBox txtSearch;
        protected Button btnadd;
        protected GridView GridView1;
        protected SqlDataSource SessionLoginDB;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
