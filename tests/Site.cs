using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Tests
{
    // Makes a test's own data through the pages, as the admin and managers do.
    public static class Site
    {
        static readonly Random random = Random.Shared;

        public static string Unique(string prefix) =>
            prefix + new string(Enumerable.Range(0, 8).Select(_ => (char)('a' + random.Next(26))).ToArray());

        public static async Task<string> AddStation(Browser admin)
        {
            var station = Unique("St");
            await admin.Get("/Admin/Location.aspx");
            await admin.Post(new Dictionary<string, string> { ["ctl00$ContentPlaceHolder1$txtadd"] = station }, "ctl00$ContentPlaceHolder1$btnadd");
            return station;
        }

        // A new quiz (course) of the given category; returns its name.
        public static async Task<string> AddCourse(Browser admin, string category, string minutes = "10", string prefix = "Course")
        {
            var name = Unique(prefix);
            await admin.Get("/Admin/FSSNEW/CreateQuestionDetails.aspx");
            await admin.Post(new Dictionary<string, string>
            {
                ["ctl00$ContentPlaceHolder1$txtName"] = name,
                ["ctl00$ContentPlaceHolder1$txtDescription"] = category,
                ["ctl00$ContentPlaceHolder1$txtQtime"] = minutes,
            }, "ctl00$ContentPlaceHolder1$btnSave");
            return name;
        }

        // A quiz made on CreateQuestionDetails, its id read from ManageQuiz's grid, `questions` questions added on addQuizQ; returns name and id.
        // Every question has four options; its correct answer is the FIRST option (A), whose text is "Right <n>".
        public static async Task<(string name, string id)> AddQuiz(Browser admin, string category, int questions = 3, string minutes = "10", string prefix = "Course")
        {
            var name = await AddCourse(admin, category, minutes, prefix);
            await admin.Get("/Admin/FSSNEW/ManageQuiz.aspx");
            var row = admin.Row(name);
            var id = Regex.Match(row, "<td>" + Regex.Escape(WebUtility.HtmlEncode(name)) + "</td><td>(\\d+)</td>").Groups[1].Value;
            if (id == "") throw new Exception("quiz not listed on ManageQuiz: " + name);
            var add = Regex.Match(row, "name=\"([^\"]*imgbtn)\"").Groups[1].Value;
            await admin.Post(new Dictionary<string, string> { [add + ".x"] = "5", [add + ".y"] = "5" });
            const string p = "ctl00$ContentPlaceHolder1$";
            for (int i = 1; i <= questions; i++)
                await admin.Post(new Dictionary<string, string>
                {
                    [p + "txtQueName"] = $"Question {i} of {name}",
                    [p + "txtop1"] = "Right " + i,
                    [p + "txtop2"] = "Wrong B" + i,
                    [p + "txtop3"] = "Wrong C" + i,
                    [p + "txtop4"] = "Wrong D" + i,
                    [p + "DDLAns"] = "A",
                }, p + "btnSave", files: NoFile(p + "fu_QuestionImage"));
            if (questions > 0 && !admin.Html.Contains("Successfully Saved")) throw new Exception("question not saved: " + admin.Html);
            return (name, id);
        }

        // Adds `questions` questions of the older bank (new_question) to test `test` on Admin/Question/Question, creating the test
        // if it is not listed yet. Every question's correct answer is option 1, whose text is "Right <n>".
        // The page numbers a question MAX(quid) + 1, so tests running side by side add theirs one at a time.
        static readonly System.Threading.SemaphoreSlim bank = new(1);
        public static async Task AddBankQuestions(Browser admin, string test, int questions = 3)
        {
            await bank.WaitAsync();
            try
            {
                for (int i = 1; i <= questions; i++)
                {
                    await admin.Get("/Admin/Question/Question.aspx");
                    var values = new Dictionary<string, string>
                    {
                        ["question"] = $"Bank question {i} of {test}",
                        ["opt1"] = "Right " + i, ["opt2"] = "Wrong 2." + i, ["opt3"] = "Wrong 3." + i, ["opt4"] = "Wrong 4." + i,
                        ["ans"] = "RadioButton1",
                    };
                    if (admin.Options("testlist").Any(o => o.value == test)) values["testlist"] = test;
                    else
                    {
                        await admin.Post(null, "ntest");
                        values["testname"] = test;
                    }
                    await admin.Post(values, "submit");
                    if (!admin.Url.Query.Contains("submited")) throw new Exception("bank question not saved: " + admin.Html);
                }
            }
            finally
            {
                bank.Release();
            }
        }

        // A file input left empty, as a browser posts it.
        public static Dictionary<string, (string, byte[])> NoFile(string field) => new() { [field] = ("", Array.Empty<byte>()) };

        // Registers an employee at the station on EmployeeRegister; returns the generated user name and password.
        public static async Task<(string user, string password)> AddEmployee(Browser admin, string station)
        {
            await admin.Get("/Admin/EmployeeRegister.aspx");
            var last = Unique("Emp");
            var id = random.Next(100000, 999999).ToString();
            await admin.Post(new Dictionary<string, string>
            {
                ["ctl00$ContentPlaceHolder1$txtFname"] = "Ann",
                ["ctl00$ContentPlaceHolder1$txtLname"] = last,
                ["ctl00$ContentPlaceHolder1$txtLastSsn"] = "1234",
                ["ctl00$ContentPlaceHolder1$txtEmployeeId"] = id,
                ["ctl00$ContentPlaceHolder1$txtEmail"] = last + "@example.com",
                ["ctl00$ContentPlaceHolder1$locationDrp"] = station,
            }, "ctl00$ContentPlaceHolder1$btnstuadd");
            var user = admin.Text("ctl00_ContentPlaceHolder1_lvlUN");
            if (user != "A" + last + "1234") throw new Exception("employee not registered: " + admin.Html);
            return (user, admin.Text("ctl00_ContentPlaceHolder1_lvlPW"));
        }

        // Registers a manager at the station on RegisterManagers; returns user name and password.
        public static async Task<(string user, string password)> AddManager(Browser admin, string station)
        {
            await admin.Get("/Admin/RegisterManagers.aspx");
            var user = Unique("mgr");
            await admin.Post(new Dictionary<string, string>
            {
                ["ctl00$ContentPlaceHolder1$txtFname"] = "Max",
                ["ctl00$ContentPlaceHolder1$txtLname"] = user,
                ["ctl00$ContentPlaceHolder1$txtEmployeeId"] = random.Next(100000, 999999).ToString(),
                ["ctl00$ContentPlaceHolder1$txtEmail"] = user + "@example.com",
                ["ctl00$ContentPlaceHolder1$txtPhone"] = "5550100",
                ["ctl00$ContentPlaceHolder1$txtPosition"] = "Lead",
                ["ctl00$ContentPlaceHolder1$drpLocation"] = station,
                ["ctl00$ContentPlaceHolder1$txtUserName"] = user,
                ["ctl00$ContentPlaceHolder1$txtPassword"] = "pw" + user,
                ["ctl00$ContentPlaceHolder1$txtCpassword"] = "pw" + user,
            }, "ctl00$ContentPlaceHolder1$btnstuadd");
            return (user, "pw" + user);
        }

        // The employee takes the course's quiz: CoursestobeTaken → ShowCoursePdf → PlayQuiz, the first `wrong` questions
        // answered wrongly, the rest with the right (first) option → FinishQuiz_Result; returns the score it shows
        // (null when the start goes elsewhere, e.g. to alreadyTaken).
        public static async Task<string> TakeQuiz(Browser employee, string courseId, int wrong = 0)
        {
            const string p = "ctl00$ContentPlaceHolder1$";
            await employee.Get("/Users/CoursestobeTaken.aspx");
            await employee.Get(Regex.Match(employee.Html, "href=\"([^\"]*ShowCoursePdf\\.aspx\\?cid=" + courseId + ")\"").Groups[1].Value);
            await employee.Post(null, p + "ShowButton");
            for (int i = 0; employee.Url.AbsolutePath.EndsWith("/PlayQuiz.aspx"); i++)
                await employee.Post(new Dictionary<string, string> { [p + "answer"] = i < wrong ? "RbB" : "RbA" }, p + "btnSubAns");
            return employee.Text("lbtotalCorrectAns");
        }

        // The employee takes the older bank test of an assigned course: UserDash2 → takeQuiz, question by question
        // (the first `wrong` answered wrongly, the rest with the right option 1), Finish, then My score → quiz.aspx; returns what it shows.
        public static async Task<string> TakeBankTest(Browser employee, string test, int wrong = 0)
        {
            await employee.Get("/Users/UserDash2.aspx");
            var row = employee.Row(test);
            await employee.Post(null, target: Regex.Match(row, "__doPostBack\\(&#39;([^&]*lnkTake)&#39;").Groups[1].Value);
            var count = int.Parse(Regex.Match(employee.Text("msg") ?? "", "of (\\d+)").Groups[1].Value);
            for (int i = 0; i < count; i++)
                await employee.Post(new Dictionary<string, string> { ["answer"] = i < wrong ? "RadioButton2" : "RadioButton1" }, "next");
            await employee.Post(null, "finish");
            await employee.Post(null, target: Regex.Match(row, "__doPostBack\\(&#39;([^&]*lnkdnl)&#39;").Groups[1].Value);
            return employee.Text("lblresult");
        }

        public static async Task<Browser> SignIn(string page, string user, string password)
        {
            var b = new Browser();
            await b.Get(page);
            await b.Post(new Dictionary<string, string> { ["txtname"] = user, ["txtpasss"] = password }, "Button1");
            return b;
        }
    }
}
