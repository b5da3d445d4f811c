/*
 * Ninject bindings. Each web request gets one MPACTContext, built from the MPACTContext connection
 * string with schema web, and IRepository resolves to Repository.
 */
namespace MPACT
{
    using System.Configuration;
    using System.Data.SqlClient;

    using Ninject.Modules;
    using Ninject.Web.Common;

    using VelteLix.Contracts;
    using VelteLix.DataSources;
    using VelteLix.GIS.Infrastructure;

    using MPACT.Models;

    public class NinjectConfig : NinjectModule
    {
        public override void Load()
        {
            // Parsing through SqlConnectionStringBuilder rejects a malformed string during load,
            // and a missing entry fails on the null lookup.
            var mpactConnectionString = new SqlConnectionStringBuilder(
                ConfigurationManager.ConnectionStrings["MPACTContext"].ConnectionString);

            this.Bind<MPACTContext>().ToSelf().InRequestScope()
                .WithConstructorArgument("connectionString", mpactConnectionString.ToString())
                .WithConstructorArgument("schema", "web");
          
            this.Bind<IRepository>().To<Repository>();
        }
    }
}
