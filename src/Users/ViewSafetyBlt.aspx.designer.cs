namespace helloWorld.Users
{
    public partial class ViewSafetyBlt
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Literal ltEmbed;
        protected global::System.Web.UI.WebControls.Button safetyBack;
        protected global::System.Web.UI.WebControls.Button iRead;
        protected global::System.Web.UI.WebControls.HiddenField hide_SaftyBltName;
    }
}
