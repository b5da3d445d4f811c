/*
 * Gives a queryable sequence over all stored entities of a type.
 */
using System.Linq;

namespace VelteLix.Contracts
{
    public interface IRepository
    {
        IQueryable<T> All<T>() where T : class;
    }
}
