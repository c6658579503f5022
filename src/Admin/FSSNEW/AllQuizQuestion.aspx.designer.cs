namespace helloWorld.Admin.FSSNEW
{
    public partial class AllQuizQuestion
    {
        protected global::System.Web.UI.WebControls.Button btn_AddQuestion;
        protected global::System.Web.UI.WebControls.Label lbqid;
        protected global::System.Web.UI.WebControls.Label lbQuizName;
        protected global::System.Web.UI.WebControls.Label lbCategory;
        protected global::System.Web.UI.WebControls.Label lbTotalQue;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
