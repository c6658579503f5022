namespace helloWorld.Users
{
    public partial class viewTestMaterial
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Literal ltEmbed;
    }
}
