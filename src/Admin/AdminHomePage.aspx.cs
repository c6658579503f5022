/*
 * Shows an admin compliance percentage on first load, and the same figure for the station chosen
 * in the drop-down when the button is clicked. Both methods run two stored procedures over one
 * connection and store an active count and a non-compliant count in shared fields. They then show
 * 100 minus the non-compliant share, rounded to two decimals, as a percent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public partial class AdminHomePage : System.Web.UI.Page
    {
        string conStr = ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks, such as the station button, skip the overall report.
            if (!IsPostBack)
            {
                report();
            }
        }

        /// <summary>
        /// These are decimal fields, so count2 / count divides as decimal. Both report and report1
        /// use them, and each page instance gets fresh values.
        /// </summary>
        decimal count, count2, total, finaltotal;

        public void report()
        {
            using (SqlConnection cons = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand("AdminCountActive", cons))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cons.Open();
                    count = (int)cmd.ExecuteScalar();
                    // The connection is closed after each scalar so the next command can open it
                    // again, because opening an already open connection throws.
                    cons.Close();


                }

                using (SqlCommand command = new SqlCommand("AdminCountNonCompliant", cons))
                {
                    command.CommandType = CommandType.StoredProcedure;

                    cons.Open();
                    count2 = (int)command.ExecuteScalar();
                    cons.Close();
                }
               
                {
                    // A zero active count skips the division and leaves total at 0, so the label
                    // shows 100 %.
                    if (count != 0)
                    {
                        // Example: count 3 and count2 1 give 1/3*100 = 33.333…, so finaltotal is
                        // 66.666… and the label shows 66.67 %.
                        total = ((count2 / count) * 100);
                    }
                    else
                    {
                        total = 0;
                    }
                    finaltotal = 100 - total;
                    Overall.Text = Math.Round(finaltotal, 2, MidpointRounding.AwayFromZero).ToString() + " %";
                }
            }
        }
        public void report1()
        {
            using (SqlConnection cons = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand("countActive", cons))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Location is the selected station value, sent as VarChar(50) to both
                    // procedures.
                    SqlParameter[] param = new SqlParameter[]
                    {
                        new SqlParameter("Location", SqlDbType.VarChar, 50){ Value = DDStations.SelectedValue}
                    };
                    cmd.Parameters.AddRange(param);
                    cons.Open();
                    count = (int)cmd.ExecuteScalar();
                    cons.Close();
                }

                using (SqlCommand command = new SqlCommand("countNonCompliant", cons))
                {
                    command.CommandType = CommandType.StoredProcedure;

                    SqlParameter[] para = new SqlParameter[]
                    {
                        new SqlParameter("Location",SqlDbType.VarChar,50){Value = DDStations.SelectedValue}
                    };
                    command.Parameters.AddRange(para);
                    cons.Open();
                    count2 = (int)command.ExecuteScalar();
                    cons.Close();
                }

                if (count != 0)
                {
                    total = ((count2 / count) * 100);
                }
                else
                {
                    total = 0;
                }
                finaltotal = 100 - total;
                lvlReport.Text = Math.Round(finaltotal, 2, MidpointRounding.AwayFromZero).ToString() + " %";
            }
        }

        protected void btnok_Click(object sender, EventArgs e)
        {
            report1();
        }
    }
}
