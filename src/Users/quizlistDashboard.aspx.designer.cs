namespace helloWorld.Users
{
    public partial class quizlistDashboard
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lvlcourses;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lvlStation;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lvlName;
        protected global::System.Web.UI.WebControls.Literal ltEmbed;
        protected global::System.Web.UI.WebControls.Button ShowButton;
        protected global::System.Web.UI.WebControls.GridView grdQuizList;
    }
}
