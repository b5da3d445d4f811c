/*
 * Puts a view engine backed by this assembly's precompiled views first in the engine list, and
 * also registers it for WebPages start-page lookups.
 */
using System.Web;
using System.Web.Mvc;
using RazorGenerator.Mvc;
using System.Web.WebPages;

namespace MPACT.App_Start
{
    public static class RazorGeneratorMvcStart
    {
        public static void Start()
        {
            // For local requests, on-disk view files are used when they are newer than the
            // compiled views.
            var engine = new PrecompiledMvcEngine(typeof(RazorGeneratorMvcStart).Assembly)
            {
                UsePhysicalViewsIfNewer = HttpContext.Current.Request.IsLocal
            };

            ViewEngines.Engines.Insert(0, engine);

            // StartPage lookups are done by WebPages. 
            VirtualPathFactoryManager.RegisterVirtualPathFactory(engine);
        }
    }
}
