namespace helloWorld.Users
{
    public partial class MainDashBoard
    {
        protected global::System.Web.UI.WebControls.GridView grdQuizList;
    }
}
