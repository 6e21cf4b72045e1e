using AutomationWeb.DataModelLayer;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// The real program on a database of its own (automationweb_tests, or AUTOMATION_TEST_DB where
    /// set), made anew for each run.
    /// </summary>
    public class AppFactory : WebApplicationFactory<Program>
    {
        public static readonly string ConnectionString = "Host=localhost;Port=5432;Database=" + (Environment.GetEnvironmentVariable("AUTOMATION_TEST_DB") ?? "automationweb_tests") + ";Username=automation;Password=automation";

        static AppFactory()
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            using (var context = new ApplicationDbContex(new DbContextOptionsBuilder<ApplicationDbContex>().UseNpgsql(ConnectionString).Options))
            {
                context.Database.EnsureDeleted();
            }
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:Automation_EvdenoConnectionString", ConnectionString);
            builder.UseEnvironment("Development");
        }

        /// <summary>
        /// The controllers read signatures and templates from paths relative to the working
        /// directory, as the program does when started from its folder.
        /// </summary>
        protected override void ConfigureClient(HttpClient client)
        {
            Directory.SetCurrentDirectory(Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath);
            base.ConfigureClient(client);
        }

        public T Scoped<T>(Func<IServiceProvider, T> work)
        {
            using (var scope = Services.CreateScope())
            {
                return work(scope.ServiceProvider);
            }
        }

        /// <summary>
        /// A context on the test database; the program is started first, since it makes the schema.
        /// </summary>
        public ApplicationDbContex NewContext()
        {
            Services.GetRequiredService<IWebHostEnvironment>();
            return new ApplicationDbContex(new DbContextOptionsBuilder<ApplicationDbContex>().UseNpgsql(ConnectionString).Options);
        }

        /// <summary>
        /// A browser signed in as a new user registered through the program's own register and
        /// log-in pages, of this host or of the one given.
        /// </summary>
        public async Task<Browser> SignedIn(string userName, WebApplicationFactory<Program> host = null)
        {
            var browser = new Browser((host ?? this).CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false }));
            string email = userName + "@example.com";
            var register = await browser.PostForm("/Identity/Account/Register", new Dictionary<string, string>
            {
                ["Input.Email"] = email,
                ["Input.Password"] = "Pass#word1",
                ["Input.ConfirmPassword"] = "Pass#word1"
            });
            Assert.Equal(HttpStatusCode.Redirect, register.StatusCode);
            await browser.Client.GetAsync("/Identity/Account/Logout");
            var login = await browser.PostForm("/Identity/Account/Login", new Dictionary<string, string>
            {
                ["Input.Email"] = email,
                ["Input.Password"] = "Pass#word1"
            });
            Assert.Equal(HttpStatusCode.Redirect, login.StatusCode);
            browser.UserId = Scoped(s => s.GetRequiredService<ApplicationDbContex>().Users.Single(u => u.Email == email).Id);
            return browser;
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFactory>
    {
    }

    /// <summary>
    /// An HTTP client that posts forms as a browser does: the form page is read first for its
    /// antiforgery token.
    /// </summary>
    public class Browser
    {
        public Browser(HttpClient client)
        {
            Client = client;
        }

        public HttpClient Client { get; }
        public string UserId { get; set; }

        public async Task<string> Page(string url)
        {
            var response = await Client.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The page a redirect leads to, its HTML entities decoded.
        /// </summary>
        public async Task<string> Follow(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            return WebUtility.HtmlDecode(await Page(response.Headers.Location.ToString()));
        }

        public async Task<HttpResponseMessage> PostForm(string url, IDictionary<string, string> fields, string formUrl = null)
        {
            string form = await Page(formUrl ?? url);
            var values = new Dictionary<string, string>(fields)
            {
                ["__RequestVerificationToken"] = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value
            };
            return await Client.PostAsync(url, new FormUrlEncodedContent(values));
        }

        /// <summary>
        /// A post as the pages' scripts send it: the layout's antiforgery token in the
        /// RequestVerificationToken header.
        /// </summary>
        public async Task<HttpResponseMessage> Post(string url, IEnumerable<KeyValuePair<string, string>> fields)
        {
            _token ??= Regex.Match(await Page("/AdminArea/Dashbord/Index"), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) };
            request.Headers.Add("RequestVerificationToken", _token);
            return await Client.SendAsync(request);
        }

        private string _token;

        /// <summary>
        /// A PDF's text where it is given as replacement text: each /ActualText &lt;FEFF…&gt; string, UTF-16BE.
        /// </summary>
        public static string PdfText(byte[] pdf)
        {
            var texts = Regex.Matches(Encoding.Latin1.GetString(pdf), "/ActualText <FEFF([0-9A-Fa-f]*)>");
            return string.Join("\n", texts.Select(m => Encoding.BigEndianUnicode.GetString(Convert.FromHexString(m.Groups[1].Value))));
        }
    }
}
