namespace helloWorld.Admin
{
    public partial class StationsReport
    {
        protected global::System.Web.UI.WebControls.DropDownList DDStations;
        protected global::System.Web.UI.WebControls.SqlDataSource lvlStations;
        protected global::System.Web.UI.WebControls.Button btnok;
        protected global::System.Web.UI.WebControls.Label lvlReport;
    }
}
