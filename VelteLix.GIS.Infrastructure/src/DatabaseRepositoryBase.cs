using System.Data.Entity;
using System.Linq;
using VelteLix.Contracts;

namespace VelteLix.DataSources
{
    /// <summary>
    /// A repository whose entities are the sets of one context.
    /// </summary>
    public abstract class DatabaseRepositoryBase<TContext> : IRepository
        where TContext : DbContext
    {
        private readonly TContext context;

        protected DatabaseRepositoryBase(TContext context)
        {
            this.context = context;
        }

        public IQueryable<T> All<T>() where T : class
        {
            return this.context.Set<T>();
        }
    }
}
