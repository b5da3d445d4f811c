using System.Data.Entity;

namespace MPACT.Models
{
    using VelteLix.DataSources;
    using VelteLix.GIS.Infrastructure;

    /// <summary>
    /// Represents the Entity Framework context that is used to access the underlying MPACT tables/views.
    /// </summary>
    public class MPACTContext : Database
    {
        private static string schema = "web";

        /// <summary>
        /// The connection string must be non-empty; it is checked before the base constructor runs.
        /// </summary>
        public MPACTContext(string connectionString, string schema)
            : base(Preconditions.CheckNotNullOrEmpty(connectionString, "connectionString"), schema)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // SCFModel rows map to the ReportedData table under the "web" schema.
            modelBuilder.Entity<SCFModel>().ToTable("ReportedData", schema);
        }
    }
}
