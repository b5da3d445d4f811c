/*
 * Application class whose RegisterRoutes override also runs this project's startup steps after the
 * base routes. The steps run in order: global filters, the precompiled view engine, Web API
 * routes, then MVC routes.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Optimization;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Mvc;

namespace MPACT
{
    using VelteLix.GIS.WebApi;

    public class MvcApplication : CorApplication
    {
        protected override void RegisterRoutes(RouteCollection routes)
        {
            base.RegisterRoutes(routes);
            // Runs once at application start, so the start-up steps that nothing else calls go here.
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            // Start reads HttpContext.Current.Request, so a current HTTP context must exist when
            // this runs.
            App_Start.RazorGeneratorMvcStart.Start();
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            RouteConfig.RegisterRoutes(routes);
        }
    }
}
