namespace helloWorld.Users
{
    public partial class SignHere
    {
        protected global::System.Web.UI.WebControls.Label safetybltname;
        protected global::System.Web.UI.WebControls.TextBox safetyName;
        protected global::System.Web.UI.WebControls.Button Button10;
    }
}
