namespace helloWorld.Manager
{
    public partial class managerProfile
    {
        protected global::System.Web.UI.WebControls.Label lblcourse;
        protected global::System.Web.UI.WebControls.Label lvlEmployeeID;
        protected global::System.Web.UI.WebControls.TextBox txtemail;
        protected global::System.Web.UI.WebControls.TextBox txtCemail;
        protected global::System.Web.UI.WebControls.Button btnupdate;
        protected global::System.Web.UI.WebControls.Label msgError;
        protected global::System.Web.UI.WebControls.Label msgupdate;
    }
}
