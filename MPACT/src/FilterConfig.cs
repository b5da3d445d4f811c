/*
 * Registration point for global MVC filters; it adds none.
 */
using System.Web;
using System.Web.Mvc;

namespace MPACT
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
        }
    }
}
