namespace helloWorld.Admin.FSSNEW
{
    public partial class EditQuestion
    {
        protected global::System.Web.UI.WebControls.Label lbqid;
        protected global::System.Web.UI.WebControls.Label lbQuizName;
        protected global::System.Web.UI.WebControls.Label lbCategory;
        protected global::System.Web.UI.WebControls.HiddenField hide_QuestionId;
        protected global::System.Web.UI.WebControls.TextBox txtQueName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fu_QuestionImage;
        protected global::System.Web.UI.WebControls.TextBox txtop1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox txtop2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox txtop3;
        protected global::System.Web.UI.WebControls.TextBox txtop4;
        protected global::System.Web.UI.WebControls.DropDownList DDLAns;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected global::System.Web.UI.HtmlControls.HtmlImage img_category;
        protected global::System.Web.UI.WebControls.HiddenField hide_imgpath;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
