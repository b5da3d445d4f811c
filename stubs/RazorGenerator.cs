// Stand-in for RazorGenerator.Mvc, which no registry here serves, nor its precompiler: the site's
// views are its physical .cshtml files, compiled at run time and found without regard to case.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    public class PrecompiledMvcEngine : RazorViewEngine, IVirtualPathFactory
    {
        public PrecompiledMvcEngine(Assembly assembly)
        {
        }

        /// <summary>
        /// With no precompiled views, the physical ones are always used.
        /// </summary>
        public bool UsePhysicalViewsIfNewer { get; set; }

        public bool Exists(string virtualPath)
        {
            return Resolve(virtualPath) != null;
        }

        public object CreateInstance(string virtualPath)
        {
            return BuildManager.CreateInstanceFromVirtualPath(Resolve(virtualPath), typeof(object));
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return this.Exists(virtualPath);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return base.CreateView(controllerContext, Resolve(viewPath), Resolve(masterPath) ?? masterPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return base.CreatePartialView(controllerContext, Resolve(partialPath));
        }

        /// <summary>
        /// The virtual path of the file whose name matches, ignoring case, or null.
        /// </summary>
        private static string Resolve(string virtualPath)
        {
            if (string.IsNullOrEmpty(virtualPath) || !virtualPath.StartsWith("~/"))
            {
                return null;
            }

            string root = HostingEnvironment.MapPath("~/");
            string path = root;
            foreach (var part in virtualPath.Substring(2).Split('/'))
            {
                path = Directory.Exists(path) ? Directory.GetFileSystemEntries(path)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, System.StringComparison.OrdinalIgnoreCase)) : null;
                if (path == null)
                {
                    return null;
                }
            }

            return "~/" + path.Substring(root.Length).TrimStart('/');
        }
    }
}
