/*
 * Covers uploading and fetching files for bulletins, test materials, the PDF library, course
 * material files and training documents. Each test uploads a small PDF built by Pdf, whose bytes
 * are unique to its file name. It then finds the file's row in a grid, presses its view or
 * download control and compares the returned bytes with a fresh Pdf of the same name, so a
 * mixed-up or altered file fails. Click, Embedded and Upload hold the scraping and posting that
 * the tests share. U9 instead writes its file straight into the folder Web.config names and
 * deletes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    public class FileTests
    {
        /// <summary>
        /// Prefix of posted names for controls in the content placeholder.
        /// </summary>
        const string C = "ctl00$ContentPlaceHolder1$";

        // A one-page PDF whose bytes differ by the text in its comment line.
        static byte[] Pdf(string text)
        {
            // Catalog, page tree and one page, which refer to each other as objects 1, 2 and 3.
            var objs = new[] { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>", "<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 100]>>" };
            // Everything after the header is counted into the byte offsets, so a longer text
            // shifts every offset that follows.
            var pdf = new StringBuilder("%PDF-1.4\n%" + text + "\n");
            var offsets = new List<int>();
            // Each object's offset is the builder length before it is appended. The content is
            // ASCII, so the character count equals the byte count that the xref table needs.
            for (int i = 0; i < objs.Length; i++) { offsets.Add(pdf.Length); pdf.Append($"{i + 1} 0 obj\n{objs[i]}\nendobj\n"); }
            int xref = pdf.Length;
            // Entry 0 is the head of the free list with generation 65535, so the table holds
            // objs.Length + 1 entries, here 4.
            pdf.Append($"xref\n0 {objs.Length + 1}\n0000000000 65535 f \n");
            // Each entry is a ten-digit offset, a five-digit generation, n and a line end. For the
            // text "ab", the header "%PDF-1.4\n" (9 bytes) plus "%ab\n" (4) puts object 1 at
            // 0000000013.
            foreach (var o in offsets) pdf.Append($"{o:D10} 00000 n \n");
            // startxref points at the byte where the xref keyword starts, the length captured just
            // before it was written.
            pdf.Append($"trailer\n<</Size {objs.Length + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        // Presses the button or link button with the given id in the grid row that shows text.
        static Task Click(Browser b, string text, string id)
        {
            // Rows are matched lazily from <tr> to the next </tr> and HTML-decoded before the text
            // test, so names with apostrophes or ampersands, which the page encodes, still match.
            // First throws if no row holds the text.
            var row = Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).First(m => WebUtility.HtmlDecode(m.Value).Contains(text)).Value;
            // A button shows its name attribute ending in "$" plus the id, while a link button
            // shows a __doPostBack call whose quote is encoded as &#39;. Group 1 tells which form
            // was found, and group 2 takes the control's full name up to the next quote or
            // ampersand.
            var m = Regex.Match(row, "(name=\"|__doPostBack\\(&#39;)([^\"&]*\\$" + id + ")");
            // A button is posted as the pressed button and a link as the postback target, the way
            // each control submits the form.
            return m.Groups[1].Value.StartsWith("name") ? b.Post(button: m.Groups[2].Value) : b.Post(target: m.Groups[2].Value);
        }

        // The address of the file the page embeds.
        static string Embedded(Browser b) => WebUtility.HtmlDecode(Regex.Match(b.Html, "<object data=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>
        /// Loads the page, then posts the given fields with a file named from Site.Unique and the
        /// prefix, whose content is Pdf of that same name. The name is returned so the caller can
        /// find the row and rebuild the expected bytes.
        /// </summary>
        static async Task<string> Upload(Browser b, string page, string field, string button, Dictionary<string, string> values = null, string prefix = "F")
        {
            var name = Site.Unique(prefix) + ".pdf";
            await b.Get(page);
            await b.Post(values, button, files: new Dictionary<string, (string, byte[])> { [field] = (name, Pdf(name)) });
            return name;
        }

        [Fact]
        public async Task A12_Bulletins_UploadListAndViewEach()
        {
            var admin = await AdminTests.SignIn();
            // Two uploads to the same page make each view prove it returns its own file, not just
            // the latest one.
            var first = await Upload(admin, "/Admin/ADD/addSafteyBlt.aspx", C + "FileUpload1", C + "btnUpload");
            var second = await Upload(admin, "/Admin/ADD/addSafteyBlt.aspx", C + "FileUpload1", C + "btnUpload");
            foreach (var name in new[] { first, second })
            {
                await admin.Get("/Admin/ADD/addSafteyBlt.aspx");
                await Click(admin, name, "btnView");
                // The view postback gives a page that embeds the file in an <object>, and fetching
                // that address gives the stored bytes.
                await admin.Get(Embedded(admin));
                Assert.Equal(Pdf(name), admin.Bytes);
            }
        }

        [Fact]
        public async Task U7_A14_EmployeeReadsAndSignsBulletin_ShownInRecordsAndCount()
        {
            var admin = await AdminTests.SignIn();
            var station = await Site.AddStation(admin);
            var (user, password) = await Site.AddEmployee(admin, station);
            // A second employee at the station who never signs, making two active users for the
            // count.
            await Site.AddEmployee(admin, station);
            // The prefix holds an apostrophe, an ampersand and spaces, so the name must survive
            // HTML encoding in the pages and URL escaping in the Sign_Here link.
            var bulletin = await Upload(admin, "/Admin/ADD/addSafteyBlt.aspx", C + "FileUpload1", C + "btnUpload", prefix: "Driver's & Co bulletin ");

            var employee = await Site.SignIn("/Default.aspx", user, password);
            await employee.Get("/Users/ViewSafetyBlt.aspx");
            await Click(employee, bulletin, "btnView");
            // The embedded address is kept so the same file can be fetched again after signing.
            var file = Embedded(employee);
            await employee.Post(button: C + "iRead");
            Assert.Equal(bulletin, employee.Text("ctl00_ContentPlaceHolder1_safetybltname"));
            Assert.Contains(WebUtility.HtmlEncode(bulletin), employee.Html);
            await employee.Post(new Dictionary<string, string> { [C + "safetyName"] = "Ann Signed" }, C + "Button10");
            Assert.EndsWith("/Users/ViewSafetyBlt.aspx", employee.Url.AbsolutePath);
            await employee.Get(file);
            Assert.Equal(Pdf(bulletin), employee.Bytes);
            await employee.Get("/Users/Sign_Here.aspx?bltname=" + Uri.EscapeDataString(bulletin));
            Assert.Contains(WebUtility.HtmlEncode(bulletin), employee.Html);

            await admin.Get("/Admin/safetyBltRecords.aspx");
            // The station stays selected while the bulletin choice is posted with DropDownList2 as
            // the postback target, which brings up the signature records.
            await admin.Post(new Dictionary<string, string> { [C + "DropDownList1"] = station, [C + "DropDownList2"] = bulletin }, target: C + "DropDownList2");
            Assert.Contains(user, admin.Html);
            Assert.Contains("Ann Signed", admin.Html);

            await admin.Get("/Admin/countSafetyBlt.aspx");
            await admin.Post(new Dictionary<string, string> { [C + "DropDownList1"] = station, [C + "DropDownList2"] = bulletin }, C + "Button10");
            Assert.Equal(50m, decimal.Parse(admin.Text("ctl00_ContentPlaceHolder1_lvlReport"), System.Globalization.CultureInfo.InvariantCulture)); // one of the station's two active users signed
        }

        [Fact]
        public async Task A13_U8_TestMaterialsForCourse_AdminViewsThem_AssignedEmployeeOpensThem()
        {
            var admin = await AdminTests.SignIn();
            var course = await Site.AddCourse(admin, "Safety");
            await admin.Get("/Admin/ADD/addTestMaterials.aspx");
            // The course dropdown's value is an id, not the name AddCourse returns, so the option
            // is looked up by its text.
            var cid = admin.Options(C + "DropDownCourseID").First(o => o.text == course).value;
            // Both uploads post the same course choice, so both files belong to that course.
            var pick = new Dictionary<string, string> { [C + "DropDownCourseID"] = cid };
            var first = await Upload(admin, "/Admin/ADD/addTestMaterials.aspx", C + "FileUpload1", C + "Button1", pick);
            var second = await Upload(admin, "/Admin/ADD/addTestMaterials.aspx", C + "FileUpload1", C + "Button1", pick);
            foreach (var name in new[] { first, second })
            {
                await admin.Get("/Admin/ADD/addTestMaterials.aspx");
                await Click(admin, name, "btnView");
                await admin.Get(Embedded(admin));
                Assert.Equal(Pdf(name), admin.Bytes);
            }

            var (user, password) = await Site.AddEmployee(admin, await Site.AddStation(admin)); // the course is assigned at registration
            var employee = await Site.SignIn("/Default.aspx", user, password);
            // Both the course page and the test material page must list the course's files and
            // open the second one through its lnkView link.
            foreach (var page in new[] { "/Users/viewCourse.aspx", "/Users/viewTestMaterial.aspx" })
            {
                await employee.Get(page);
                Assert.Contains(first, employee.Html);
                await Click(employee, second, "lnkView");
                await employee.Get(Embedded(employee));
                Assert.Equal(Pdf(second), employee.Bytes);
            }
        }

        [Fact]
        public async Task A15_PdfLibrary_UploadUnderNameListOpen_NonPdfRefused()
        {
            var admin = await AdminTests.SignIn();
            var title = Site.Unique("Doc");
            // The list shows the title typed into TextBox1, so the later click finds the row by
            // title. The file name prefix holds an apostrophe and an ampersand.
            var name = await Upload(admin, "/Admin/pdfFile.aspx", C + "FileUpload1", C + "Button8", new Dictionary<string, string> { [C + "TextBox1"] = title }, "Bob's & Co manual ");
            Assert.Equal("Success", admin.Text("ctl00_ContentPlaceHolder1_Label1"));
            // A .txt file with plain text content must be refused with the label message.
            await admin.Post(new Dictionary<string, string> { [C + "TextBox1"] = "Not a PDF" }, C + "Button8",
                files: new Dictionary<string, (string, byte[])> { [C + "FileUpload1"] = ("notes.txt", Encoding.ASCII.GetBytes("hello")) });
            Assert.Equal("Please select a PDF file", admin.Text("ctl00_ContentPlaceHolder1_Label1"));

            await admin.Get("/Admin/pdfFile.aspx");
            // Clicking the title link returns the file bytes directly, with no embedding page in
            // between.
            await Click(admin, title, "LinkButton1");
            Assert.Equal(Pdf(name), admin.Bytes);
        }

        [Fact]
        public async Task A16_CourseMaterialFiles_UploadListDownload()
        {
            var admin = await AdminTests.SignIn();
            // This page's file field and button are posted by their bare names, without the
            // placeholder prefix.
            var name = await Upload(admin, "/Admin/pptUpload/ppt_copy.aspx", "FileUpload1", "Button8");
            // The link showing the file name is posted as the postback target, and the response is
            // the file itself.
            await admin.Post(target: admin.LinkTarget(name));
            Assert.Equal(Pdf(name), admin.Bytes);
        }

        [Fact]
        public async Task U9_TrainingDocuments_ListDownloadSign()
        {
            // the documents are put on the share by hand: here, into the folder Web.config names
            var src = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(src.FullName, "src", "Web.config"))) src = src.Parent;
            var config = Path.Combine(src.FullName, "src", "Web.config");
            // The folder comes from the first add element whose key is TrainingPdfFolder. First
            // throws if there is none.
            var folder = XDocument.Load(config).Descendants("add").First(a => (string)a.Attribute("key") == "TrainingPdfFolder").Attribute("value").Value;
            var name = Site.Unique("Doc") + ".pdf";
            // The value is app-relative, so a leading ~ and slashes are trimmed before it is
            // joined to the folder holding Web.config. For example, ~/Docs/ becomes Docs/.
            var path = Path.Combine(Path.GetDirectoryName(config), folder.TrimStart('~', '/'), name);
            File.WriteAllBytes(path, Pdf(name));
            // The finally deletes the written file even when an assertion fails, so the folder
            // keeps no test files.
            try
            {
                var admin = await AdminTests.SignIn();
                var (user, password) = await Site.AddEmployee(admin, await Site.AddStation(admin));
                var employee = await Site.SignIn("/Default.aspx", user, password);
                await employee.Get("/Users/viewData.aspx");
                // The document list shows the file name as a link, and posting it returns the file
                // bytes.
                await employee.Post(target: employee.LinkTarget(name));
                Assert.Equal(Pdf(name), employee.Bytes);

                await employee.Get("/Users/viewData.aspx");
                // Signing starts from the same list through the row's lnkSign control. The typed
                // name is then posted with btniSign.
                await Click(employee, name, "lnkSign");
                await employee.Post(new Dictionary<string, string> { [C + "txtiSign"] = "Ann Full" }, C + "btniSign");
                Assert.Equal("You have successfuly signed the document", employee.Text("ctl00_ContentPlaceHolder1_lvliSign"));
            }
            finally { File.Delete(path); }
        }
    }
}
