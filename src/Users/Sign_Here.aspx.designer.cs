namespace helloWorld.Users
{
    public partial class Sign_Here
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label safetybltname;
        protected global::System.Web.UI.WebControls.TextBox safetyName;
        protected global::System.Web.UI.WebControls.Button submitBtn;
    }
}
