/*
 * Code-behind for the compliance report page. It declares the station, user and course lists with
 * their data sources and a grid, and adds no logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public class complianceReport : System.Web.UI.Page
    {
        protected DropDownList DropDownList1;
        protected DropDownList DDStations;
        protected DropDownList DDUsers;
        protected SqlDataSource SDUsers;
        protected SqlDataSource SDStations;
        protected DropDownList DDCourses;
        protected SqlDataSource SDCourses;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
