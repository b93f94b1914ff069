// Stand-in for the maker's generic DAO (BrariVan.Core.DataAccess): persist, retrieve, list and delete one kind of
// business object through a DBSession over the in-memory store.
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;

namespace BrariVan.Core.DataAccess
{
    public abstract class BaseDAO<T> where T : BusinessObject
    {
        public virtual void Persist(DBSession session, T o)
        {
            session.Persist(o);
        }

        public void Update(DBSession session, T o)
        {
            session.Persist(o);
        }

        public void Delete(DBSession session, T o)
        {
            session.Delete(o);
        }

        public T Retrieve(DBSession session, object id)
        {
            int key = System.Convert.ToInt32(id);
            return session.Query<T>().FirstOrDefault(o => o.Id == key);
        }

        public List<T> FindAll(DBSession session)
        {
            return session.Query<T>();
        }

        public bool Lock(DBSession session, T o)
        {
            return session.Lock(o);
        }

        public bool Unlock(DBSession session, T o)
        {
            return session.Unlock(o);
        }

        /// <summary>Whether the session itself holds the object's lock.</summary>
        public bool IsLockedBy(DBSession session, T o)
        {
            return session.IsLockedByThis(o);
        }

        public bool IsLockedByOther(DBSession session, T o)
        {
            return session.IsLockedByOther(o);
        }

        protected static TCollection ToCollection<TCollection, TItem>(IEnumerable<TItem> items) where TCollection : List<TItem>, new()
        {
            TCollection collection = new TCollection();
            collection.AddRange(items);
            return collection;
        }
    }
}
