namespace helloWorld.Admin.AssignTestMaterials
{
    public partial class testMaterialsAdd
    {
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
