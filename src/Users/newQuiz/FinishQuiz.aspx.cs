/*
 * Defines a page whose load handler is empty, so requesting it runs no code-behind logic of its
 * own.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace helloWorld.Users.newQuiz
{
    public partial class FinishQuiz : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
