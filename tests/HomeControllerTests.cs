/*
 * Tests the home controller against the database named by the MPACTContext connection string, and
 * also against a fake repository. Each test's constructor seeds four ReportedData rows whose
 * values start with zz, with empty and null cells mixed in. Dispose deletes those rows by their id
 * range. xUnit builds and disposes a new instance for each test, so every test sees the same
 * seeded rows.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using MPACT.Controllers;
using MPACT.Models;
using MySqlConnector;
using Ninject;
using VelteLix.Contracts;
using Xunit;

namespace MPACT.Tests
{
    public class HomeControllerTests : IDisposable
    {
        public HomeControllerTests()
        {
            const string Insert = "INSERT INTO web.ReportedData (SCFId, Status, CouncilDistrict, Category) VALUES (@p0, @p1, @p2, @p3)";
            Execute(Insert, 900001, "zz Open", "zz D2", "zz C2");
            Execute(Insert, 900002, "zz Closed", "zz D1", "");
            Execute(Insert, 900003, "zz Open", "", null);
            Execute(Insert, 900004, "", null, "zz C1");
        }

        public void Dispose()
        {
            Execute("DELETE FROM web.ReportedData WHERE SCFId BETWEEN @p0 AND @p1", 900001, 900004);
        }

        internal static void Execute(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["MPACTContext"].ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }

                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void IndexListsDistinctSortedNonEmptyValuesThroughNinjectConfig()
        {
            // Loads every Ninject module in NinjectConfig's assembly, so the controller is built
            // with the repository those modules bind.
            var kernel = new StandardKernel();
            kernel.Load(typeof(NinjectConfig).Assembly);
            var home = (HomeController)kernel.TryGet(typeof(HomeController));
            var queries = ((QueryTaskViewModel)((ViewResult)home.Index()).Model).Queries;

            Assert.Equal(new[] { "Status", "CouncilDistrict", "Precinct", "Sector", "Neighborhood", "Category" }, queries.Select(q => q.Id));
            Assert.Equal(new[] { false, true, true, true, true, false }, queries.Select(q => q.IsAreaQuery));
            Assert.Equal(new[] { "Open", "", "", "", "", "" }, queries.Select(q => q.Term));
            // Every option list must hold no duplicates and no empty strings, while keeping its
            // own order.
            Assert.All(queries, q => Assert.Equal(q.Options.Distinct().Where(o => o != ""), q.Options));
            // The seeded values go in unsorted (Open before Closed, D2 before D1), so these lines
            // check the ascending sort. StartsWith would throw on a null option, so they also
            // require null values to be left out.
            Assert.Equal(new[] { "zz Closed", "zz Open" }, queries[0].Options.Where(o => o.StartsWith("zz")));
            Assert.Equal(new[] { "zz D1", "zz D2" }, queries[1].Options.Where(o => o.StartsWith("zz")));
            Assert.Equal(new[] { "zz C1", "zz C2" }, queries[5].Options.Where(o => o.StartsWith("zz")));
        }

        [Fact]
        public void DateRangeIsTheWholeWeekEndingOnTheLastSaturday()
        {
            // Steps back (day of week + 1) mod 7 days to the latest Saturday, today included. On a
            // Wednesday (3) that is 4 days back; on a Saturday it is 0.
            var saturday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 1) % 7));
            var model = new QueryTaskViewModel(null, null, null, null, null, null, null);
            Assert.Equal(saturday.AddDays(-6).ToString("MMMM dd, yyyy") + " - " + saturday.ToString("MMMM dd, yyyy"), model.DateRange);
        }

        [Fact]
        public void GuardsRejectAMissingRepositoryAndAnEmptyConnectionString()
        {
            Assert.Throws<ArgumentNullException>(() => new HomeController(null));
            Assert.Throws<ArgumentException>(() => new MPACTContext("", "web"));
        }

        [Fact]
        public void IndexGivesANullModelWhenTheRepositoryHasNoData()
        {
            Assert.Null(((ViewResult)new HomeController(new NoData()).Index()).Model);
        }

        private class NoData : IRepository
        {
            public IQueryable<T> All<T>() where T : class
            {
                return null;
            }
        }
    }
}
