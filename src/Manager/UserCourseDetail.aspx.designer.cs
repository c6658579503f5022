namespace helloWorld.Manager
{
    public partial class UserCourseDetail
    {
        protected global::System.Web.UI.WebControls.Label lbl_UserName;
        protected global::System.Web.UI.WebControls.Label lbl_CourseName;
        protected global::System.Web.UI.WebControls.HiddenField hide_CourseId;
        protected global::System.Web.UI.WebControls.Label lbl_CompleteDate;
        protected global::System.Web.UI.WebControls.Label lbl_TotalPoint;
        protected global::System.Web.UI.WebControls.Label lbl_TotalQuestion;
        protected global::System.Web.UI.WebControls.Label lbl_Score;
        protected global::System.Web.UI.WebControls.DataList dl_CourseDetail;
    }
}
