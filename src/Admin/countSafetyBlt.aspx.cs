/*
 * Works out a percentage for the chosen station: the safetybltcount result for the selected
 * bulletin, divided by the countActive result for that station. report runs both procedures on one
 * connection and divides the counts as decimals. It writes the rounded figure to lvlReport and
 * uses the same text as the width of pnl_ProgressBar. The count fields hold values for one request
 * only.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace helloWorld.Admin
{
    public class countSafetyBlt : System.Web.UI.Page
    {
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        /// <summary>
        /// Held as decimals so the division in report keeps its fraction; with ints, 3 / 8 would
        /// give 0.
        /// </summary>
        private decimal count;
        private decimal count2;
        private decimal total;
        private decimal finaltotal;

        protected Panel pnl_Main;
        protected Panel pnl_ProgressBar;
        protected Label lvlReport;
        protected DropDownList DropDownList1;
        protected SqlDataSource SqlDataSource1;
        protected DropDownList DropDownList2;
        protected SqlDataSource SqlDataSource2;
        protected Button Button10;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button10_Click(object sender, EventArgs e)
        {
            //handle action: method: manager safety-bulletin complaince
            report();
        }

        public void report()
        {
            using (SqlConnection con = new SqlConnection(this.conStr))
            {
                using (SqlCommand cmd = new SqlCommand("countActive", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlParameter[] parms = new SqlParameter[]
                    {
                        new SqlParameter("Location", SqlDbType.VarChar, 50) { Value = DropDownList1.SelectedValue },
                    };
                    cmd.Parameters.AddRange(parms);
                    con.Open();
                    // ExecuteScalar returns the first column of the first row, and the cast throws
                    // if that is not an int, including when no row comes back.
                    count = (int)cmd.ExecuteScalar();
                    con.Close();
                }

                // The same connection is reused; it was closed after the first command, so it is
                // opened again here.
                using (SqlCommand cmd1 = new SqlCommand("safetybltcount", con))
                {
                    cmd1.CommandType = CommandType.StoredProcedure;
                    SqlParameter[] parms2 = new SqlParameter[]
                    {
                        new SqlParameter("SafetyBlt", SqlDbType.VarChar, 50) { Value = DropDownList2.SelectedValue },
                        new SqlParameter("station", SqlDbType.VarChar, 50) { Value = DropDownList1.SelectedValue },
                    };
                    cmd1.Parameters.AddRange(parms2);
                    con.Open();
                    count2 = (int)cmd1.ExecuteScalar();
                    con.Close();
                }

                // Zero active staff gives 0 instead of a division error. Otherwise, with count2 at
                // 3 and count at 8: 3 / 8 = 0.375, and times 100 gives 37.5.
                total = count == 0 ? 0 : count2 / count * 100;

                finaltotal = 100 - total;

                this.pnl_Main.Visible = true;
                // Rounded to two places with halves going away from zero, so 1 of 3 shows 33.33
                // and 0.125 would become 0.13.
                this.lvlReport.Text = Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString();

                // The bar width reuses the label text, for example "37.5%", so the label and the
                // bar always agree.
                pnl_ProgressBar.Style.Add("width", lvlReport.Text + "%");
                
            }

        }

    }

}
