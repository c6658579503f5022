/*
 * These tests drive the admin pages of an ASP.NET Web Forms site through a Browser client and
 * check what the pages render. Form values are posted under the controls' server names. Results
 * are read back by parsing grid tables out of the returned HTML. Each test signs in as admin and
 * builds its own data: a station, courses or quizzes, and employees named by Site.Unique. It
 * assigns courses through the same two pages the admin uses. It then checks compliance figures,
 * record grids, reports, resets and menu links, sometimes after an employee signs in and passes a
 * quiz. The helpers below share one shape: load a page with Get, then Post fields with either a
 * postback target or a button.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Form = System.Collections.Generic.Dictionary<string, string>;

namespace Tests
{
    // Admin compliance, course assignment, records, reports, resets and menus.
    public class AdminReportTests
    {
        /// <summary>
        /// This is the server-side naming prefix that Web Forms gives controls inside
        /// ContentPlaceHolder1. Every form key, button and postback target is built as C + control
        /// ID.
        /// </summary>
        const string C = "ctl00$ContentPlaceHolder1$";

        // An employee with a chosen user name (RegisterUser assigns no course); returns user name and last name.
        static async Task<(string user, string last)> AddUser(Browser admin, string station)
        {
            // The last name comes from Site.Unique, so A10's search by last name expects exactly
            // one matching row.
            string user = Site.Unique("u"), last = Site.Unique("Last");
            await admin.Get("/Admin/RegisterUser.aspx");
            await admin.Post(new Form
            {
                [C + "txtFname"] = "Eve", [C + "txtLname"] = last, [C + "txtEmployeeId"] = "5",
                [C + "drpLocation"] = station, [C + "txtUserName"] = user, [C + "txtPassword"] = "pw", [C + "txtCpassword"] = "pw",
            }, C + "btnstuadd");
            Assert.Contains("Employee registered.", admin.Html);
            return (user, last);
        }

        // Assigns a course on AssignCourse, or on Question/finalQuiz when a category is given.
        static async Task Assign(Browser admin, string station, string user, string course, string score, string category = null)
        {
            // Both pages use the same control IDs: DropDownList1, DropDownListCourseName, btnadd
            // and txtscore. The order is fixed. The station is picked first, then the category on
            // finalQuiz, then the user and course are posted together, then the score is posted
            // with btnadd.
            await admin.Get(category == null ? "/Admin/AssignCourse.aspx" : "/Admin/Question/finalQuiz.aspx");
            await Pick(admin, "DropDownList1", station);
            if (category != null)
                await Pick(admin, "DropDownCourseType", category);
            // Naming the course list as the postback target makes the page handle this post as
            // that list's change. The user choice is sent in the same post.
            await admin.Post(new Form { [C + "UserDropdownList"] = user, [C + "DropDownListCourseName"] = course }, target: C + "DropDownListCourseName");
            await Press(admin, "btnadd", "txtscore", score);
            Assert.Contains("Course assigned.", admin.Html);
        }

        // The data rows of a grid: each row's markup and its cells' text.
        static List<(string html, string[] cells)> Rows(Browser b, string grid)
        {
            // The grid is found by its rendered client ID, ctl00_ContentPlaceHolder1_ plus the
            // grid ID. The lazy match stops at the first closing table tag.
            var table = Regex.Match(b.Html, "<table[^>]*id=\"ctl00_ContentPlaceHolder1_" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
            // Only bare <tr> rows that contain a <td> are kept, so a header row of <th> cells is
            // dropped. Each cell has its inner tags removed, HTML entities decoded and whitespace
            // trimmed, which leaves a link's text as the cell value.
            return Regex.Matches(table, "<tr>(.*?)</tr>", RegexOptions.Singleline).Select(r => r.Groups[1].Value).Where(r => r.Contains("<td"))
                .Select(r => (r, Regex.Matches(r, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray())).ToList();
        }

        // Chooses a value in a drop-down list that posts back.
        static Task Pick(Browser b, string field, string value) => b.Post(new Form { [C + field] = value }, target: C + field);

        // Types a value into a field and presses a button.
        static Task Press(Browser b, string button, string field, string value) => b.Post(new Form { [C + field] = value }, C + button);

        /// <summary>
        /// The date is today shifted by the given number of days and formatted MM/dd/yyyy with the
        /// invariant culture. Day(1) is tomorrow and Day(-1) is yesterday, which is how the report
        /// tests bracket or exclude today.
        /// </summary>
        static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

        /// <summary>
        /// Only the text before the first space is parsed, so a label reading "50 %" gives 50m.
        /// Text without a leading number makes decimal.Parse throw.
        /// </summary>
        static decimal Percent(string text) => decimal.Parse(text.Split(' ')[0], CultureInfo.InvariantCulture);

        /// <summary>
        /// This works on both StationsReport and AdminHomePage, since both pages have DDStations,
        /// btnok and the lvlReport label.
        /// </summary>
        static async Task<decimal> StationPercent(Browser admin, string page, string station)
        {
            await admin.Get(page);
            await Press(admin, "btnok", "DDStations", station);
            return Percent(admin.Text("ctl00_ContentPlaceHolder1_lvlReport"));
        }

        [Fact]
        public async Task A2_StationAndOverallCompliance_ChangeWhenAnEmployeeBecomesCompliant()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            // AddQuiz returns the course name and an id. The id is later passed to Site.TakeQuiz.
            var (course, id) = await Site.AddQuiz(admin, "Safety", 1);
            var (user, _) = await AddUser(admin, station);
            // This second employee is given no course.
            await AddUser(admin, station);
            await Assign(admin, station, user, course, "0");

            // The assigned employee sits at score 0 and the other has no course, and the station
            // reads 50. After the quiz is passed it reads 100, so here one employee of two counts
            // as compliant.
            Assert.Equal(50m, await StationPercent(admin, "/Admin/StationsReport.aspx", station));
            Assert.Equal(50m, await StationPercent(admin, "/Admin/AdminHomePage.aspx", station));
            var overall = admin.Text("ctl00_ContentPlaceHolder1_Overall");
            Assert.InRange(Percent(overall), 0, 100);

            // The employee signs in and takes the quiz. A 100% score makes the assigned course
            // compliant.
            Assert.Equal("Your score: 100%", await Site.TakeQuiz(await Site.SignIn("/Default.aspx", user, "pw"), id));
            Assert.Equal(100m, await StationPercent(admin, "/Admin/StationsReport.aspx", station));
            Assert.Equal(100m, await StationPercent(admin, "/Admin/AdminHomePage.aspx", station));
            // other tests add employees meanwhile: the overall figure is only seen to move
            Assert.NotEqual(overall, admin.Text("ctl00_ContentPlaceHolder1_Overall"));
            // a station with no employee yet
            Assert.Equal(100m, await StationPercent(admin, "/Admin/StationsReport.aspx", await Site.AddStation(admin)));
        }

        [Fact]
        public async Task A6_A7_AssignOnBothPages_RecordsListThem_TrashRemovesOne()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            string cat1 = Site.Unique("Cat"), cat2 = Site.Unique("Cat");
            string course1 = await Site.AddCourse(admin, cat1), course2 = await Site.AddCourse(admin, cat2);
            var (user, _) = await AddUser(admin, station);
            // The first course is assigned on AssignCourse and the second on finalQuiz with its
            // category, so both assignment paths are exercised.
            await Assign(admin, station, user, course1, "70");
            await Assign(admin, station, user, course2, "80", cat2);
            // a score left empty is stopped in the browser by the page's validator
            Assert.Contains("controltovalidate = \"ctl00_ContentPlaceHolder1_txtscore\"", admin.Html);

            await admin.Get("/Admin/EmployeeQuizRecords.aspx");
            await Pick(admin, "DDLocation", station);
            await Pick(admin, "DDEmployee", user);
            var rows = Rows(admin, "GridView1");
            // Cells 2 to 5 hold course, category, compliance and score. Rows are sorted with
            // course1 first, so the check does not rely on the grid's own order.
            Assert.Equal(new[] { (course1, cat1, "No", "70"), (course2, cat2, "No", "80") },
                rows.Select(r => (r.cells[2], r.cells[3], r.cells[4], r.cells[5])).OrderBy(r => r.Item1 == course1 ? 0 : 1));

            // The delete control is an image button whose name ends in "trash". Posting name.x and
            // name.y is how HTML submits a click on an image input.
            var trash = Regex.Match(rows.Single(r => r.cells[2] == course1).html, "name=\"([^\"]*trash)\"").Groups[1].Value;
            await admin.Post(new Form { [trash + ".x"] = "5", [trash + ".y"] = "5" });
            Assert.Equal(new[] { course2 }, Rows(admin, "GridView1").Select(r => r.cells[2]));
        }

        [Fact]
        public async Task A8_ComplianceReports_FilterAndPage()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            string cat1 = Site.Unique("Cat"), cat2 = Site.Unique("Cat");
            var (course1, id1) = await Site.AddQuiz(admin, cat1, 1);
            var course2 = await Site.AddCourse(admin, cat2);
            var users = new List<string>();
            // Three employees, each with two courses, give six assignments. All six are
            // non-compliant at scores 10 and 20.
            for (int i = 0; i < 3; i++)
            {
                var (user, _) = await AddUser(admin, station);
                users.Add(user);
                await Assign(admin, station, user, course1, "10");
                await Assign(admin, station, user, course2, "20");
            }

            var empty = await Site.AddStation(admin);
            await admin.Get("/Admin/CustomizeComplianceReport.aspx");
            // A station with no employees must not show the error label. Its user list must hold
            // only "All Users".
            await Pick(admin, "ddl_Station", empty);
            Assert.DoesNotContain("lbl_Error", admin.Html);
            Assert.Equal(new[] { "All Users" }, admin.Options(C + "ddl_Users").Select(o => o.text));
            await Pick(admin, "ddl_Station", station);
            await admin.Post(new Form { [C + "Report"] = "rb_NonComplianceReport" }, target: C + "rb_NonComplianceReport");
            // The form holds the date range that every Run call posts. Later steps change it to
            // move the range.
            var form = new Form { [C + "dp_BeginDate"] = Day(-1) };
            async Task<List<string[]>> Run(string field = null, string value = null)
            {
                // A copy of form is taken on each call. "-1" and "All Categories" are posted as
                // the no-filter choices, and an optional single field overrides one of them.
                var values = new Form(form) { [C + "ddl_Users"] = "-1", [C + "ddl_Course"] = "-1", [C + "ddl_Category"] = "All Categories" };
                if (field != null) values[C + field] = value;
                await admin.Post(values, C + "btn_RunReport");
                // Rows with more than three cells are kept, which leaves out a pager row.
                return Rows(admin, "gv_Report").Select(r => r.cells).Where(c => c.Length > 3).ToList();
            }
            var page1 = await Run();
            // Six matching rows show as five on the first page and one after the Page$2 postback,
            // so the grid pages by five.
            Assert.Equal(5, page1.Count);
            Assert.All(page1, r => Assert.Equal(station, r[3]));
            await admin.Post(target: C + "gv_Report", argument: "Page$2");
            Assert.Single(Rows(admin, "gv_Report").Where(r => r.cells.Length > 3));

            Assert.Equal(new[] { users[1], users[1] }, (await Run("ddl_Users", users[1])).Select(r => r[0]));
            // The course filter posts option values, so course2's value is looked up by its text.
            var courseId = admin.Options(C + "ddl_Course").Single(o => o.text == course2).value;
            Assert.Equal(3, (await Run("ddl_Course", courseId)).Count(r => r[5] == course2));
            Assert.Equal(3, (await Run("ddl_Category", cat1)).Count(r => r[6] == cat1));
            // A begin date of tomorrow excludes all of today's assignments, so the grid is empty
            // and the page shows its no-records message.
            form[C + "dp_BeginDate"] = Day(1);
            Assert.Empty(await Run());
            Assert.Contains("No records match.", admin.Html);

            // the smaller report: station, compliance, then one user
            await admin.Get("/Admin/complianceReport.aspx");
            await admin.Post(new Form { [C + "DropDownList1"] = "No", [C + "DDStations"] = station }, target: C + "DDStations");
            // Six rows means the three employees times two non-compliant courses.
            Assert.Equal(6, Rows(admin, "GridView1").Count);
            await Pick(admin, "DDUsers", users[2]);
            Assert.Equal(new[] { users[2], users[2] }, Rows(admin, "GridView1").Select(r => r.cells[0]));

            // one employee passes course1: the compliance report lists that row for a range holding today, none for an old range
            Assert.Equal("Your score: 100%", await Site.TakeQuiz(await Site.SignIn("/Default.aspx", users[0], "pw"), id1));
            await admin.Get("/Admin/CustomizeComplianceReport.aspx");
            await Pick(admin, "ddl_Station", station);
            // The page was reloaded, so no report choice is posted again. The range from 2000 to
            // tomorrow returns only users[0]'s passed course1 row, with Yes and 100 in cells 7 and
            // 8.
            form[C + "dp_BeginDate"] = "01/01/2000";
            form[C + "dp_EndDate"] = Day(1);
            Assert.Equal(new[] { (users[0], course1, "Yes", "100") }, (await Run()).Select(r => (r[0], r[5], r[7], r[8])));
            // An end date in 2001 falls before today's pass, so nothing is returned.
            form[C + "dp_EndDate"] = "01/01/2001";
            Assert.Empty(await Run());
        }

        [Fact]
        public async Task A9_NonCompliantEmployeesOfAStation()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var course = await Site.AddCourse(admin, "Safety");
            var (late, _) = await AddUser(admin, station);
            await AddUser(admin, station);
            // Only late has a course, at score 0. The other employee has none, and the page lists
            // only late.
            await Assign(admin, station, late, course, "0");

            await admin.Get("/Admin/NonCompliantEmp.aspx");
            await Pick(admin, "locationDrp", station);
            Assert.Equal(new[] { late }, Rows(admin, "GridView1").Select(r => r.cells[0]));
        }

        [Fact]
        public async Task A10_UserSearch_AndEmployeeSignIns()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var (user, last) = await AddUser(admin, station);
            await AddUser(admin, station);

            await admin.Get("/Admin/UserList.aspx");
            // A search by the unique last name finds one user. A search by station finds both
            // employees created here. A search for an unused name shows the not-found message.
            await Press(admin, "btnadd", "txtSearch", last);
            Assert.Equal(new[] { user }, Rows(admin, "GridView1").Select(r => r.cells[0]));
            await Press(admin, "btnadd", "txtSearch", station);
            Assert.Equal(2, Rows(admin, "GridView1").Count);
            await Press(admin, "btnadd", "txtSearch", Site.Unique("none"));
            Assert.Contains("No user found.", admin.Html);

            // Two sign-ins as the employee should yield two login rows, with the user name in cell
            // 1.
            await Site.SignIn("/Default.aspx", user, "pw");
            await Site.SignIn("/Default.aspx", user, "pw");
            await admin.Get("/Admin/EmployeeLoginReport.aspx");
            await Press(admin, "btnadd", "txtSearch", user);
            Assert.Equal(new[] { user, user }, Rows(admin, "GridView1").Select(r => r.cells[1]));
        }

        [Fact]
        public async Task A11_ResetAnEmployeesCourse_ScoreZeroNotCompliantResultsDeleted()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            // The prefix puts an apostrophe and an ampersand into the course name. The name must
            // then match unchanged in the grids that follow.
            var (course, id) = await Site.AddQuiz(admin, "Safety", 1, prefix: "Driver's Safety & Co ");
            await Site.AddBankQuestions(admin, course, 1);
            var (user, last) = await AddUser(admin, station);
            await Assign(admin, station, user, course, "0");
            // the employee takes the older test of that name (a new_results row), then passes the quiz
            var employee = await Site.SignIn("/Default.aspx", user, "pw");
            // The bank test comes from the questions added just above it. The quiz pass that
            // follows is what the reset has to undo.
            await Site.TakeBankTest(employee, course);
            Assert.Equal("Your score: 100%", await Site.TakeQuiz(employee, id));
            await admin.Get("/Admin/Question/report.aspx");
            Assert.Contains("<td>" + user + "</td>", admin.Html);

            await admin.Get("/Admin/ResetCourseA.aspx");
            await Press(admin, "btnSearch", "txtSearch", Site.Unique("none"));
            Assert.Contains("No Records Found", admin.Html);
            await Press(admin, "btnSearch", "txtSearch", last);
            // The search by last name yields a single row. Cells 2, 6, 8 and 9 hold user, course,
            // compliance and score.
            var row = Rows(admin, "grdQuizList").Single();
            Assert.Equal((user, course, "Yes", "100"), (row.cells[2], row.cells[6], row.cells[8], row.cells[9]));

            // LinkTarget gives the postback target of the Reset link. Afterwards the row shows
            // score 0 and No, and the employee no longer appears on Question/report.
            await admin.Post(target: admin.LinkTarget("Reset"));
            row = Rows(admin, "grdQuizList").Single();
            Assert.Equal((course, "No", "0"), (row.cells[6], row.cells[8], row.cells[9]));
            await admin.Get("/Admin/Question/report.aspx");
            Assert.DoesNotContain("<td>" + user + "</td>", admin.Html);
        }

        [Fact]
        public async Task A20_MenusAndListsOpen()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var course = await Site.AddCourse(admin, "Safety");
            var (user, _) = await AddUser(admin, station);
            await Assign(admin, station, user, course, "55");

            await admin.Get("/Admin/Display/userQuizResult.aspx");
            // Score 55 must appear on the result list next to the user and course.
            Assert.Contains(Rows(admin, "GridView1"), r => r.cells[0] == user && r.cells[4] == course && r.cells[6] == "55");

            var bulletin = Site.Unique("b") + ".pdf";
            await admin.Get("/Admin/ADD/addSafteyBlt.aspx");
            // A four-byte file is posted under a .pdf name through FileUpload1, with btnUpload as
            // the pressed button.
            await admin.Post(button: C + "btnUpload", files: new Dictionary<string, (string, byte[])> { [C + "FileUpload1"] = (bulletin, new byte[] { 37, 80, 68, 70 }) });
            await admin.Get("/Admin/ADD/allList.aspx");
            Assert.Contains(Rows(admin, "GridView1"), r => r.cells[0] == "Safety bulletin" && r.cells[2] == bulletin);

            // Each hub page is paired with the number of links it must offer.
            foreach (var (hub, count) in new[] { ("addPart.aspx", 11), ("AssignTestMaterials/TestMaterialsAdd.aspx", 3), ("Register/addRegister.aspx", 4),
                ("View/addView.aspx", 12), ("upload/addUpload.aspx", 4) })
            {
                await admin.Get("/Admin/" + hub);
                var page = admin.Url;
                // Targets are taken either from onclick handlers (location.href followed by the
                // HTML-encoded quote &#39;) or from list item links.
                var targets = Regex.Matches(admin.Html, "(?:location\\.href=&#39;|<li><a href=\")([^&\"]*)").Select(m => m.Groups[1].Value).ToList();
                Assert.Equal(count, targets.Count);
                foreach (var target in targets)
                {
                    // Each target is resolved against the hub's own URL, since targets can be
                    // relative. The landing URL must end with the target's file name and the page
                    // must carry __VIEWSTATE.
                    await admin.Get(new Uri(page, target).AbsolutePath);
                    Assert.EndsWith(target.Split('/').Last(), admin.Url.AbsolutePath);
                    Assert.Contains("__VIEWSTATE", admin.Html);
                }
            }
        }
    }
}
