namespace helloWorld.Users
{
    public partial class takeQuiz
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label time;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton3;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton4;
        protected global::System.Web.UI.WebControls.Label lvlMsg;
        protected global::System.Web.UI.WebControls.Button back;
        protected global::System.Web.UI.WebControls.Button next;
        protected global::System.Web.UI.WebControls.Button finish;
    }
}
