namespace helloWorld.Admin.Question
{
    public partial class finalQuiz
    {
        protected global::System.Web.UI.WebControls.Button Button10;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::System.Web.UI.WebControls.DropDownList UserDropdownList;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownCourseType;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListCourseName;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListCourseId;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource6;
        protected global::System.Web.UI.WebControls.TextBox txtscore;
        protected global::System.Web.UI.WebControls.Button btnadd;
        protected global::System.Web.UI.WebControls.Label lblsucc;
        protected global::System.Web.UI.WebControls.TextBox txtcompliant;
    }
}
