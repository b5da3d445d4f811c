/*
 * An abstract MVC controller base that adds no members of its own.
 */
using System.Web.Mvc;

namespace VelteLix.GIS.WebApi.Controllers
{
    public abstract class CorController : Controller
    {
    }
}
