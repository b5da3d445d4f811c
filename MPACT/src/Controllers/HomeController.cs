/*
 * Serves the home page. Index loads every SCFModel record from the injected repository and
 * collects the distinct non-empty values of seven fields into sorted arrays. It passes those
 * arrays to a QueryTaskViewModel, which becomes the view's model. After each action, three app
 * settings are copied into ViewBag so views can read the map service roots. If the repository
 * returns null, the view receives a null model.
 */
using System.Web.Mvc;

namespace MPACT.Controllers
{
    using System;
    using System.Configuration;
    using System.Linq;

    using VelteLix.Contracts;
    using VelteLix.GIS.Infrastructure;
    using VelteLix.GIS.WebApi.Controllers;

    using MPACT.Models;

    public class HomeController : CorController
    {        
        /// <summary>
        /// Supplied through the constructor, which rejects null, so Index can call it without a
        /// check.
        /// </summary>
        private readonly IRepository repository;

        public HomeController(IRepository repository)
        {
            Throw.IfArgumentNull(repository, "repository");
            this.repository = repository;
        }

        protected override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            base.OnActionExecuted(filterContext);

            // A missing key gives a null ViewBag entry rather than an error.
            ViewBag.SOM1Root = ConfigurationManager.AppSettings["SOM1"];
            ViewBag.SOM2Root = ConfigurationManager.AppSettings["SOM2"];
            ViewBag.ProductionRoot = ConfigurationManager.AppSettings["ProductionMapServices"];
        }

        public ActionResult Index()
        {
            // The result is scanned once per field below, and each query filters, deduplicates and
            // sorts one column.
            var scfData = this.repository.All<SCFModel>();
            QueryTaskViewModel viewModel = null;

            if (scfData != null)
            {
                var statuses = scfData
                    .Where(x => !string.IsNullOrEmpty(x.Status))
                    .Select(x => x.Status)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                // Ratings are nullable shorts, so nulls are dropped before deduplicating: for
                // example, {3, null, 1, 3} gives {1, 3}.
                var ratings = scfData
                    .Where(x => x.Rating.HasValue)
                    .Select(x => x.Rating)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                var districts = scfData
                    .Where(x => !string.IsNullOrEmpty(x.CouncilDistrict))
                    .Select(x => x.CouncilDistrict)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                var precincts = scfData
                    .Where(x => !string.IsNullOrEmpty(x.Precinct))
                    .Select(x => x.Precinct)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                var sectors = scfData
                    .Where(x => !string.IsNullOrEmpty(x.Sector))
                    .Select(x => x.Sector)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                var hoods = scfData
                    .Where(x => !string.IsNullOrEmpty(x.Neighborhood))
                    .Select(x => x.Neighborhood)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                var categories = scfData
                    .Where(x => !string.IsNullOrEmpty(x.Category))
                    .Select(x => x.Category)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToArray();

                // The argument order must match the constructor, which assigns each array to a
                // query by position.
                viewModel = new QueryTaskViewModel(statuses, ratings, districts, precincts, sectors, hoods, categories);
            }

            return View(viewModel);
        }
    }
}
