namespace helloWorld.Users
{
    public partial class ShowCoursePdf
    {
        protected global::System.Web.UI.WebControls.HiddenField hide_CourseId;
        protected global::System.Web.UI.WebControls.Button ShowButton;
    }
}
