/*
 * Manager dashboard that, once a user1 session entry is present, asks two stored procedures for
 * counts at the session's Location. It shows 100 minus the non-compliant share of the active count
 * as a rounded percentage in lvlReport. Page_Load runs the login check and then report on every
 * request, postbacks included.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace helloWorld.Manager
{
    public class Default : System.Web.UI.Page
    {
        private string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;
        /// <summary>
        /// These hold the two procedure results and the derived percentages between the steps of
        /// report. They start at zero on every request because the page object is rebuilt each
        /// time.
        /// </summary>
        private decimal count;
        private decimal count2;
        private decimal total;
        private decimal finaltotal;
        protected Label lvlReport;
        protected GridView GridView1;
        protected SqlDataSource SqlDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["user1"] == null)
            {
                Response.Redirect("~/Managers_login.aspx");
                return;
            }
            report();
        }

        protected void btnupdate_Click(object sender, EventArgs e)
        {
        }

        protected void btnchange_Click(object sender, EventArgs e)
        {
        }

        public void kera()
        {
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void report()
        {
            using (SqlConnection sqlCon = new SqlConnection(conStr))
            {
                // The one connection is opened and closed around each command, because an already
                // open SqlConnection cannot be opened again for the second command.
                using (SqlCommand cmd = new SqlCommand("countActive", sqlCon))
                {
        	       cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("Location", SqlDbType.VarChar, 50) { Value = Session["Location"].ToString() }
                    });
                    sqlCon.Open();
                    // The cast unboxes the scalar, so countActive must return an int; a NULL or
                    // any other type throws here, and the same holds for countNonCompliant below.
                    count = (int)cmd.ExecuteScalar();
                    sqlCon.Close();
                }

                using (SqlCommand cmd2 = new SqlCommand("countNonCompliant", sqlCon))
                {
        	       cmd2.CommandType = CommandType.StoredProcedure;
                    cmd2.Parameters.AddRange(new SqlParameter[]
                    {
                        new SqlParameter("Location", SqlDbType.VarChar, 50) { Value = Session["Location"].ToString() }
                    });
                    sqlCon.Open();
                    count2 = (int)cmd2.ExecuteScalar();
                    sqlCon.Close();
                }

                // Decimal division keeps the fraction. For example, count 3 and count2 1 give
                // total 33.33…, finaltotal 66.66… and the label "66.67 %". With no active entries
                // total is 0 and the label reads "100 %". AwayFromZero only matters at exact
                // midpoints, so 12.345 becomes 12.35.
                if (count != 0)
                {
                    total = count2 / count * 100;
                }
                else
                {
                    total = 0;
                }
                finaltotal = 100 - total;
                lvlReport.Text = Math.Round(finaltotal, 2, MidpointRounding.AwayFromZero).ToString() + " %";
            }
        }
    }
}
