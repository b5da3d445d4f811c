// Stand-in for System.Web.Optimization, which no registry here serves: it holds the bundles that
// the site registers, and serves none of them.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public class BundleCollection : List<Bundle>
    {
    }

    public class Bundle
    {
        public Bundle(string virtualPath)
        {
            this.Path = virtualPath;
        }

        public string Path { get; }

        public List<string> Files { get; } = new List<string>();

        public Bundle Include(params string[] virtualPaths)
        {
            this.Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath)
        {
        }
    }
}
