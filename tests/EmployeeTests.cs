using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class EmployeeTests
    {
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
            await employee.Post(new Dictionary<string, string> { [Content + "txtemail"] = mail, [Content + "txtCemail"] = "x" + mail }, Content + "btnupdate");
            Assert.NotNull(employee.Text("ctl00_ContentPlaceHolder1_msgError"));
            Assert.DoesNotContain(mail, employee.Text("ctl00_ContentPlaceHolder1_dvUser"));

            await employee.Post(new Dictionary<string, string> { [Content + "txtemail"] = mail, [Content + "txtCemail"] = mail }, Content + "btnupdate");
            Assert.NotNull(employee.Text("ctl00_ContentPlaceHolder1_msgupdate"));
            await employee.Get("/Users/UserProfile.aspx");
            Assert.Contains(mail, employee.Text("ctl00_ContentPlaceHolder1_dvUser"));
            Assert.Null(employee.Text("ctl00_ContentPlaceHolder1_msgupdate"));
        }
    }
}
