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
        #region Store

        private static readonly object _storeLock = new object();
        private static readonly Dictionary<Type, Dictionary<int, BusinessObject>> _store = new Dictionary<Type, Dictionary<int, BusinessObject>>();
        private static readonly Dictionary<Type, int> _lastIds = new Dictionary<Type, int>();
        private static readonly Dictionary<Tuple<Type, int>, DBSession> _locks = new Dictionary<Tuple<Type, int>, DBSession>();

        /// <summary>Empties the store (tests only).</summary>
        public static void ClearStore()
        {
            lock (_storeLock)
            {
                _store.Clear();
                _lastIds.Clear();
                _locks.Clear();
            }
        }

        #endregion

        private readonly Dictionary<Tuple<Type, int>, BusinessObject> _persisted = new Dictionary<Tuple<Type, int>, BusinessObject>();
        private readonly HashSet<Tuple<Type, int>> _deleted = new HashSet<Tuple<Type, int>>();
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
            lock (_storeLock)
            {
                foreach (BusinessObject o in _persisted.Values)
                {
                    Table(o.GetType())[o.Id] = o;
                }
                foreach (Tuple<Type, int> key in _deleted)
                {
                    Table(key.Item1).Remove(key.Item2);
                    _locks.Remove(key);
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
            lock (_storeLock)
            {
                foreach (Tuple<Type, int> key in _locks.Where(l => l.Value == this).Select(l => l.Key).ToList())
                {
                    _locks.Remove(key);
                }
            }
        }

        #region DAO Methods

        /// <summary>Keeps the object to store on SaveChanges(), in place of any object of its type and id.</summary>
        internal void Persist(BusinessObject o)
        {
            lock (_storeLock)
            {
                if (o.Id == 0)
                {
                    int last;
                    _lastIds.TryGetValue(o.GetType(), out last);
                    o.Id = _lastIds[o.GetType()] = last + 1;
                }
            }
            _deleted.Remove(Key(o));
            _persisted[Key(o)] = o;
        }

        internal void Delete(BusinessObject o)
        {
            _persisted.Remove(Key(o));
            _deleted.Add(Key(o));
        }

        internal List<T> Query<T>() where T : BusinessObject
        {
            Dictionary<int, T> result;
            lock (_storeLock)
            {
                result = Table(typeof(T)).Values.Cast<T>().ToDictionary(o => o.Id);
            }
            foreach (T o in _persisted.Values.OfType<T>())
            {
                result[o.Id] = o;
            }
            return result.Values.Where(o => !_deleted.Contains(Key(o))).OrderBy(o => o.Id).ToList();
        }

        internal bool Lock(BusinessObject o)
        {
            lock (_storeLock)
            {
                DBSession holder;
                if (_locks.TryGetValue(Key(o), out holder) && holder != this && holder.IsOpen)
                {
                    return false;
                }
                _locks[Key(o)] = this;
                return true;
            }
        }

        internal bool Unlock(BusinessObject o)
        {
            lock (_storeLock)
            {
                DBSession holder;
                if (!_locks.TryGetValue(Key(o), out holder) || holder != this)
                {
                    return false;
                }
                return _locks.Remove(Key(o));
            }
        }

        internal bool IsLockedByThis(BusinessObject o)
        {
            lock (_storeLock)
            {
                DBSession holder;
                return _locks.TryGetValue(Key(o), out holder) && holder == this;
            }
        }

        internal bool IsLockedByOther(BusinessObject o)
        {
            lock (_storeLock)
            {
                DBSession holder;
                return _locks.TryGetValue(Key(o), out holder) && holder != this && holder.IsOpen;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>The store tells objects apart by type and id, whichever copy the caller holds.</summary>
        private static Tuple<Type, int> Key(BusinessObject o)
        {
            return Tuple.Create(o.GetType(), o.Id);
        }

        private static Dictionary<int, BusinessObject> Table(Type type)
        {
            Dictionary<int, BusinessObject> table;
            if (!_store.TryGetValue(type, out table))
            {
                table = _store[type] = new Dictionary<int, BusinessObject>();
            }
            return table;
        }

        #endregion
    }
}
