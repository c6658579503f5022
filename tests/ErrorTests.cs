/*
 * Requests the bulletin handler with the non-numeric Id "x" and expects the failure to redirect to
 * the Oops error page.
 */
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class ErrorTests
    {
        [Fact]
        public async Task U12_UnhandledErrorShowsOops()
        {
            var b = new Browser();
            await b.Get("/Users/viewSafetyBlt.ashx?Id=x");
            Assert.EndsWith("/ErrorPages/Oops.aspx", b.Url.AbsolutePath);
            Assert.Contains("Oops", b.Html);
        }
    }
}
