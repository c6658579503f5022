/*
 * Checks the employee pages end to end. Each test has a signed-in admin create a station, an
 * employee and courses or quizzes, then signs in as that employee and checks the profile, the
 * dashboard course lists and the quiz result export. NewEmployee chains the admin setup into the
 * employee sign-in, so every test starts from a fresh account with no history. PdfText lets the
 * exported PDF be searched for the course name without a PDF library.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class EmployeeTests
    {
        /// <summary>
        /// Posted field names of controls inside the content placeholder carry this prefix, and the
        /// element ids read with Text use the same path with underscores.
        /// </summary>
        const string Content = "ctl00$ContentPlaceHolder1$";

        static async Task<Browser> NewEmployee(Browser admin)
        {
            var (user, password) = await Site.AddEmployee(admin, await Site.AddStation(admin));
            return await Site.SignIn("/Default.aspx", user, password);
        }

        [Fact]
        public async Task U10_EmailTypedTwiceIsSaved_MismatchRefused()
        {
            var employee = await NewEmployee(await AdminTests.SignIn());
            var mail = Site.Unique("m") + "@example.com";
            await employee.Get("/Users/UserProfile.aspx");
            // The confirmation differs by a leading "x", so the update must be refused and the
            // profile must still lack the address.
            await employee.Post(new Dictionary<string, string> { [Content + "txtemail"] = mail, [Content + "txtCemail"] = "x" + mail }, Content + "btnupdate");
            Assert.NotNull(employee.Text("ctl00_ContentPlaceHolder1_msgError"));
            Assert.DoesNotContain(mail, employee.Text("ctl00_ContentPlaceHolder1_dvUser"));

            await employee.Post(new Dictionary<string, string> { [Content + "txtemail"] = mail, [Content + "txtCemail"] = mail }, Content + "btnupdate");
            Assert.NotNull(employee.Text("ctl00_ContentPlaceHolder1_msgupdate"));
            // Reloading proves the address was stored, and that the success message shows only
            // after an update and not on a plain visit.
            await employee.Get("/Users/UserProfile.aspx");
            Assert.Contains(mail, employee.Text("ctl00_ContentPlaceHolder1_dvUser"));
            Assert.Null(employee.Text("ctl00_ContentPlaceHolder1_msgupdate"));
        }

        [Fact]
        public async Task U6_CompletedNonCompliantAndAssignedCoursesListed()
        {
            var admin = await AdminTests.SignIn();
            var (passed, id) = await Site.AddQuiz(admin, "Safety");
            var (open, _) = await Site.AddQuiz(admin, "Security");
            var employee = await NewEmployee(admin);
            // Only the Safety quiz is taken, with no wrong answers. It counts as completed while
            // the Security course stays assigned but open, so the dashboard lists only the first,
            // the non-compliant page lists only the second, and WebForm1 lists both.
            await Site.TakeQuiz(employee, id, 0);

            await employee.Get("/Users/MainDashBoard.aspx");
            Assert.Contains(passed, employee.Html);
            Assert.DoesNotContain(open, employee.Html);
            await employee.Get("/Users/NonCompliantCourses.aspx");
            Assert.Contains(open, employee.Html);
            Assert.DoesNotContain(passed, employee.Html);
            await employee.Get("/Users/WebForm1.aspx");
            Assert.Contains(passed, employee.Html);
            Assert.Contains(open, employee.Html);
        }

        [Fact]
        public async Task U11_QuizResultsListedAndExportedToPdf()
        {
            var admin = await AdminTests.SignIn();
            var test = await Site.AddCourse(admin, "Safety");
            await Site.AddBankQuestions(admin, test);
            var employee = await NewEmployee(admin);
            await Site.TakeBankTest(employee, test, 1);

            await employee.Get("/Users/quizResult.aspx");
            Assert.Contains(test, employee.Text("ctl00_ContentPlaceHolder1_GridView1"));
            // Pressing Button1 with no extra fields answers with the export itself, so the
            // response holds PDF bytes rather than a page.
            await employee.Post(null, "ctl00$ContentPlaceHolder1$Button1");
            Assert.Equal("application/pdf", employee.ContentType);
            Assert.Contains(test, PdfText(employee.Bytes));
        }

        // The strings a PDF's (deflated) content streams show, joined, so that text wrapped within a cell reads whole.
        static string PdfText(byte[] pdf)
        {
            var text = new StringBuilder();
            // Each stream body is matched lazily up to the next endstream and read as Latin-1, so
            // every byte maps to one char and back unchanged.
            foreach (Match m in Regex.Matches(Encoding.Latin1.GetString(pdf), "stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // The body is turned back into bytes and inflated as a zlib stream before its text
                // operators are read.
                using var z = new ZLibStream(new MemoryStream(Encoding.Latin1.GetBytes(m.Groups[1].Value)), CompressionMode.Decompress);
                var content = new StreamReader(z, Encoding.Latin1).ReadToEnd();
                // Only literal strings shown with Tj are collected, with no separator, so a name
                // split over two Tj calls still reads as one.
                foreach (Match s in Regex.Matches(content, "\\((.*?)\\)Tj")) text.Append(s.Groups[1].Value);
            }
            return text.ToString();
        }
    }
}
