namespace helloWorld.Users.newQuiz
{
    public partial class another2Quiz
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1_body;
        protected global::System.Web.UI.WebControls.Label lbQuizName0;
        protected global::System.Web.UI.WebControls.Label lbParticipant0;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lbqid;
        protected global::System.Web.UI.WebControls.Label lbQuizName;
        protected global::System.Web.UI.WebControls.Label lbParticipant;
        protected global::System.Web.UI.WebControls.Label lbNum;
        protected global::System.Web.UI.WebControls.Label lbTotalQue;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lbTime;
        protected global::System.Web.UI.WebControls.Label lbtotalTime;
        protected global::System.Web.UI.WebControls.Label lbid;
        protected global::System.Web.UI.WebControls.Label lbQuestion;
        protected global::System.Web.UI.WebControls.RadioButton RbA;
        protected global::System.Web.UI.WebControls.RadioButton RbB;
        protected global::System.Web.UI.WebControls.RadioButton RbC;
        protected global::System.Web.UI.WebControls.Button btnSubAns;
        protected global::System.Web.UI.WebControls.Label lbmsg;
        protected global::System.Web.UI.WebControls.Label lbans;
        protected global::System.Web.UI.Timer Timer1;
    }
}
