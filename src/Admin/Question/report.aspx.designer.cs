namespace helloWorld.Admin.Question
{
    public partial class report
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
