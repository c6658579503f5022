namespace helloWorld.Manager.Reset
{
    public partial class ResetCourse
    {
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.Button btnadd;
        protected global::System.Web.UI.WebControls.GridView grdQuizList;
    }
}
