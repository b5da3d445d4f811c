/*
 * Maps the conventional MVC route, so an empty path goes to HomeController.Index and the id
 * segment may be left out.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace MPACT
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "home", action = "index", id = UrlParameter.Optional });
        }
    }
}
