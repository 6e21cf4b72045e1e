/*
 * Checks that an anonymous request to an admin page is redirected to the Identity log-in page, and
 * that this page shows a password field.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFactory _app;

        public StartTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task AnonymousVisitorIsSentToTheLogInPage()
        {
            // Auto-redirect is off, so the test sees the redirect response and its Location header
            // instead of the page they lead to.
            var browser = new Browser(_app.CreateClient(new Microsoft.AspNetCore.Mvc.Testing.WebApplicationFactoryClientOptions { AllowAutoRedirect = false }));
            var response = await browser.Client.GetAsync("/AdminArea/OfficeChart");
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Contains("/Identity/Account/Login", response.Headers.Location.ToString());
            Assert.Contains("Input.Password", await browser.Page("/Identity/Account/Login"));
        }
    }
}
