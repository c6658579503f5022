namespace helloWorld.Users
{
    public partial class UserDash2
    {
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lvlName;
        protected global::System.Web.UI.WebControls.Label lvlEmployeeID;
        protected global::System.Web.UI.WebControls.Button btnBulletin;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
