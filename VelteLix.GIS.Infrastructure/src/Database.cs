using System.Data.Entity;

namespace VelteLix.DataSources
{
    /// <summary>
    /// An Entity Framework context over a connection string; its tables default to the given schema.
    /// </summary>
    public class Database : DbContext
    {
        private readonly string schema;

        public Database(string connectionString, string schema)
            : base(connectionString)
        {
            this.schema = schema;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema(this.schema);
        }
    }
}
