/*
 * Implementations add their bundles to the collection that they are given.
 */
using System.Web.Optimization;

namespace VelteLix.GIS.WebApi
{
    public interface IBundleConfiguration
    {
        void RegisterBundles(BundleCollection bundles);
    }
}
