namespace helloWorld.Users
{
    public partial class viewData
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lvlEmployeeID;
        protected global::System.Web.UI.WebControls.Label lvliSign;
        protected global::System.Web.UI.WebControls.TextBox txtiSign;
        protected global::System.Web.UI.WebControls.Button btniSign;
    }
}
