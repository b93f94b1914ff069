// Stand-in for the maker's data session (BrariVan.Core.DataAccess): the ORM and SQL Server are replaced by one
// in-memory store per process. What a session persists or deletes is kept in the session until SaveChanges().
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.Credential;

namespace BrariVan.Core.DataAccess
{
    public class DBSession : IDisposable
    {
        #region store

        private static readonly object StoreLock = new object();
        private static readonly Dictionary<Type, Dictionary<int, BusinessObject>> Store = new Dictionary<Type, Dictionary<int, BusinessObject>>();
        private static readonly Dictionary<Type, int> LastIds = new Dictionary<Type, int>();
        private static readonly Dictionary<BusinessObject, DBSession> Locks = new Dictionary<BusinessObject, DBSession>();

        /// <summary>Empties the store (tests only).</summary>
        public static void ClearStore()
        {
            lock (StoreLock)
            {
                Store.Clear();
                LastIds.Clear();
                Locks.Clear();
            }
        }

        #endregion

        private readonly List<BusinessObject> _persisted = new List<BusinessObject>();
        private readonly List<BusinessObject> _deleted = new List<BusinessObject>();
        private int _connections;

        private DBSession(SecurityCredentials credentials)
        {
            Credentials = credentials;
            IsOpen = true;
        }

        public SecurityCredentials Credentials { get; private set; }

        public bool IsOpen { get; private set; }

        public static DBSession OpenNew(SecurityCredentials credentials)
        {
            return new DBSession(credentials);
        }

        public DBSession Connect()
        {
            IsOpen = true;
            _connections++;
            return this;
        }

        public void SaveChanges()
        {
            lock (StoreLock)
            {
                foreach (BusinessObject o in _persisted)
                {
                    Table(o.GetType())[o.Id] = o;
                }
                foreach (BusinessObject o in _deleted)
                {
                    Table(o.GetType()).Remove(o.Id);
                    Locks.Remove(o);
                }
            }
            _persisted.Clear();
            _deleted.Clear();
        }

        /// <summary>Drops what was not saved and releases this session's locks.</summary>
        public void Close()
        {
            _persisted.Clear();
            _deleted.Clear();
            _connections = 0;
            Dispose();
            IsOpen = false;
        }

        /// <summary>Ends the outermost Connect() scope (or a session used without one): releases this session's
        /// locks and keeps what is not saved yet.</summary>
        public void Dispose()
        {
            if (_connections > 1)
            {
                _connections--;
                return;
            }
            _connections = 0;
            lock (StoreLock)
            {
                foreach (BusinessObject o in Locks.Where(l => l.Value == this).Select(l => l.Key).ToList())
                {
                    Locks.Remove(o);
                }
            }
        }

        #region used by the DAOs

        internal void Persist(BusinessObject o)
        {
            lock (StoreLock)
            {
                if (o.Id == 0)
                {
                    int last;
                    LastIds.TryGetValue(o.GetType(), out last);
                    o.Id = LastIds[o.GetType()] = last + 1;
                }
            }
            _deleted.Remove(o);
            if (!_persisted.Contains(o))
            {
                _persisted.Add(o);
            }
        }

        internal void Delete(BusinessObject o)
        {
            _persisted.Remove(o);
            if (!_deleted.Contains(o))
            {
                _deleted.Add(o);
            }
        }

        internal List<T> Query<T>() where T : BusinessObject
        {
            List<T> result;
            lock (StoreLock)
            {
                result = Table(typeof(T)).Values.Cast<T>().ToList();
            }
            result.AddRange(_persisted.OfType<T>().Where(o => !result.Contains(o)));
            result.RemoveAll(o => _deleted.Contains(o));
            return result.OrderBy(o => o.Id).ToList();
        }

        internal bool Lock(BusinessObject o)
        {
            lock (StoreLock)
            {
                DBSession holder;
                if (Locks.TryGetValue(o, out holder) && holder != this && holder.IsOpen)
                {
                    return false;
                }
                Locks[o] = this;
                return true;
            }
        }

        internal bool Unlock(BusinessObject o)
        {
            lock (StoreLock)
            {
                DBSession holder;
                if (!Locks.TryGetValue(o, out holder) || holder != this)
                {
                    return false;
                }
                return Locks.Remove(o);
            }
        }

        internal bool IsLockedByThis(BusinessObject o)
        {
            lock (StoreLock)
            {
                DBSession holder;
                return Locks.TryGetValue(o, out holder) && holder == this;
            }
        }

        internal bool IsLockedByOther(BusinessObject o)
        {
            lock (StoreLock)
            {
                DBSession holder;
                return Locks.TryGetValue(o, out holder) && holder != this && holder.IsOpen;
            }
        }

        private static Dictionary<int, BusinessObject> Table(Type type)
        {
            Dictionary<int, BusinessObject> table;
            if (!Store.TryGetValue(type, out table))
            {
                table = Store[type] = new Dictionary<int, BusinessObject>();
            }
            return table;
        }

        #endregion
    }
}
