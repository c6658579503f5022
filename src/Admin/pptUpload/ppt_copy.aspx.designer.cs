namespace helloWorld.Admin.pptUpload
{
    public partial class ppt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button10;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button Button8;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
