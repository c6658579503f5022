namespace helloWorld.Manager
{
    public partial class viewSafetyBlt
    {
        protected global::System.Web.UI.WebControls.Label lvlsafety;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
