/*
 * Exercises the manager pages for one station: compliance figures, dashboards, active lists, the
 * user-to-course drill-down, course assignment, resets and the profile e-mail. Station creates two
 * stations and a manager for the first, so each test can add employees to both and check that the
 * manager sees only the first. RowLink and RowOf scrape grid rows out of the returned HTML for
 * postback targets and cell text. CoursesOf reads a user's course summary page. Each post is made
 * from the page the previous request returned, so the order of calls within a test matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class ManagerTests
    {
        /// <summary>
        /// Prefix of posted control names in the content placeholder. The ids read with Text use
        /// the same path with underscores.
        /// </summary>
        const string Content = "ctl00$ContentPlaceHolder1$";

        // A station with a manager signed in, and another station: (admin, manager, station, other station).
        static async Task<(Browser admin, Browser manager, string station, string other)> Station()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var other = await Site.AddStation(admin);
            // The manager belongs to the first station only, so employees added to other show what
            // the manager's pages must leave out.
            var (user, password) = await Site.AddManager(admin, station);
            // Managers sign in through Managers_login.aspx, not the employee login that
            // Site.SignIn gets elsewhere.
            return (admin, await Site.SignIn("/Managers_login.aspx", user, password), station, other);
        }

        // The postback (target, argument) of the link with the given text in the grid row that holds rowText.
        static (string target, string argument) RowLink(Browser b, string rowText, string linkText)
        {
            // Only bare <tr> tags are matched, and First throws when no such row holds rowText.
            var row = Regex.Matches(b.Html, "<tr>.*?</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(rowText)).Value;
            // The link text must follow the anchor's closing > directly and end at <, so a longer
            // link text does not match. Both groups stop at the first &, where the encoded &#39;
            // quote closes them.
            var m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + linkText + "<");
            // A link that is not found yields empty target and argument instead of an error.
            return (m.Groups[1].Value, m.Groups[2].Value);
        }

        // The cells of the grid row that holds text, as "|a|b|c|" (raw: the row's markup).
        static string RowOf(Browser b, string text, bool raw = false)
        {
            var row = Regex.Matches(b.Html, "<tr>.*?</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(text)).Value;
            // Each cell's inner markup has its tags stripped, so a link cell reads as its text,
            // for example cells Yes and 100 give |Yes|100|. Entities stay as written, so an empty
            // cell reads &nbsp;.
            return raw ? row : "|" + string.Concat(Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
                .Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]*>", "") + "|"));
        }

        static async Task<string> CoursesOf(Browser manager, string user)
        {
            // The whole page markup is returned so callers can look for course names anywhere in
            // it.
            await manager.Get("/Manager/UserCourseSummary.aspx?uname=" + user);
            return manager.Html;
        }

        [Fact]
        public async Task M2_StationCompliance_CountsOnlyTheStationsEmployees()
        {
            var (admin, manager, station, other) = await Station();
            await Site.AddCourse(admin, "Safety");
            await Site.AddEmployee(admin, station);   // every course assigned: not compliant
            await Site.AddEmployee(admin, other);
            await admin.Get("/Admin/RegisterUser.aspx"); // no course: compliant
            // The form is posted in one request with a unique user name and fixed names, employee
            // id and password pair.
            await admin.Post(new Dictionary<string, string>
            {
                [Content + "txtFname"] = "Dee", [Content + "txtLname"] = "Done", [Content + "txtEmployeeId"] = "5",
                [Content + "drpLocation"] = station, [Content + "txtUserName"] = Site.Unique("done"),
                [Content + "txtPassword"] = "pw", [Content + "txtCpassword"] = "pw",
            }, Content + "btnstuadd");

            await manager.Get("/Manager/Default.aspx");
            // Only this station's two employees count, one with every course and one with none, so
            // one of two is compliant: 50.0 %.
            Assert.Equal("50.0 %", manager.Text("ctl00_ContentPlaceHolder1_lvlReport"));
            await Site.AddEmployee(admin, station);
            await manager.Get("/Manager/Default.aspx");
            // A third employee with the course assigned leaves one of three compliant, shown as
            // 33.33 %. The whole-number case above is expected with one decimal.
            Assert.Equal("33.33 %", manager.Text("ctl00_ContentPlaceHolder1_lvlReport"));
        }

        // The employee opens the bulletin on Users/ViewSafetyBlt, presses "I read" and signs.
        static async Task SignBulletin(string user, string password, string bulletin)
        {
            var employee = await Site.SignIn("/Default.aspx", user, password);
            await employee.Get("/Users/ViewSafetyBlt.aspx");
            // The row is taken raw so the view button's full name can be read from its markup and
            // posted as the pressed button.
            await employee.Post(button: Regex.Match(RowOf(employee, bulletin, raw: true), "name=\"([^\"]*btnView)\"").Groups[1].Value);
            await employee.Post(button: Content + "iRead");
            // The signature includes the user name, so the manager's records row for this employee
            // can be found by it.
            await employee.Post(new Dictionary<string, string> { [Content + "safetyName"] = "Signed " + user }, Content + "Button10");
        }

        [Fact]
        public async Task M3_Dashboards_AndBulletinSignOffs_ShowOnlyTheStation()
        {
            var (admin, manager, station, other) = await Station();
            var (mine, password) = await Site.AddEmployee(admin, station);
            var (theirs, theirPassword) = await Site.AddEmployee(admin, other);
            // Each of the three dashboards must list the station's employee and leave out the one
            // at the other station.
            foreach (var page in new[] { "ManDash", "kear", "ManagerDash" })
            {
                await manager.Get("/Manager/" + page + ".aspx");
                Assert.Contains(mine, manager.Html);
                Assert.DoesNotContain(theirs, manager.Html);
            }

            var bulletin = Site.Unique("Bulletin") + ".pdf";
            await admin.Get("/Admin/ADD/addSafteyBlt.aspx");
            // The file is just a header line followed by the name, and this test only needs the
            // bulletin name to be listed.
            await admin.Post(button: Content + "btnUpload", files: new Dictionary<string, (string, byte[])> { [Content + "FileUpload1"] = (bulletin, System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 " + bulletin)) });
            await SignBulletin(mine, password, bulletin);
            // Both employees sign, so the sign-off list must filter by station and not merely by
            // who signed.
            await SignBulletin(theirs, theirPassword, bulletin);

            await manager.Get("/Manager/ManDash.aspx");
            // Button20 brings up the sign-off view, whose label must name the manager's station.
            await manager.Post(button: Content + "Button20");
            Assert.Equal(station, manager.Text("ctl00_ContentPlaceHolder1_lvlsafety"));
            // The bulletin choice is posted with DropDownList1 as the postback target. The row
            // holding "Signed " plus the user must then have the user name in a cell of its own.
            await manager.Post(new Dictionary<string, string> { [Content + "DropDownList1"] = bulletin }, target: Content + "DropDownList1");
            Assert.Contains("|" + mine + "|", RowOf(manager, "Signed " + mine));
            Assert.DoesNotContain(theirs, manager.Html);
        }

        [Fact]
        public async Task M4_ActiveLists_ShowTheStation_SearchNarrows()
        {
            var (admin, manager, station, other) = await Station();
            var (first, _) = await Site.AddEmployee(admin, station);
            var (second, _) = await Site.AddEmployee(admin, station);
            var (theirs, _) = await Site.AddEmployee(admin, other);
            // Two list pages behave the same but name their search buttons differently, so one
            // loop checks both.
            foreach (var (page, button) in new[] { ("activelist", "btnSearch"), ("2activelist", "btnadd") })
            {
                await manager.Get("/Manager/" + page + ".aspx");
                Assert.Contains(first, manager.Html);
                Assert.Contains(second, manager.Html);
                Assert.DoesNotContain(theirs, manager.Html);
                // Eleven characters from index 1 of the second name are searched, a partial match,
                // and the first name must then drop out. Substring throws if the name is shorter
                // than twelve characters.
                await manager.Post(new Dictionary<string, string> { [Content + "txtSearch"] = second.Substring(1, 11) }, Content + button);
                Assert.Contains(second, manager.Html);
                Assert.DoesNotContain(first, manager.Html);
                // an empty search is stopped in the browser by the validator
                Assert.Contains("controltovalidate = \"ctl00_ContentPlaceHolder1_txtSearch\"", manager.Html);
            }
        }

        [Fact]
        public async Task M6_UserToCourseToResult_AnswerByAnswer()
        {
            var (admin, manager, station, _) = await Station();
            // A three-question quiz taken with one wrong answer gives 2 points of 3, the totals
            // the detail page must show.
            var (course, id) = await Site.AddQuiz(admin, "Safety", 3);
            var (user, password) = await Site.AddEmployee(admin, station);
            await Site.TakeQuiz(await Site.SignIn("/Default.aspx", user, password), id, wrong: 1);

            await manager.Get("/Manager/UserSummary.aspx");
            // Searching by user name narrows the summary so the user's row and its Courses link
            // can be found.
            await manager.Post(new Dictionary<string, string> { [Content + "txt_SearchUserName"] = user }, Content + "btnadd");
            var (target, _) = RowLink(manager, user, "Courses");
            await manager.Post(target: target);
            Assert.Equal(user, manager.Text("ctl00_ContentPlaceHolder1_lbl_UserName"));
            (target, _) = RowLink(manager, course, "Detail");
            await manager.Post(target: target);
            Assert.EndsWith("/Manager/UserCourseDetail.aspx", manager.Url.AbsolutePath);
            Assert.Equal(course, manager.Text("ctl00_ContentPlaceHolder1_lbl_CourseName"));
            Assert.Equal("2", manager.Text("ctl00_ContentPlaceHolder1_lbl_TotalPoint"));
            Assert.Equal("3", manager.Text("ctl00_ContentPlaceHolder1_lbl_TotalQuestion"));
            Assert.NotEqual("", manager.Text("ctl00_ContentPlaceHolder1_lbl_CompleteDate"));
            // Each answer line shows the answer given, the correct one and the point earned: the
            // wrong first answer scores 0 and the right third one scores 1.
            Assert.Contains("Answer: Wrong B1 | Correct: Right 1 | Point: 0", manager.Html);
            Assert.Contains("Answer: Right 3 | Correct: Right 3 | Point: 1", manager.Html);

            // the user name from the link shows as text
            await manager.Get("/Manager/UserCourseSummary.aspx?uname=" + Uri.EscapeDataString("1 < 2 & 3"));
            // The name comes back HTML-encoded inside an element, so markup in the query string
            // shows as text on both pages.
            Assert.Contains(">1 &lt; 2 &amp; 3<", manager.Html);
            await manager.Get("/Manager/UserCourseDetail.aspx?cid=" + id + "&uname=" + Uri.EscapeDataString("1 < 2 & 3"));
            Assert.Contains(">1 &lt; 2 &amp; 3<", manager.Html);
        }

        [Fact]
        public async Task M7_AssignByCategory_OneCourse_AndOlderPage()
        {
            var (admin, manager, station, _) = await Station();
            var (user, _) = await Site.AddEmployee(admin, station);
            // One unique category holds two courses assigned together. The other holds two courses
            // of which only one is chosen, so the other one shows whether assigning by course is
            // selective.
            string category = Site.Unique("Cat"), single = Site.Unique("One");
            var inCategory = new[] { await Site.AddCourse(admin, category), await Site.AddCourse(admin, category) };
            var chosen = await Site.AddCourse(admin, single);
            var left = await Site.AddCourse(admin, single);

            await manager.Get("/Manager/AssignCourse/AssignCourses.aspx");
            // Assigning by category posts the user and the category with btnSave, and both of its
            // courses must end up assigned.
            await manager.Post(new Dictionary<string, string> { [Content + "UserDropdownList"] = user, [Content + "DropDownCourseType"] = category }, Content + "btnSave");
            Assert.Equal("Course Assign Successfully", manager.Text("ctl00_ContentPlaceHolder1_lblsucc"));
            // Switching the AssignBy radio to rb_Course is posted as a postback, after which
            // ddl_Course offers courses whose option value is the id.
            await manager.Post(new Dictionary<string, string> { [Content + "AssignBy"] = "rb_Course" }, target: Content + "rb_Course");
            var id = manager.Options(Content + "ddl_Course").First(o => o.text == chosen).value;
            await manager.Post(new Dictionary<string, string> { [Content + "UserDropdownList"] = user, [Content + "ddl_Course"] = id }, Content + "btnSave");
            var courses = await CoursesOf(manager, user);
            Assert.All(inCategory.Append(chosen), c => Assert.Contains(c, courses));
            // left shares chosen's category but was not picked, so it must be absent.
            Assert.DoesNotContain(left, courses);

            // the older page: category, then course name, then its id
            await manager.Get("/Manager/AssignCourse/AssignCourse.aspx");
            Assert.Equal(station, manager.Text("ctl00_ContentPlaceHolder1_MLocation"));
            // Each dropdown choice is posted as its own postback before the next dropdown is set.
            await manager.Post(new Dictionary<string, string> { [Content + "DropDownCourseType"] = single }, target: Content + "DropDownCourseType");
            await manager.Post(new Dictionary<string, string> { [Content + "DropDownListCourseName"] = left }, target: Content + "DropDownListCourseName");
            await manager.Post(new Dictionary<string, string> { [Content + "UserDropdownList"] = user }, Content + "btnadd");
            Assert.Equal("Course assigned.", manager.Text("ctl00_ContentPlaceHolder1_lblsucc"));
            // The older page assigns left, the course the newer page skipped.
            Assert.Contains(left, await CoursesOf(manager, user));
        }

        [Fact]
        public async Task M8_ResetUsersThenResetCourse()
        {
            var (admin, manager, station, other) = await Station();
            // A one-question quiz taken with no wrong answer gives a passed row with score 100.
            var (course, id) = await Site.AddQuiz(admin, "Safety", 1);
            var (user, password) = await Site.AddEmployee(admin, station);
            var (theirs, _) = await Site.AddEmployee(admin, other);
            await Site.TakeQuiz(await Site.SignIn("/Default.aspx", user, password), id);

            // ResetUsers archives the passed row, then marks it reset today (Completed is today's date)
            await manager.Get("/Manager/Reset/ResetUsers.aspx");
            // The other station's employee must not appear.
            Assert.DoesNotContain(theirs, manager.Html);
            // The course name is matched with a following <, so a row whose course name only
            // starts with it does not match.
            Assert.Contains("|Yes|100|", RowOf(manager, course + "<"));
            var (target, argument) = RowLink(manager, course + "<", "Reset");
            // Reset posts both the link's target and its row argument.
            await manager.Post(target: target, argument: argument);
            var row = RowOf(manager, course + "<");
            // The expected date is built from the local clock in month/day/year form.
            Assert.Contains("|No|0|" + DateTime.Now.ToString("MM/dd/yyyy") + "|", row);

            // ResetCourse finds the employee by last name and clears the course again
            await manager.Get("/Manager/Reset/ResetCourse.aspx");
            // A last name no employee has must give the no-records text.
            await manager.Post(new Dictionary<string, string> { [Content + "txtSearch"] = "nobody" + user }, Content + "btnadd");
            Assert.Contains("No Records Found", manager.Html);
            await manager.Post(new Dictionary<string, string> { [Content + "txtSearch"] = user.Substring(1, 11) }, Content + "btnadd");
            // The results grid is paged, so pages 2 onward are posted, up to page 29, until the
            // course row shows. For example, a row on page 3 needs pages 2 and 3 posted.
            for (int page = 2; !manager.Html.Contains(course + "<") && page < 30; page++)
                await manager.Post(target: Content + "grdQuizList", argument: "Page$" + page);
            (target, _) = RowLink(manager, course + "<", "Reset");
            await manager.Post(target: target);
            row = RowOf(manager, course + "<");
            Assert.Contains("|No|", row);
            Assert.Contains("|0|&nbsp;|", row);
        }

        [Fact]
        public async Task M9_ChangeEmail_MismatchRefused()
        {
            var (_, manager, _, _) = await Station();
            var email = Site.Unique("new") + "@example.com";
            await manager.Get("/Manager/Profile.aspx");
            // The confirmation differs by a leading "x", so the update must be refused with the
            // mismatch message.
            await manager.Post(new Dictionary<string, string> { [Content + "txtemail"] = email, [Content + "txtCemail"] = "x" + email }, Content + "btnupdate");
            Assert.Contains("The two e-mails must be filled in and match.", manager.Html);
            await manager.Post(new Dictionary<string, string> { [Content + "txtemail"] = email, [Content + "txtCemail"] = email }, Content + "btnupdate");
            Assert.Contains("E-mail updated.", manager.Html);
            // Reloading the profile shows the address was stored, not just echoed back by the
            // postback.
            await manager.Get("/Manager/Profile.aspx");
            Assert.Contains("Current e-mail: " + email, manager.Html);
        }
    }
}
