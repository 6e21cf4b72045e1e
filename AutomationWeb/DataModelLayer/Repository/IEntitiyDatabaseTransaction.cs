/*
 * Disposable transaction contract: the caller calls Commit or Rollback, then disposes it.
 */
using System;

namespace AutomationWeb.DataModelLayer.Repository
{
    public interface IEntitiyDatabaseTransaction : IDisposable
    {
        void Commit();
        void Rollback();
    }
}
