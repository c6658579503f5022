/*
 * On every load, opens a connection and runs a query over all rows of new_results, leaving the
 * reader in the public dr field. Because the field is public, code in the page markup can read
 * rows from it while rendering.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

namespace helloWorld.Admin.Question
{
    public partial class report : System.Web.UI.Page
    {
        public SqlConnection con;
        public SqlCommand cmd;
        public SqlDataReader dr;
        string qry;
        protected void Page_Load(object sender, EventArgs e)
        {
            string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
            con = new SqlConnection(conStr);
            con.Open();
            qry = "select * from new_results";
            cmd = new SqlCommand(qry, con);
            dr = cmd.ExecuteReader();

        }
    }
}
