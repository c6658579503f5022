/*
 * Builds a filtered compliance report for administrators. On the first request, Page_Load fills
 * the station, course, user and category lists from stored procedures, and the course, user and
 * category lists each gain an "All" row at index 0. When the report is run, btn_RunReport_Click
 * turns the radio buttons, date boxes and list selections into a SQL condition string. It passes
 * that string to a stored procedure and binds the returned rows to gv_Report. Paging and station
 * changes call back into the same methods, so the grid and user list are rebuilt from the database
 * rather than kept between postbacks.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;

namespace helloWorld.Admin
{
    public class CustomizeComplianceReport : System.Web.UI.Page
    {
        protected Label lbl_Error;
        protected RadioButton rb_ComplianceReport;
        protected RadioButton rb_NonComplianceReport;
        protected RadioButton rb_ExcludeInactiveUsers;
        protected RadioButton rb_IncludeInactiveUsers;
        protected TextBox dp_BeginDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_EndDate;
        protected TextBox dp_EndDate;
        protected DropDownList ddl_Station;
        protected DropDownList ddl_Users;
        protected DropDownList ddl_Course;
        protected DropDownList ddl_Category;
        protected Button btn_RunReport;
        protected GridView gv_Report;

        /// <summary>
        /// Read when the page object is created, so a missing "testConnectionString" entry makes
        /// every request for this page fail before any handler runs.
        /// </summary>
        string conStr = System.Configuration.ConfigurationManager.ConnectionStrings["testConnectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the lists are not refilled here, so the user's current selections are
            // not reset.
            if (!IsPostBack)
            {
                // Stations must load before users because LoadUserData reads
                // ddl_Station.SelectedValue; with stations already bound, that value is the first
                // station, so the first user list belongs to it.
                LoadStationData();
                LoadCourseData();
                LoadUserData();
                LoadCategoryData();
            }
        }

        /// <summary>
        /// Fills ddl_Station from SelectAllLocation, using the Location column as both text and
        /// value. Unlike the other lists it gets no "All" row, so a station is always selected and
        /// the report always filters by one location.
        /// </summary>
        private void LoadStationData()
        {
            try
            {
                using (SqlDataAdapter sda = new SqlDataAdapter("SelectAllLocation", conStr))
                {
                    sda.SelectCommand.CommandType = CommandType.StoredProcedure;

                    DataTable dt = new DataTable();
                    // Fill opens a connection from conStr, reads every row into dt and closes it
                    // again.
                    sda.Fill(dt);

                    this.ddl_Station.DataSource = dt;
                    this.ddl_Station.DataTextField = "Location";
                    this.ddl_Station.DataValueField = "Location";
                    this.ddl_Station.DataBind();
                }
            }
            catch (Exception ex)
            {
                // On failure this list stays empty and the message is shown; the other loaders
                // still run because each has its own try block.
                this.lbl_Error.Visible = true;
                this.lbl_Error.Text = ex.Message;
            }
        }

        private void LoadCourseData()
        {
            try
            {
                using (SqlDataAdapter sda = new SqlDataAdapter("SelectIdNameFromCourse", conStr))
                {
                    sda.SelectCommand.CommandType = CommandType.StoredProcedure;

                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    // The "All Courses" row is inserted at index 0 after the real rows are read,
                    // with CourseId -1. btn_RunReport_Click treats SelectedIndex 0 as "no course
                    // filter", so this row must stay first.
                    DataRow newRow = dt.NewRow();
                    newRow["CourseId"] = -1;
                    newRow["CourseName"] = "All Courses";
                    dt.Rows.InsertAt(newRow, 0);

                    ddl_Course.DataSource = dt;
                    ddl_Course.DataValueField = "CourseId";
                    ddl_Course.DataTextField = "CourseName";
                    ddl_Course.DataBind();
                }
            }
            catch (Exception ex)
            {
                this.lbl_Error.Visible = true;
                this.lbl_Error.Text = ex.Message;
            }
        }

        private void LoadCategoryData()
        {
            try
            {
                using (SqlDataAdapter sda = new SqlDataAdapter("SelectDistinctCategoryFromCourse", conStr))
                {
                    sda.SelectCommand.CommandType = CommandType.StoredProcedure;

                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    // The "All Categories" row uses the same text for value and display; only its
                    // position at index 0 keeps it from being sent as a category filter.
                    DataRow newRow = dt.NewRow();
                    newRow["Category"] = "All Categories";
                    dt.Rows.InsertAt(newRow, 0);

                    ddl_Category.DataSource = dt;
                    ddl_Category.DataTextField = "Category";
                    ddl_Category.DataValueField = "Category";
                    ddl_Category.DataBind();
                }
            }
            catch (Exception ex)
            {
                this.lbl_Error.Visible = true;
                this.lbl_Error.Text = ex.Message;
            }
        }

        private void LoadUserData()
        {
            try
            {
                using (SqlDataAdapter sda = new SqlDataAdapter("SelectIdNameFromUserWhereLocation", conStr))
                {
                    sda.SelectCommand.CommandType = CommandType.StoredProcedure;
                    sda.SelectCommand.Parameters.AddWithValue("@Location", this.ddl_Station.SelectedValue);

                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    // The "-1" / "All Users" row sits at index 0, and the report skips the user
                    // filter whenever that index is selected.
                    DataRow newRow = dt.NewRow();
                    newRow["UserName"] = "-1";
                    newRow["FullName"] = "All Users";
                    dt.Rows.InsertAt(newRow, 0);

                    ddl_Users.DataSource = dt;
                    ddl_Users.DataValueField = "UserName";
                    ddl_Users.DataTextField = "FullName";
                    ddl_Users.DataBind();
                }
            }
            catch (Exception ex)
            {
                this.lbl_Error.Visible = true;
                this.lbl_Error.Text = ex.Message;
            }
        }

        /// <summary>
        /// Compliance reports cover a date range, so the end date controls are shown again when
        /// this option is picked.
        /// </summary>
        protected void rb_ComplianceReport_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_ComplianceReport.Checked)
            {
                lbl_EndDate.Visible = true;
                dp_EndDate.Visible = true;
            }
        }

        /// <summary>
        /// Non-compliance reports use only a start date, so the end date is hidden and cleared to
        /// stop an old value staying on the page.
        /// </summary>
        protected void rb_NonComplianceReport_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_NonComplianceReport.Checked)
            {
                lbl_EndDate.Visible = false;
                dp_EndDate.Visible = false;
                dp_EndDate.Text = "";
            }
        }

        protected void btn_RunReport_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder condition = new StringBuilder("Where ");
                // Compliant rows are kept when Completed falls between the two date texts, both
                // ends included as in SQL BETWEEN. The dates go in as the raw text box strings, so
                // they must be in a form the database can convert.
                if (rb_ComplianceReport.Checked)
                {
                    condition.Append("Compliant = 'Yes' and (Completed Between '");
                    condition.Append(dp_BeginDate.Text.Replace("'", "''"));
                    condition.Append("' and '");
                    condition.Append(dp_EndDate.Text.Replace("'", "''"));
                    condition.Append("') ");
                }
                else
                {
                    // The non-compliance branch has no end date and keeps only rows completed
                    // after the start text.
                    condition.Append("Compliant = 'No' and (Completed > '");
                    condition.Append(dp_BeginDate.Text.Replace("'", "''"));
                    condition.Append("') ");
                }
                condition.Append("and Location = '");
                condition.Append(ddl_Station.SelectedValue.Replace("'", "''"));
                condition.Append("' ");

                // Index 0 is the "All" row inserted by the loaders, so the user, course and
                // category filters are added only when a real entry is selected.
                if (ddl_Users.SelectedIndex > 0)
                {
                    condition.Append("and u.UserName = '");
                    condition.Append(ddl_Users.SelectedValue.Replace("'", "''"));
                    condition.Append("' ");
                }
                if (ddl_Course.SelectedIndex > 0)
                {
                    condition.Append("and c.CourseId = '");
                    condition.Append(ddl_Course.SelectedValue.Replace("'", "''"));
                    condition.Append("' ");
                }
                if (ddl_Category.SelectedIndex > 0)
                {
                    condition.Append("and c.CourseCat = '");
                    condition.Append(ddl_Category.SelectedValue.Replace("'", "''"));
                    condition.Append("' ");
                }
                // Choosing "include inactive" adds no clause; this is always the last clause, so
                // it needs no trailing space.
                if (rb_ExcludeInactiveUsers.Checked)
                {
                    condition.Append("and u.Active = 1");
                }

                Console.WriteLine("Compliance report condition:");
                Console.WriteLine(condition);

                using (SqlDataAdapter sda = new SqlDataAdapter("SelectAllFromCourseWhereCondition", conStr))
                {
                    sda.SelectCommand.CommandType = CommandType.StoredProcedure;
                    // The whole condition travels as one parameter value. It refers to columns
                    // through the u. and c. prefixes, so it only works with a query in the
                    // procedure that defines those aliases.
                    sda.SelectCommand.Parameters.AddWithValue("@Condition", condition.ToString());

                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    // Binding replaces any earlier result; if an exception is thrown, the grid
                    // keeps its old rows and lbl_Error shows the message.
                    gv_Report.DataSource = dt;
                    gv_Report.DataBind();
                }
            }
            catch (Exception ex)
            {
                this.lbl_Error.Visible = true;
                this.lbl_Error.Text = ex.Message;
            }
        }

        /// <summary>
        /// The grid keeps no data between postbacks, so after the page index is set the report is
        /// rerun with the current filters. The null arguments are harmless because
        /// btn_RunReport_Click never reads them.
        /// </summary>
        protected void gv_Report_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            gv_Report.PageIndex = e.NewPageIndex;
            this.btn_RunReport_Click(null, null);
        }

        /// <summary>
        /// Changing station reloads the user list so that it only offers users of the new location.
        /// </summary>
        protected void ddl_Station_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadUserData();
        }
    }
}
