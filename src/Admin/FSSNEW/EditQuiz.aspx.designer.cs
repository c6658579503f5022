namespace helloWorld.Admin.FSSNEW
{
    public partial class EditQuiz
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbl_id;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtCategory;
        protected global::System.Web.UI.WebControls.TextBox txtQtime;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
