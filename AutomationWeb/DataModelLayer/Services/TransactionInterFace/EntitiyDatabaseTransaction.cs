using AutomationWeb.DataModelLayer.Repository;
using Microsoft.EntityFrameworkCore.Storage;

namespace AutomationWeb.DataModelLayer.Services.TransactionInterFace
{
    /// <summary>
    /// A database transaction opened on the unit of work's context; disposing it without Commit
    /// leaves the work uncommitted.
    /// </summary>
    public class EntitiyDatabaseTransaction : IEntitiyDatabaseTransaction
    {
        private readonly IDbContextTransaction _transaction;

        public EntitiyDatabaseTransaction(ApplicationDbContex context)
        {
            _transaction = context.Database.BeginTransaction();
        }

        public void Commit()
        {
            _transaction.Commit();
        }

        public void Rollback()
        {
            _transaction.Rollback();
        }

        public void Dispose()
        {
            _transaction.Dispose();
        }
    }
}
