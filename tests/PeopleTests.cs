/*
 * Exercises sign-in, sign-out and the registration of stations, employees and managers through the
 * site's pages. Each test drives Browser sessions from AdminTests.SignIn and the Site helpers,
 * then checks the returned markup. Every test creates its own station, course or people first, so
 * no test relies on another's data. Form fields are posted under their full server names, built
 * from the Content prefix, and buttons are posted as targets. Element ids in assertions use the
 * underscore form of the same names.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class PeopleTests
    {
        /// <summary>
        /// Naming-container prefix of controls in the master page's content area; prepended to
        /// field keys so the posted names match the ones the page reads.
        /// </summary>
        const string Content = "ctl00$ContentPlaceHolder1$";

        [Fact]
        public async Task A3_AddStations_ListedAndEmptyNameValidated()
        {
            var admin = await AdminTests.SignIn();
            var first = await Site.AddStation(admin);
            var second = await Site.AddStation(admin);
            // Both stations must show after the second add, so the list shows every station added,
            // not only the latest one.
            Assert.Contains(first, admin.Html);
            Assert.Contains(second, admin.Html);
            // a browser runs the validator before posting: an empty name shows its message
            Assert.Contains("controltovalidate = \"ctl00_ContentPlaceHolder1_txtadd\"", admin.Html);
            Assert.Contains("RequiredFieldValidatorEvaluateIsValid", admin.Html);
        }

        [Fact]
        public async Task A1_SignOutFromMasterReturnsToSignIn()
        {
            var admin = await AdminTests.SignIn();
            await admin.Get("/Admin/Location.aspx");
            // Sign-out sits on the master page, so its target carries only the ctl00 prefix;
            // posting it from Location.aspx checks that it works from a page other than the admin
            // home.
            await admin.Post(target: "ctl00$btnLogout");
            Assert.EndsWith("/Admin/Default.aspx", admin.Url.AbsolutePath);
            // Requesting the admin home again must show the password box txtpasss, so the session
            // really ended and the redirect alone is not what passes the test.
            await admin.Get("/Admin/Default.aspx");
            Assert.Contains("txtpasss", admin.Html);
        }

        [Fact]
        public async Task A4_RegisterEmployees_GeneratedAndChosenNames_TakenNameRefused()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            await Site.AddCourse(admin, "Safety");
            var (user, password) = await Site.AddEmployee(admin, station);
            // Label1 on the employee page begins with the employee's first name, so the pair
            // returned by AddEmployee signs in on the employee sign-in page.
            Assert.Equal("Ann", (await Site.SignIn("/Default.aspx", user, password)).Text("ctl00_Label1").Split(' ')[0]);

            // the same generated name again
            var form = new Dictionary<string, string>
            {
                [Content + "txtFname"] = "Ann", [Content + "txtLname"] = user.Substring(1, user.Length - 5),
                [Content + "txtLastSsn"] = "1234", [Content + "txtEmployeeId"] = "1", [Content + "locationDrp"] = station,
            };
            // The form repeats the parts the user name is built from: first initial, last name and
            // SSN digits. For a ten-character user, Substring(1, 5) drops the initial and the four
            // trailing digits, leaving the last name, so these values rebuild the same name.
            await admin.Get("/Admin/EmployeeRegister.aspx");
            await admin.Post(form, Content + "btnstuadd");
            // Registering the same parts again is refused rather than given a second, altered
            // name.
            Assert.Contains("Username already exists", admin.Html);

            // Site.Unique keeps the chosen name from clashing with names left by earlier runs.
            // RegisterUser.aspx takes a user name and password directly and names its station list
            // drpLocation.
            var chosen = Site.Unique("pick");
            await admin.Get("/Admin/RegisterUser.aspx");
            await admin.Post(new Dictionary<string, string>
            {
                [Content + "txtFname"] = "Bob", [Content + "txtLname"] = "Chosen", [Content + "txtEmployeeId"] = "77",
                [Content + "drpLocation"] = station, [Content + "txtUserName"] = chosen,
                [Content + "txtPassword"] = "secret", [Content + "txtCpassword"] = "secret",
            }, Content + "btnstuadd");
            Assert.Contains("Employee registered.", admin.Html);
            // Signing in with the chosen pair and seeing the station label proves the record was
            // stored with the chosen station.
            var bob = await Site.SignIn("/Default.aspx", chosen, "secret");
            Assert.Equal(station, bob.Text("ctl00_lvlStation"));
        }

        [Fact]
        public async Task A5_M1_RegisterManager_SignsInAndOut_WrongPasswordRefused()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var (user, password) = await Site.AddManager(admin, station);
            Assert.Contains("Manager registered.", admin.Html);

            // A wrong password leaves the browser on the manager sign-in page with the message in
            // lbl.
            var wrong = await Site.SignIn("/Managers_login.aspx", user, "nope");
            Assert.Equal("Invalid login", wrong.Text("lbl"));

            var manager = await Site.SignIn("/Managers_login.aspx", user, password);
            Assert.EndsWith("/Manager/Default.aspx", manager.Url.AbsolutePath);
            Assert.Equal(station, manager.Text("ctl00_lvlStation"));
            // A second view, loaded with ResetCourse while still signed in, keeps that page's form
            // so it can be posted after the sign-out below.
            var tab = manager.Tab();
            await tab.Get("/Manager/Reset/ResetCourse.aspx");
            await manager.Post(target: "ctl00$btnLogout");
            Assert.EndsWith("/Default.aspx", manager.Url.AbsolutePath);

            // Signed out: a search on the tab still open and the manager's pages go to the sign-in page.
            await tab.Post(new Dictionary<string, string> { [Content + "txtSearch"] = "x" }, Content + "btnadd");
            Assert.EndsWith("/Managers_login.aspx", tab.Url.AbsolutePath);
            // Each of these manager pages must send a signed-out request to the manager sign-in
            // page.
            foreach (var page in new[] { "Default", "2activelist", "UserSummary" })
            {
                await manager.Get("/Manager/" + page + ".aspx");
                Assert.EndsWith("/Managers_login.aspx", manager.Url.AbsolutePath);
            }
        }

        [Fact]
        public async Task M5_ManagerRegistersEmployeeAtOwnStation_CoursesAssigned()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var course = await Site.AddCourse(admin, "Safety");
            var (muser, mpass) = await Site.AddManager(admin, station);
            var manager = await Site.SignIn("/Managers_login.aspx", muser, mpass);
            await manager.Get("/Manager/RegisterEmployeeIn.aspx");
            var last = Site.Unique("New");
            // No station field is posted; the station shown below comes from the signed-in
            // manager.
            await manager.Post(new Dictionary<string, string>
            {
                [Content + "txtFname"] = "Cy", [Content + "txtLname"] = last, [Content + "txtLastSsn"] = "9876",
                [Content + "txtEmployeeId"] = "4455", [Content + "txtEmail"] = "cy@example.com",
            }, Content + "btnstuadd");
            // The page reports the generated credentials: initial C, the unique last name and the
            // SSN digits 9876 make the user name, and the employee id 4455 is the password.
            Assert.Equal("C" + last + "9876", manager.Text("ctl00_ContentPlaceHolder1_lvlUN"));
            Assert.Equal("4455", manager.Text("ctl00_ContentPlaceHolder1_lvlPW"));

            var employee = await Site.SignIn("/Default.aspx", "C" + last + "9876", "4455");
            Assert.Equal(station, employee.Text("ctl00_lvlStation"));
            // The course added before registration appears on the new employee's page, so
            // registration assigns it.
            Assert.Contains(course, employee.Html);
        }

        [Fact]
        public async Task U1_EmployeeSignsInAndOut_SessionLogged_WrongPasswordRefused()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var (user, password) = await Site.AddEmployee(admin, station);

            // One extra character turns the real password into a near miss that must be refused.
            var wrong = await Site.SignIn("/Default.aspx", user, password + "x");
            Assert.Equal("Invalid login", wrong.Text("lbl"));

            var employee = await Site.SignIn("/Default.aspx", user, password);
            // A successful employee sign-in lands on the courses-to-be-taken page.
            Assert.EndsWith("/Users/CoursestobeTaken.aspx", employee.Url.AbsolutePath);
            Assert.Equal(station, employee.Text("ctl00_lvlStation"));
            await employee.Post(target: "ctl00$btnLogout");
            Assert.EndsWith("/Default.aspx", employee.Url.AbsolutePath);
            // After sign-out, each employee page must send the request back to the employee
            // sign-in page.
            foreach (var page in new[] { "viewTestMaterial", "newQuiz/New_userDashBoard", "ViewSafetyBlt" })
            {
                await employee.Get("/Users/" + page + ".aspx");
                Assert.EndsWith("/Default.aspx", employee.Url.AbsolutePath);
            }

            await admin.Get("/Admin/EmployeeLoginReport.aspx");
            await admin.Post(new Dictionary<string, string> { [Content + "txtSearch"] = user }, Content + "btnadd");
            // The pattern captures the two cells after the row number and user name; on failure
            // the page markup becomes the assertion message.
            var row = System.Text.RegularExpressions.Regex.Match(admin.Html, "<tr>\\s*<td>\\d+</td><td>" + user + "</td><td>([^<]*)</td><td>([^<]*)</td>");
            Assert.True(row.Success, admin.Html);
            // The second captured cell must hold text, not the &nbsp; filler of an empty cell,
            // after the sign-out above.
            Assert.NotEqual("&nbsp;", row.Groups[2].Value);
        }
    }
}
