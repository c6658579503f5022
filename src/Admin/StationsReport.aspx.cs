/*
 * Computes the compliance percentage for the station chosen in DDStations. report1 calls the
 * countActive and countNonCompliant stored procedures, passing the station as Location, and opens
 * and closes one connection around each call. It shows 100 minus the non-compliant share, rounded
 * to two places. btnok_Click runs it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace helloWorld.Admin
{
    public partial class StationsReport : System.Web.UI.Page
    {
        /// <summary>
        /// The counts are decimal so the division below keeps its fraction instead of truncating
        /// the way integer division would.
        /// </summary>
        private decimal count = 0;
        private decimal count2 = 0;
        private decimal total = 0;
        private decimal finaltotal = 0;
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        public void report1()
        {
            using (SqlConnection myConnection = new SqlConnection(conStr))
            {
                using (SqlCommand myCommand = new SqlCommand("countActive", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    SqlParameter[] myParams = new SqlParameter[1];
                    myParams[0] = new SqlParameter("Location", SqlDbType.VarChar, 50);
                    myParams[0].Value = DDStations.SelectedValue;
                    myCommand.Parameters.AddRange(myParams);
                    myConnection.Open();
                    // The scalar result is unboxed as int before widening to decimal, so the
                    // procedure must return an int; a null or any other type makes the cast throw.
                    count = (int)myCommand.ExecuteScalar();
                    myConnection.Close();
                }
                using (SqlCommand myCommand = new SqlCommand("countNonCompliant", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    SqlParameter[] myParams = new SqlParameter[1];
                    myParams[0] = new SqlParameter("Location", SqlDbType.VarChar, 50);
                    myParams[0].Value = DDStations.SelectedValue;
                    myCommand.Parameters.AddRange(myParams);
                    myConnection.Open();
                    count2 = (int)myCommand.ExecuteScalar();
                    myConnection.Close();
                }
                // With 40 active and 6 non-compliant, total is 6/40*100 = 15 and the label shows
                // 85 %. With 0 active, total is 0 without dividing, and the label shows 100 %.
                total = count != 0 ? ((count2 / count) * 100) : 0;
                finaltotal = 100 - total;
                // AwayFromZero rounds a midpoint such as 66.665 up to 66.67, where the default
                // to-even rounding would give 66.66.
                lvlReport.Text = Math.Round(finaltotal, 2, MidpointRounding.AwayFromZero).ToString() + " %";
            }
        }
        protected void btnok_Click(object sender, EventArgs e)
        {
            report1();
        }
    }
}
