namespace helloWorld.Manager
{
    public partial class RegisterEmployee
    {
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lvlName;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.TextBox txtFname;
        protected global::System.Web.UI.WebControls.TextBox txtLname;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.TextBox txtCpassword;
        protected global::System.Web.UI.WebControls.Button btnstuadd;
        protected global::System.Web.UI.WebControls.Label lblmsg;
        protected global::System.Web.UI.WebControls.Label lblsucc;
    }
}
