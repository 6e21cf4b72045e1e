using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// The repository every UnitOfWork property hands out: reads, adds, updates and removes rows of
    /// one type on the unit's context. Nothing is written until IUnitOfWork.save().
    /// </summary>
    public class GenericClass<T> where T : class
    {
        private readonly ApplicationDbContex _context;
        private readonly DbSet<T> _table;

        public GenericClass(ApplicationDbContex context)
        {
            _context = context;
            _table = context.Set<T>();
        }

        /// <summary>
        /// Rows that pass the filter, with one navigation included when its name is given, in the
        /// order given.
        /// </summary>
        public IEnumerable<T> Get(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includes = "")
        {
            IQueryable<T> query = _table;
            if (filter != null)
            {
                query = query.Where(filter);
            }
            if (!string.IsNullOrEmpty(includes))
            {
                query = query.Include(includes);
            }
            if (orderBy != null)
            {
                query = orderBy(query);
            }
            return query.ToList();
        }

        public T GetById(object id)
        {
            return _table.Find(id);
        }

        public void Create(T entity)
        {
            _table.Add(entity);
        }

        /// <summary>
        /// Marks the row modified. A row already tracked under the same key is replaced by the given
        /// one, so an edit posted from a form can follow a GetById in the same request.
        /// </summary>
        public void Update(T entity)
        {
            var entry = _context.Entry(entity);
            if (entry.State == EntityState.Detached)
            {
                var key = _context.Model.FindEntityType(typeof(T)).FindPrimaryKey();
                if (key != null)
                {
                    var keyValues = key.Properties.Select(p => entry.Property(p.Name).CurrentValue).ToArray();
                    var tracked = _context.ChangeTracker.Entries<T>().FirstOrDefault(e => e.Entity != entity && key.Properties.Select(p => e.Property(p.Name).CurrentValue).SequenceEqual(keyValues));
                    if (tracked != null)
                    {
                        tracked.State = EntityState.Detached;
                    }
                }
                _table.Attach(entity);
            }
            entry.State = EntityState.Modified;
        }

        public void DeleteById(object id)
        {
            T entity = _table.Find(id);
            if (entity != null)
            {
                _table.Remove(entity);
            }
        }
    }
}
