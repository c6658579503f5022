/*
 * Runs employees through quiz attempts end to end. Each test gets a fresh station, quiz and
 * signed-in employee from Setup, opens an attempt from one of the employee pages, answers through
 * Answer and checks scores, pass messages and attempt limits. The quiz has three questions, so one
 * wrong answer gives 67% and a timed-out attempt with one right answer gives 33%. Successive
 * attempts open different attempt pages, and a fourth goes to the already-taken page. U5 covers
 * the separate bank test through Site.TakeBankTest.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class QuizTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";

        // A station, a three-question quiz in a category of its own, and an employee it is assigned to (signed in).
        // The third question has three options (right answer A).
        static async Task<(Browser employee, string quiz, string id, string category)> Setup(string minutes = "10")
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var category = Site.Unique("Cat");
            // The post below goes to the add-question form left open after AddQuiz, adding the
            // third question to the two added here.
            var (quiz, id) = await Site.AddQuiz(admin, category, 2, minutes);
            await admin.Post(new Dictionary<string, string>
            {
                [P + "txtQueName"] = "Question 3 of " + quiz, [P + "txtop1"] = "Right 3", [P + "txtop2"] = "Wrong B3", [P + "txtop3"] = "Wrong C3", [P + "DDLAns"] = "A",
            }, P + "btnSave", files: Site.NoFile(P + "fu_QuestionImage"));
            // The employee is registered after the quiz exists and must see it without any further
            // assignment step.
            var (user, password) = await Site.AddEmployee(admin, station);
            return (await Site.SignIn("/Default.aspx", user, password), quiz, id, category);
        }

        // Answers the attempt page's questions (the first `wrong` wrongly) until the result page, after one tick of its timer.
        // The third question's empty option D is not shown; the time taken is the few seconds the attempt took.
        static async Task Answer(Browser b, int wrong)
        {
            // Some attempt pages name their controls without the content prefix; whether the
            // submit button's prefixed name appears in the markup decides which names to post.
            var p = b.Html.Contains(P + "btnSubAns") ? P : "";
            await b.Post(null, target: p + "Timer1");
            // The loop runs while the path contains Quiz.aspx, which covers PlayQuiz and the
            // anotherQuiz pages, and ends at the result page. With wrong = 1, the first answer is
            // RbB and the rest are RbA.
            for (int i = 0; b.Url.AbsolutePath.Contains("Quiz.aspx"); i++)
            {
                // i is 2 on the third question, the one with only three options.
                if (i == 2) Assert.DoesNotContain("rowD", b.Html);
                await b.Post(new Dictionary<string, string> { [p + "answer"] = i < wrong ? "RbB" : "RbA" }, p + "btnSubAns");
            }
            // The time read by TimeTaken must lie between 0 and 0.25.
            Assert.InRange(TimeTaken(b), 0, 0.25);
        }

        static double TimeTaken(Browser b) =>
            double.Parse(Regex.Match(b.Text("lbtotaltime"), "Total Time Taken: ([\\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Counts answer rows by cells starting with Question and a digit, as the question texts
        /// do.
        /// </summary>
        static int AnswerRows(Browser b) => Regex.Matches(b.Html, "<td>Question \\d").Count;

        [Fact]
        public async Task U2_CourseQuiz_FailThenPass_NoOptionRecordsNothing()
        {
            var (employee, quiz, id, _) = await Setup();
            await employee.Get("/Users/ShowCoursePdf.aspx?cid=" + id);
            await employee.Post(null, P + "ShowButton");
            Assert.EndsWith("/PlayQuiz.aspx", employee.Url.AbsolutePath);
            await employee.Post(null, P + "btnSubAns");
            // Submitting with no option chosen alerts the employee and stays on question 1.
            Assert.Contains("alert('Please Select at least one Option')", employee.Html);
            Assert.Equal("1", employee.Text("ctl00_ContentPlaceHolder1_lbNum"));
            // Answer continues from question 1 with every answer right, giving 100%.
            await Answer(employee, 0);
            Assert.Equal("Your score: 100%", employee.Text("lbtotalCorrectAns"));

            // Site.TakeQuiz returns the score text; one wrong gives 67%, below passing, and the
            // result lists all three answers.
            Assert.Equal("Your score: 67%", await Site.TakeQuiz(employee, id, wrong: 1));
            Assert.Equal("Read the Course Material Again!", employee.Text("lbthanksmsg"));
            Assert.Equal(3, AnswerRows(employee));

            Assert.Equal("Your score: 100%", await Site.TakeQuiz(employee, id));
            Assert.Equal("Congratulations you passed!", employee.Text("lbthanksmsg"));
            // BtnBackDone returns to the list, whose row must show the quiz as passed with 100.
            await employee.Post(null, "BtnBackDone");
            Assert.Matches("<td>Yes</td><td>100</td>", employee.Row(quiz));
        }

        [Fact]
        public async Task U2_TimedOutAttemptReachesResult_FourthAttemptGoesToAlreadyTaken()
        {
            var (employee, _, id, _) = await Setup(minutes: "0");
            await employee.Get("/Users/ShowCoursePdf.aspx?cid=" + id);
            await employee.Post(null, P + "ShowButton");
            // Only the first question is answered before the timer ends the attempt.
            await employee.Post(new Dictionary<string, string> { [P + "answer"] = "RbA" }, P + "btnSubAns");
            // the quiz has no time: at the timer's tick the deadline has passed
            await employee.Post(null, target: P + "Timer1");
            Assert.EndsWith("/FinishQuiz_Result.aspx", employee.Url.AbsolutePath);
            // One right answer of three gives 33%, and only the one answered question is listed.
            Assert.Equal("Your score: 33%", employee.Text("lbtotalCorrectAns"));
            Assert.Equal(1, AnswerRows(employee));

            Assert.Equal("Your score: 100%", await Site.TakeQuiz(employee, id));
            Assert.Equal("Your score: 100%", await Site.TakeQuiz(employee, id));
            // The fourth attempt gives no score; TakeQuiz returns null and the browser is on the
            // already-taken page.
            Assert.Null(await Site.TakeQuiz(employee, id));
            Assert.EndsWith("/Users/alreadyTaken.aspx", employee.Url.AbsolutePath);
        }

        [Fact]
        public async Task U3_CategoryQuizList_AttemptPages_FailPassAndThird()
        {
            var (employee, quiz, _, category) = await Setup();
            string[] pages = { "/anotherQuiz.aspx", "/another1Quiz.aspx", "/another2Quiz.aspx" };
            for (int attempt = 0; attempt < 3; attempt++)
            {
                await employee.Get("/Users/UserDash3.aspx");
                // The category link, then the quiz row's View link, lead to the course material
                // page.
                await employee.Post(null, target: employee.LinkTarget(category));
                await employee.Post(null, target: employee.LinkTarget("View", employee.Row(quiz)));
                // The material page loads the course file through FileCS.ashx before the quiz
                // starts.
                Assert.Contains("FileCS.ashx", employee.Html);
                await employee.Post(null, P + "ShowButton");
                // Attempt n opens pages[n]; only the first attempt has a wrong answer.
                Assert.EndsWith(pages[attempt], employee.Url.AbsolutePath);
                await Answer(employee, attempt == 0 ? 1 : 0);
                Assert.Equal(attempt == 0 ? "Your score: 67%" : "Your score: 100%", employee.Text("lbtotalCorrectAns"));
            }
            await employee.Get("/Users/UserDash3.aspx");
            await employee.Post(null, target: employee.LinkTarget(category));
            // After a fail and two passes the quiz row shows the pass with 100.
            Assert.Matches("<td>Yes</td><td>100</td>", employee.Row(quiz));
        }

        [Fact]
        public async Task U4_QuizList_NextAttempt_FailThenPass()
        {
            var (employee, quiz, _, _) = await Setup();
            await employee.Get("/Users/newQuiz/New_userDashBoard.aspx");
            // The Start link in the quiz's row opens the first attempt page.
            await employee.Post(null, target: employee.LinkTarget("Start", employee.Row(quiz)));
            Assert.EndsWith("/anotherQuiz.aspx", employee.Url.AbsolutePath);
            await Answer(employee, 1);
            Assert.Equal("Your score: 67%", employee.Text("lbtotalCorrectAns"));
            Assert.Equal("Read the Course Material Again!", employee.Text("lbthanksmsg"));

            await employee.Get("/Users/newQuiz/New_userDashBoard.aspx");
            await employee.Post(null, target: employee.LinkTarget("Start", employee.Row(quiz)));
            // The second Start opens the next attempt page.
            Assert.EndsWith("/another1Quiz.aspx", employee.Url.AbsolutePath);
            await Answer(employee, 0);
            Assert.Equal("Congratulations you passed!", employee.Text("lbthanksmsg"));
            await employee.Get("/Users/newQuiz/New_userDashBoard.aspx");
            Assert.Matches("<td>Yes</td><td>100</td>", employee.Row(quiz));
        }

        [Fact]
        public async Task U5_BankTest_QuestionByQuestion_ScoreSaved()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var course = await Site.AddCourse(admin, Site.Unique("Cat"));
            await Site.AddBankQuestions(admin, course);
            var (user, password) = await Site.AddEmployee(admin, station);
            var employee = await Site.SignIn("/Default.aspx", user, password);

            // One wrong answer in the bank test gives 67% and No.
            Assert.Equal("your score is 67% and your compliant is No", await Site.TakeBankTest(employee, course, wrong: 1));
            await employee.Get("/Users/UserDash2.aspx");
            Assert.Matches("<td>No</td><td>67</td>", employee.Row(course));

            // Again: the first answer right, Back, then wrong; Next twice on the last question. Each question counts once.
            var take = Regex.Match(employee.Row(course), "__doPostBack\\(&#39;([^&]*lnkTake)&#39;").Groups[1].Value;
            // The lnkTake postback target from the course row starts the test again.
            await employee.Post(null, target: take);
            // An empty option posts no form. Back returns to the first question, so RadioButton2
            // replaces its right answer. The next two RadioButton1 posts answer the other
            // questions, and the extra one repeats Next on the last question.
            foreach (var (button, answer) in new[] { ("next", "RadioButton1"), ("back", ""), ("next", "RadioButton2"), ("next", "RadioButton1"), ("next", "RadioButton1"), ("next", "RadioButton1"), ("finish", "") })
                await employee.Post(answer == "" ? null : new Dictionary<string, string> { ["answer"] = answer }, button);
            // The score is still 67% and No: the replaced answer was counted once as wrong, and
            // the repeated Next added no extra count.
            Assert.Matches("<td>No</td><td>67</td>", employee.Row(course));
        }
    }
}
