/*
 * Builds every concrete MVC controller in the application from the application's registered
 * services. A constructor that asks for an unregistered type therefore fails here, before any
 * request reaches it.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using Xunit;

namespace AutomationWeb.Tests
{
    [Collection("app")]
    public class ServicesTests
    {
        private readonly AppFactory _app;

        public ServicesTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public void EveryControllerIsBuiltFromTheProgramsServices()
        {
            var controllers = typeof(Program).Assembly.GetTypes().Where(t => typeof(Controller).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            // Requiring more than 60 catches a reflection query that silently finds no
            // controllers.
            Assert.True(controllers.Count > 60);
            using (var scope = _app.Services.CreateScope())
            {
                foreach (Type controller in controllers)
                {
                    // ActivatorUtilities resolves each constructor parameter from the scope and
                    // throws when one cannot be resolved.
                    Assert.NotNull(ActivatorUtilities.CreateInstance(scope.ServiceProvider, controller));
                }
            }
        }
    }
}
