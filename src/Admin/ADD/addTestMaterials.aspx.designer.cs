namespace helloWorld.Admin.ADD
{
    public partial class addTestMaterials
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownCourseID;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Literal ltEmbed;
    }
}
