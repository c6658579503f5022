namespace helloWorld.Manager
{
    public partial class ManagerDash
    {
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lvlName;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
