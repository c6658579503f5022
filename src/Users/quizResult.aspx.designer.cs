namespace helloWorld.Users
{
    public partial class quizResult
    {
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
