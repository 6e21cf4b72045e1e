using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using System;
using System.Linq;
using Xunit;

namespace AutomationWeb.Tests
{
    public class ConvertDateTimeTests
    {
        [Theory]
        [InlineData("1300/01/01", 1921, 3, 21)]
        [InlineData("۱۴۰۰/۰۱/۰۱", 2021, 3, 21)]
        public void ShamsiTextBecomesItsGregorianDate(string shamsi, int year, int month, int day)
        {
            Assert.Equal(new DateTime(year, month, day), ConvertDateTime.ConvertShamsiToMiladi(shamsi));
        }

        [Theory]
        [InlineData("1300/01/01")]
        [InlineData("1500/01/01")]
        public void ShamsiDateSurvivesTheRoundTrip(string shamsi)
        {
            Assert.Equal(shamsi, ConvertDateTime.ConvertMiladiToShamsi(ConvertDateTime.ConvertShamsiToMiladi(shamsi), "yyyy/MM/dd"));
        }
    }

    [Collection("app")]
    public class GenericClassTests
    {
        private readonly AppFactory _app;

        public GenericClassTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public void GetFiltersOrdersAndIncludes()
        {
            string prefix = "gc-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var context = _app.NewContext())
            {
                var user = new ApplicationUsers { UserName = prefix, UserFirstName = "a", UserFamily = "b" };
                context.Users.Add(user);
                foreach (int level in new[] { 3, 1, 2 })
                {
                    context.Tbl_Jobs.Add(new JobsChart { JobsChartName = prefix + level, JobsChartLevel = level });
                }
                context.SaveChanges();
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = user.Id, jobsChartID = context.Tbl_Jobs.First(j => j.JobsChartName == prefix + 2).jobsChartID, StstusEntesabJob = true });
                context.SaveChanges();
            }
            using (var context = _app.NewContext())
            {
                var jobs = new GenericClass<JobsChart>(context).Get(j => j.JobsChartName.StartsWith(prefix), q => q.OrderBy(j => j.JobsChartLevel));
                Assert.Equal(new[] { 1, 2, 3 }, jobs.Select(j => j.JobsChartLevel));
            }
            using (var context = _app.NewContext())
            {
                var assignment = new GenericClass<EntesabJabUser>(context).Get(e => e.Users.UserName == prefix, null, "Jobs").Single();
                Assert.Equal(prefix + 2, assignment.Jobs.JobsChartName);
                Assert.Null(new GenericClass<EntesabJabUser>(context).Get(e => e.Users.UserName == prefix).Single().Users);
            }
        }

        [Fact]
        public void UpdateTakesAFormCopyOfARowAlreadyRead()
        {
            int id;
            using (var context = _app.NewContext())
            {
                var office = new Office { OfficeChartName = "before", OfficeChartLevel = 1 };
                context.Tbl_Office.Add(office);
                context.SaveChanges();
                id = office.OfficeChartID;
            }
            using (var context = _app.NewContext())
            {
                var offices = new GenericClass<Office>(context);
                offices.GetById(id);
                offices.Update(new Office { OfficeChartID = id, OfficeChartName = "after", OfficeChartLevel = 1 });
                context.SaveChanges();
            }
            using (var context = _app.NewContext())
            {
                Assert.Equal("after", new GenericClass<Office>(context).GetById(id).OfficeChartName);
                new GenericClass<Office>(context).DeleteById(id);
                context.SaveChanges();
                Assert.Empty(new GenericClass<Office>(context).Get(o => o.OfficeChartID == id));
            }
        }
    }
}
