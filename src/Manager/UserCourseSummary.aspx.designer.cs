namespace helloWorld.Manager
{
    public partial class UserCourseSummary
    {
        protected global::System.Web.UI.WebControls.Label lbl_UserName;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    }
}
