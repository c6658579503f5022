namespace helloWorld.Users
{
    public partial class quiz
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label lblcompliant;
        protected global::System.Web.UI.WebControls.Label lblresult;
    }
}
