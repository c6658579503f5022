namespace helloWorld.Admin
{
    public partial class ResetCourseA
    {
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Label lbmsg;
        protected global::System.Web.UI.WebControls.GridView grdQuizList;
    }
}
