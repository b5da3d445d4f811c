/*
 * Runs the site end to end. The constructor seeds one row, starts the MPACT serve.sh script on
 * fixed ports and polls the mobile page until it answers. The test then requests the mobile page,
 * an unknown API path and three home paths. Dispose kills the server's process group and deletes
 * the seeded row.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace MPACT.Tests
{
    /// <summary>
    /// Starts the site as the README's start command does, on port 18080, and stops it after.
    /// </summary>
    public class SiteTests : IDisposable
    {
        private readonly Process site;

        public SiteTests()
        {
            HomeControllerTests.Execute("INSERT INTO web.ReportedData (SCFId, Category) VALUES (@p0, @p1)", 900010, "Site row");
            // setsid starts the script in a new session. Dispose can then signal the whole process
            // group through the negated id, which reaches the server processes that the script
            // starts as well.
            var start = new ProcessStartInfo("setsid", "bash " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../MPACT/serve.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = "18080";
            start.EnvironmentVariables["FASTCGI_PORT"] = "19000";
            this.site = Process.Start(start);
            // Tries up to 300 times, about a second apart, and stops early once the process exits
            // or the page returns 200. Connection errors are swallowed, so a server that never
            // comes up surfaces as failed asserts in the test.
            for (int i = 0; i < 300 && !this.site.HasExited; i++)
            {
                try
                {
                    if (Get("/Mobile/Default.aspx").StatusCode == HttpStatusCode.OK)
                    {
                        break;
                    }
                }
                catch (WebException)
                {
                }

                Thread.Sleep(1000);
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-- -" + this.site.Id).WaitForExit();
            HomeControllerTests.Execute("DELETE FROM web.ReportedData WHERE SCFId = @p0", 900010);
        }

        [Fact]
        public void ServesTheMobilePageTheApiAndTheHomePage()
        {
            var mobile = Get("/Mobile/Default.aspx");
            Assert.Equal(HttpStatusCode.OK, mobile.StatusCode);
            Assert.Contains("id=\"form1\"", Body(mobile));

            var api = Get("/api/nothing");
            Assert.Equal(HttpStatusCode.NotFound, api.StatusCode);
            Assert.Contains("No HTTP resource was found", Body(api));

            foreach (var path in new[] { "/", "/home", "/Home/Index" })
            {
                var home = Get(path);
                Assert.Equal(HttpStatusCode.OK, home.StatusCode);
                Assert.Contains("<option>Site row</option>", Body(home));
            }
        }

        /// <summary>
        /// Error statuses such as 404 come back as responses instead of exceptions, so callers can
        /// assert on them. Only failures with no response, such as a refused connection, propagate.
        /// </summary>
        private static HttpWebResponse Get(string path)
        {
            try
            {
                return (HttpWebResponse)WebRequest.Create("http://127.0.0.1:18080" + path).GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                return (HttpWebResponse)e.Response;
            }
        }

        private static string Body(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
