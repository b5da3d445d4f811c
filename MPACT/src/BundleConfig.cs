using System.Linq;
using System.Web;
using System.Web.Optimization;

namespace MPACT
{
    using VelteLix.GIS.WebApi;

    public class BundleConfig : IBundleConfiguration
    {
        // For more information on Bundling, visit http://go.microsoft.com/fwlink/?LinkId=254725
        public void RegisterBundles(BundleCollection bundles)
        {
            // The {version} token matches the jQuery file by its version number, so upgrading the
            // script needs no change here.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/scripts/jquery-{version}.js"));

            // The wildcards pull in both the unobtrusive adapter and the validate plugin files in
            // one bundle.
            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/scripts/jquery.unobtrusive*",
                        "~/scripts/jquery.validate*"));

            // Use the development version of Modernizr to develop with and learn from. Then, when you're
            // ready for production, use the build tool at http://modernizr.com to pick only the tests you need.
            bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
                        "~/scripts/modernizr-*",
                        "~/scripts/respond.js"));

            // Files in a style bundle are joined in Include order, so later sheets such as
            // main.css override earlier Bootstrap and Font Awesome rules.
            bundles.Add(new StyleBundle("~/content/bootstrap")
                .Include("~/content/bootstrap.css")
                .Include("~/content/bootstrap-theme.css")
                .Include("~/content/font-awesome.css")
                .Include("~/content/main.css"));

            bundles.Add(new ScriptBundle("~/bundles/bootstrap").Include(
                "~/scripts/bootstrap.js"));

            bundles.Add(new ScriptBundle("~/bundles/maps/mobile").Include(
                "~/scripts/app/maps.mobile.js"));

            bundles.Add(new ScriptBundle("~/bundles/maps").Include(
                "~/scripts/app/maps.js"));

            bundles.Add(new ScriptBundle("~/bundles/knockout").Include(
                "~/scripts/knockout*"));
        }
    }
}
