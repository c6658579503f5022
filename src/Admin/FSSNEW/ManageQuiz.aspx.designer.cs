namespace helloWorld.Admin.FSSNEW
{
    public partial class ManageQuiz
    {
        protected global::System.Web.UI.WebControls.Label lbtotalRow;
        protected global::System.Web.UI.WebControls.GridView manage_airports;
    }
}
