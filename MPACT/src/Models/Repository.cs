/*
 * Repository over MPACTContext; all query behaviour comes from the generic database repository
 * base.
 */
using System.Data.Entity;
using VelteLix.DataSources;
using VelteLix.GIS.Infrastructure;

namespace MPACT.Models
{
    public class Repository : DatabaseRepositoryBase<MPACTContext>
    {
        public Repository(MPACTContext context)
            : base(context)
        {
        }
    }
}
