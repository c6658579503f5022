namespace helloWorld.Manager
{
    public partial class RegisterEmployeeIn
    {
        protected global::System.Web.UI.WebControls.Label lblsucc;
        protected global::System.Web.UI.WebControls.Label afterRegHead;
        protected global::System.Web.UI.WebControls.Label afterRegUN;
        protected global::System.Web.UI.WebControls.Label lvlUN;
        protected global::System.Web.UI.WebControls.Label AfterRegPW;
        protected global::System.Web.UI.WebControls.Label lvlPW;
        protected global::System.Web.UI.WebControls.TextBox txtFname;
        protected global::System.Web.UI.WebControls.TextBox txtLname;
        protected global::System.Web.UI.WebControls.TextBox txtLastSsn;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeId;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.DropDownList DropDownCode;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.Button btnstuadd;
    }
}
