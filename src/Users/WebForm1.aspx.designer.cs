namespace helloWorld.Users
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lvlEmployeeID;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
