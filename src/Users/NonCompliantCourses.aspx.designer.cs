namespace helloWorld.Users
{
    public partial class NonCompliantCourses
    {
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lvlName;
        protected global::System.Web.UI.WebControls.GridView grdQuizList;
    }
}
