namespace helloWorld.Admin.FSSNEW
{
    public partial class addQuizQ
    {
        protected global::System.Web.UI.WebControls.Label lbquizid;
        protected global::System.Web.UI.WebControls.TextBox txtQueName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fu_QuestionImage;
        protected global::System.Web.UI.WebControls.TextBox txtop1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtop2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtop3;
        protected global::System.Web.UI.WebControls.TextBox txtop4;
        protected global::System.Web.UI.WebControls.DropDownList DDLAns;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
