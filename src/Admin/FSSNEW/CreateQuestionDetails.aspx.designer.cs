namespace helloWorld.Admin.FSSNEW
{
    public partial class CreateQuestionDetails
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.TextBox txtQtime;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
