/*
 * Drives the admin pages that author quizzes: creating and editing quizzes, adding and editing
 * their questions with and without images, the question bank with its paper view and result
 * reports, and the standalone add-question page. Grid-row actions are reached by taking the
 * postback target out of a row's markup with Link and posting to it. Forms are filled using full
 * control names built from P. AddQuestion posts one question to whichever add-question form the
 * browser shows, so that form must be open first.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class QuizAuthorTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// Fixed image posted with the first question and later compared byte for byte with what
        /// its served URL returns.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");

        // The __doPostBack target of the link button with this id in a grid row's markup.
        static string Link(string row, string id) => Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value;

        /// <summary>
        /// Posts the question text, the answer letter and txtop1 onward, one field per given
        /// option, so a shorter array leaves the later option fields out of the post. The upload
        /// field is always sent, empty from Site.NoFile unless a file name and bytes pair replaces
        /// it.
        /// </summary>
        static Task AddQuestion(Browser admin, string question, string answer, string[] options, (string, byte[])? image = null)
        {
            var values = new Dictionary<string, string> { [P + "txtQueName"] = question, [P + "DDLAns"] = answer };
            for (int i = 0; i < options.Length; i++) values[P + "txtop" + (i + 1)] = options[i];
            var files = Site.NoFile(P + "fu_QuestionImage");
            if (image != null) files[P + "fu_QuestionImage"] = image.Value;
            return admin.Post(values, P + "btnSave", files: files);
        }

        [Fact]
        public async Task A17_Quizzes_CreateListEdit_QuestionsAddListEdit()
        {
            var admin = await AdminTests.SignIn();
            var category = Site.Unique("Cat");
            var (name, id) = await Site.AddQuiz(admin, category, 0);
            var other = await Site.AddCourse(admin, category);
            await admin.Get("/Admin/FSSNEW/ManageQuiz.aspx");
            // The course added to the same category also shows as a row on the quiz list.
            Assert.NotEmpty(admin.Row(other));

            // Edit the quiz's name and time from its row; Back returns to the list, which shows the change.
            await admin.Post(null, target: Link(admin.Row(name), "btnEdit"));
            var renamed = name + "Two";
            // Button1 saves the edit; the time 25 reappears as the second cell of the quiz's row.
            await admin.Post(new Dictionary<string, string> { [P + "txtName"] = renamed, [P + "txtQtime"] = "25" }, P + "Button1");
            Assert.Contains("Quiz Successfully Updated", admin.Html);
            await admin.Post(null, P + "btnBack");
            Assert.Contains($"<td>{category}</td><td>25</td><td>0</td><td>{renamed}</td><td>{id}</td>", admin.Html);

            // All questions → Add Question: one with an image, one with only two options, one plain.
            await admin.Post(null, target: Link(admin.Row(renamed), "btnAllQue"));
            // Add Question opens the form AddQuestion posts to, and the three calls below post one
            // after another from the page each save returns.
            await admin.Post(null, P + "btn_AddQuestion");
            await AddQuestion(admin, "With image", "B", new[] { "i1", "i2", "i3", "i4" }, ("q.png", Png));
            await AddQuestion(admin, "Two options", "A", new[] { "yes", "no" });
            // No answer chosen: the page's validator refuses it in the browser (the handler itself saves what comes).
            Assert.Contains("RequiredFieldValidator6.controltovalidate = \"ctl00_ContentPlaceHolder1_DDLAns\"", admin.Html);
            await AddQuestion(admin, "Plain", "D", new[] { "p1", "p2", "p3", "p4" });
            Assert.Contains("Successfully Saved", admin.Html);

            // The list opened by qid must show the renamed quiz and a total of 3, counting the
            // two-option question.
            await admin.Get("/Admin/FSSNEW/AllQuizQuestion.aspx?qid=" + id);
            Assert.Equal(renamed, admin.Text("ctl00_ContentPlaceHolder1_lbQuizName"));
            Assert.Equal("3", admin.Text("ctl00_ContentPlaceHolder1_lbTotalQue"));
            // The options that were not posted, C and D, show as &nbsp; cells; \d+ skips the
            // question's own id.
            Assert.Matches("<td>2</td><td>\\d+</td><td>Two options</td><td><span></span></td><td>yes</td><td>no</td><td>&nbsp;</td><td>&nbsp;</td><td>A</td>", admin.Html);
            // The image's server path is captured here and fetched near the end to check the
            // stored bytes.
            var image = Regex.Match(admin.Row("With image"), "<img src=\"(/Image/Question/[^\"]+)\"").Groups[1].Value;

            // Edit a question; Back shows the list again with the change, and the edit page shows it when opened again.
            await admin.Post(null, target: Link(admin.Row("Plain"), "btnEdit"));
            // Kept so the edit page can be reopened with the same query after Back.
            var edit = admin.Url.PathAndQuery;
            // The empty upload is sent with the edit, and the row afterwards still has an empty
            // image span, so no image is added.
            await admin.Post(new Dictionary<string, string> { [P + "txtQueName"] = "Plain edited", [P + "DDLAns"] = "C" },
                P + "Button1", files: Site.NoFile(P + "fu_QuestionImage"));
            Assert.Contains("Question Updated", admin.Html);
            await admin.Post(null, P + "btnBack");
            Assert.Contains("<td>Plain edited</td><td><span></span></td><td>p1</td><td>p2</td><td>p3</td><td>p4</td><td>C</td>", admin.Html);
            await admin.Get(edit);
            // The answer dropdown's value read from the reopened form confirms that C was stored.
            Assert.Equal("C", admin.Fields()[P + "DDLAns"]);

            await admin.Get(image);
            // The served file must equal the uploaded bytes exactly.
            Assert.Equal(Png, admin.Bytes);

            // An id that is not a number: the database's message shows in an alert whose string stays whole, then the list opens.
            await admin.Get("/Admin/FSSNEW/EditQuiz.aspx?qid=abc");
            // Each character of the alert string must be something other than a quote, backslash,
            // CR or LF, or else a backslash pair, so the message cannot end the script string
            // early.
            Assert.Matches("alert\\(\"([^\"\\\\\r\n]|\\\\.)+\"\\); window.location.href = 'ManageQuiz.aspx'", admin.Html);
        }

        [Fact]
        public async Task A18_QuestionBank_AddToTest_PaperviewListsThem_ResultsAndAnswersShow()
        {
            var admin = await AdminTests.SignIn();
            await admin.Get("/Admin/Question/Question.aspx");
            // Submitting with nothing filled in gives the prompt in msg1.
            await admin.Post(null, "submit");
            Assert.Equal("Please enter question and option first", admin.Text("msg1"));
            await admin.Get("/Admin/Question/Question.aspx?msg=" + Uri.EscapeDataString("1 < 2 & 3"));
            // A msg query holding < and & must come back HTML-encoded in the page.
            Assert.Contains(">1 &lt; 2 &amp; 3<", admin.Html);

            var station = await Site.AddStation(admin);
            var test = await Site.AddCourse(admin, "Safety");
            // Two bank questions are added to the test; the paper-view row of the second is
            // matched below.
            await Site.AddBankQuestions(admin, test, 2);
            // a question with an option left empty is not saved
            await admin.Post(new Dictionary<string, string>
            {
                ["testlist"] = test, ["question"] = "Unfinished " + test, ["opt1"] = "a", ["opt2"] = "b", ["opt3"] = "c", ["ans"] = "RadioButton1",
            }, "submit");
            // msg2 reports the missing fourth option, and the paper view below shows that the
            // question was not stored.
            Assert.Equal("Enther the option 4", admin.Text("msg2"));
            await admin.Post(null, "paperview");
            Assert.DoesNotContain("Unfinished " + test, admin.Html);
            Assert.Matches($"<td>{test}</td><td>\\d+</td><td>Bank question 2 of {test}</td><td>Right 2</td>.*?<td>1</td>", admin.Html);

            // an employee takes the test: its result and answers show on report and userSelectedAnswers
            var (user, password) = await Site.AddEmployee(admin, station);
            await Site.TakeBankTest(await Site.SignIn("/Default.aspx", user, password), test, wrong: 1);
            await admin.Get("/Admin/Question/report.aspx");
            Assert.Matches($"<td>{user}</td>.*?<td>{test}</td>", admin.Html);
            await admin.Get("/Admin/Question/userSelectedAnswers.aspx");
            // Choosing the test posts back with the list as target; the hidden field then carries
            // the chosen test.
            await admin.Post(new Dictionary<string, string> { ["testlist"] = test }, target: "testlist");
            Assert.Matches("id=\"HiddenField1\"[^>]*value=\"" + test + "\"", admin.Html);
            Assert.Matches($"<td>{user}</td><td>[^<]+</td><td>{test}</td><td>Bank question 1 of {test}</td>\\s*<td>2</td><td>1</td>", admin.Html);
        }

        [Fact]
        public async Task A19_AddQuestion_FourOptionsAndAnswer_ShowInTheThreeLists()
        {
            var admin = await AdminTests.SignIn();
            await admin.Get("/Admin/addQuestion.aspx");
            await admin.Post(null, P + "Button1");
            var q = Site.Unique("Which");
            await admin.Post(new Dictionary<string, string>
            {
                [P + "txtQuestion"] = q, [P + "txtOption1"] = q + "1", [P + "txtOption2"] = q + "2",
                [P + "txtOption3"] = q + "3", [P + "txtOption4"] = q + "4", [P + "radioCorrectAns"] = "c",
            }, P + "Button3");
            // Button3 saves; lvlResult shows the page's success text.
            Assert.Equal("sucessful", admin.Text("ctl00_ContentPlaceHolder1_lvlResult"));

            // Button2 brings up the lists. The id is taken from the row holding the unique
            // question text and then looked up in the other two lists.
            await admin.Post(null, P + "Button2");
            var id = Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + q + "</td>").Groups[1].Value;
            Assert.NotEmpty(id);
            Assert.Contains($"<td>{id}</td><td>d</td><td>{q}4</td>", admin.Html);
            // Singleline lets .*? cross lines and stop at the first </table> after GridView3, so
            // the answer check sees only that grid.
            var answers = Regex.Match(admin.Html, "id=\"ctl00_ContentPlaceHolder1_GridView3\".*?</table>", RegexOptions.Singleline).Value;
            Assert.Contains($"<td>{id}</td><td>c</td>", answers);
        }
    }
}
