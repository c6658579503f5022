/*
 * Signs in to the admin area through its login form and checks that a wrong password leaves the
 * form with an error while the right one lands on the admin home page. Other test classes call
 * SignIn to get a browser already signed in as admin.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class AdminTests
    {
        public const string AdminName = "portal/root", AdminPassword = "ADMIN_PASSWORD_PLACEHOLDER";

        public static async Task<Browser> SignIn()
        {
            var b = new Browser();
            await b.Get("/Admin/Default.aspx");
            await b.Post(new Dictionary<string, string> { ["txtname"] = AdminName, ["txtpasss"] = AdminPassword }, "Button1");
            return b;
        }

        [Fact]
        public async Task A1_SignIn_WrongPasswordRefused_RightOneOpensHomePage()
        {
            var b = new Browser();
            await b.Get("/Admin/Default.aspx");
            await b.Post(new Dictionary<string, string> { ["txtname"] = AdminName, ["txtpasss"] = "wrong" }, "Button1");
            Assert.Equal("Invalid login", b.Text("lbl"));

            // SignIn starts a new Browser, so nothing from the refused attempt carries over into
            // this one.
            b = await SignIn();
            Assert.EndsWith("/Admin/AdminHomePage.aspx", b.Url.AbsolutePath);
        }
    }
}
