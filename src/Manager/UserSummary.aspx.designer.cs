namespace helloWorld.Manager
{
    public partial class UserSummary
    {
        protected global::System.Web.UI.WebControls.TextBox txt_SearchUserName;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.Button btnadd;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    }
}
