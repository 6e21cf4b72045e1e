/*
 * Configures and starts the web app. It sets up Identity over a PostgreSQL context, MVC and Razor
 * Pages behind a global login requirement, AutoMapper, and per-request repositories. After
 * building, it creates the schema if absent and caches the Shamsi year once, so that year stays
 * fixed until restart. Requests then pass static files, routing, authentication and authorization
 * before reaching the routes.
 */
using AutomationWeb;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommenLayer.Services;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;

// This switch must be set before Npgsql is first used. It keeps DateTime mapped to timestamp
// without time zone, so values of any Kind are written unchanged.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
AppContext.SetSwitch("System.Drawing.EnableUnixSupport", true);

var builder = WebApplication.CreateBuilder(args);
// Static web assets from referenced libraries are served even outside Development, where they are
// otherwise off.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddDbContext<ApplicationDbContex>(options =>
    options.UseNpgsql(builder.Configuration.GetConnectionString("Automation_EvdenoConnectionString")));
builder.Services.AddDefaultIdentity<ApplicationUsers>(options => options.SignIn.RequireConfirmedAccount = false)
    .AddRoles<ApplicationRoles>()
    .AddEntityFrameworkStores<ApplicationDbContex>();
builder.Services.AddControllersWithViews(options =>
{
    // Every controller action requires a signed-in user unless it is marked [AllowAnonymous].
    options.Filters.Add(new AuthorizeFilter(new AuthorizationPolicyBuilder().RequireAuthenticatedUser().Build()));
    options.Filters.Add<LogUserFilter>();
});
builder.Services.AddRazorPages();
builder.Services.AddAutoMapper(cfg => cfg.AddProfile<MappingProfile>());
builder.Services.AddMemoryCache();
// Scoped services are created once per request, so the unit of work and the repositories share the
// request's scoped DbContext.
builder.Services.AddScoped<IUnitOfWork, UnitOfWork>();
builder.Services.AddScoped<ILetterRepository, LetterRepository>();
builder.Services.AddScoped<ILogRepository, LogRepository>();
builder.Services.AddScoped<IUserJobRepository, UserJobRepository>();
builder.Services.AddScoped<IUserMazraeeRepository, UserMazraeeRepository>();
builder.Services.AddScoped<IMazraeeRepository, MazraeeRepository>();
builder.Services.AddScoped<IPeymankarRepository, PeymankarRepository>();
builder.Services.AddScoped<IRoleRepository, RoleRepository>();
builder.Services.AddScoped<IUserInfoWithJobReposeitory, UserInfoWithJobReposeitory>();
builder.Services.AddScoped<IUploadFiles, UploadFiles>();

var app = builder.Build();

// A scope is needed because the DbContext is scoped. EnsureCreated builds the schema only when the
// database is missing and never alters an existing one.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<ApplicationDbContex>().Database.EnsureCreated();
}
// The crop year the controllers filter on: the current Shamsi year.
app.Services.GetRequiredService<IMemoryCache>().Set("year", ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy"));

if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/AdminArea/Home/Error", createScopeForErrors: true);
}
// Static files are served before authentication, so they need no login. Authentication and
// authorization sit after routing so they can read the chosen endpoint's metadata.
app.UseStaticFiles();
app.UseRouting();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllerRoute("areas", "{area:exists}/{controller=Dashbord}/{action=Index}/{id?}");
// The area default makes "/" resolve to AdminArea's Home/Index.
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}", new { area = "AdminArea" });
app.MapRazorPages();
app.Run();

public partial class Program
{
}
