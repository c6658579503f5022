namespace helloWorld.Users
{
    public partial class viewCourse
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Literal ltEmbed;
    }
}
