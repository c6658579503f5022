namespace helloWorld.Admin.Question
{
    public partial class Question
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.DropDownList testlist;
        protected global::System.Web.UI.WebControls.TextBox testname;
        protected global::System.Web.UI.WebControls.Button ntest;
        protected global::System.Web.UI.WebControls.Label msg1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.TextBox question;
        protected global::System.Web.UI.WebControls.Label msg2;
        protected global::System.Web.UI.WebControls.TextBox opt1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.Label msg3;
        protected global::System.Web.UI.WebControls.TextBox opt2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.Label msg4;
        protected global::System.Web.UI.WebControls.TextBox opt3;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton3;
        protected global::System.Web.UI.WebControls.Label msg5;
        protected global::System.Web.UI.WebControls.TextBox opt4;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton4;
        protected global::System.Web.UI.WebControls.Label msg6;
        protected global::System.Web.UI.WebControls.Label msg7;
        protected global::System.Web.UI.WebControls.Button submit;
        protected global::System.Web.UI.WebControls.Button paperview;
    }
}
