using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;
using Ninject;

namespace VelteLix.GIS.WebApi
{
    /// <summary>
    /// At start, MVC builds controllers through the site's Ninject modules, the site's bundle
    /// configurations register their bundles, and then the routes are registered.
    /// </summary>
    public class CorApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Global.asax compiles to a subclass of the site's application class.
            var site = this.GetType().BaseType.Assembly;

            var kernel = new StandardKernel();
            kernel.Load(site);
            DependencyResolver.SetResolver(kernel.TryGet, type => Enumerable.Empty<object>());

            foreach (var type in site.GetTypes().Where(t => !t.IsAbstract && typeof(IBundleConfiguration).IsAssignableFrom(t)))
            {
                ((IBundleConfiguration)Activator.CreateInstance(type)).RegisterBundles(BundleTable.Bundles);
            }

            this.RegisterRoutes(RouteTable.Routes);
        }

        protected virtual void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
        }
    }
}
