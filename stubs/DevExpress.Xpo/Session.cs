// Stand-in for the sessions of DevExpress XPO (Session, UnitOfWork, XpoDefault): a session keeps
// one object per row (identity map), loads objects of a class with their subclasses, evaluates
// criteria in memory over the loaded candidates (so persistent and computed properties behave
// the same), keeps associations in step, and writes through FirebirdStore. A plain Session
// writes on Save (with the object's aggregated members) and Delete; a UnitOfWork collects new, changed and deleted objects and writes them
// in one transaction on CommitChanges. See README.md, section "Stand-ins in stubs/".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Exceptions;
using DevExpress.Xpo.Generators;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using FirebirdSql.Data.FirebirdClient;

namespace DevExpress.Xpo
{
    /// <summary>A database behind sessions; GetDataLayer makes one from a connection string.</summary>
    public interface IDataLayer : IDisposable
    {
        /// <summary>
        /// This stub's IDataLayer declares only AutoCreateOption, while XPO's IDataLayer also
        /// exposes the dictionary, the connection and the data access members.
        /// </summary>
        AutoCreateOption AutoCreateOption { get; }
    }

    public enum PersistentCriteriaEvaluationBehavior { BeforeTransaction, InTransaction }

    public enum OptimisticLockingReadBehavior { Default, Ignore, ReloadObject, Mixed, ThrowException, MergeCollisionThrowException }

    public enum LockingOption { None, Optimistic }

    public class SessionManipulationEventArgs : EventArgs
    {
        public SessionManipulationEventArgs(Session session) { Session = session; }
        public Session Session { get; private set; }
    }

    public static class XpoDefault
    {
        private static Session session;

        private static string connectionString;
        private static IDataLayer dataLayer;

        public static string ConnectionString {
            get { return connectionString; }
            set { connectionString = value; ForgetSharedDataLayers(); }
        }

        public static IDataLayer DataLayer {
            get { return dataLayer; }
            set { dataLayer = value; ForgetSharedDataLayers(); }
        }

        public static Session Session {
            get { return session ?? (session = new Session()); }
            set { session = value; }
        }

        private static readonly Dictionary<string, IDataLayer> shared = new Dictionary<string, IDataLayer>();

        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            // The stub always builds a FirebirdStore, whatever provider the connection string
            // names, while XPO's GetDataLayer picks the provider from the connection string.
            return new FirebirdStore(connectionString, autoCreateOption);
        }

        internal static void ForgetSharedDataLayers()
        {
            lock (shared) shared.Clear();
        }

        // Sessions made without a data layer share one per connection string, with its schema knowledge.
        internal static IDataLayer GetSharedDataLayer(string connectionString)
        {
            lock (shared) {
                IDataLayer layer;
                string key = connectionString ?? "";
                if (!shared.TryGetValue(key, out layer)) shared[key] = layer = GetDataLayer(connectionString, AutoCreateOption.DatabaseAndSchema);
                return layer;
            }
        }
    }

    public class Session : IDisposable, System.ComponentModel.ISupportInitialize
    {
        [ThreadStatic] internal static bool creatingForLoad;
        private IDataLayer dataLayer;
        private readonly Dictionary<XPClassInfo, Dictionary<object, XPBaseObject>> identity = new Dictionary<XPClassInfo, Dictionary<object, XPBaseObject>>();
        internal readonly List<XPBaseObject> newObjects = new List<XPBaseObject>();
        internal readonly List<XPBaseObject> pending = new List<XPBaseObject>();
        internal readonly Dictionary<string, LinkOp> linkOps = new Dictionary<string, LinkOp>();
        // objects taken out of an aggregated collection, with the owner that saves them
        private readonly Dictionary<XPBaseObject, XPBaseObject> removedFrom = new Dictionary<XPBaseObject, XPBaseObject>();
        private readonly List<WeakReference> trackedCollections = new List<WeakReference>();
        private int loadingDepth;
        private bool explicitTransaction;
        private static readonly Random random = new Random();

        public Session() { LockingOption = LockingOption.Optimistic; }

        public Session(IDataLayer layer) : this() { dataLayer = layer; }

        public static Session DefaultSession { get { return XpoDefault.Session; } }

        public IDataLayer DataLayer {
            get {
                if (dataLayer == null)
                    dataLayer = XpoDefault.DataLayer ?? XpoDefault.GetSharedDataLayer(XpoDefault.ConnectionString);
                return dataLayer;
            }
        }

        internal FirebirdStore Store {
            get {
                FirebirdStore store = DataLayer as FirebirdStore;
                if (store == null) throw new InvalidOperationException("The session has no Firebird data layer.");
                return store;
            }
        }

        public OptimisticLockingReadBehavior OptimisticLockingReadBehavior { get; set; }

        public LockingOption LockingOption { get; set; }

        public bool IsObjectsLoading { get { return loadingDepth > 0; } }

        /// <summary>True inside BeginTransaction/CommitTransaction; always true for a unit of work.</summary>
        public virtual bool InTransaction { get { return explicitTransaction; } }

        internal virtual bool Batching { get { return explicitTransaction; } }

        public void BeginTransaction() { explicitTransaction = true; }

        public virtual void CommitTransaction()
        {
            Flush(new List<XPBaseObject>(pending), new List<LinkOp>(linkOps.Values));
            explicitTransaction = false;
        }

        public virtual void RollbackTransaction()
        {
            DropChanges();
            explicitTransaction = false;
        }

        internal void DropChanges()
        {
            pending.Clear();
            linkOps.Clear();
            newObjects.Clear();
        }

        public NestedUnitOfWork BeginNestedUnitOfWork() { return new NestedUnitOfWork(this); }

        /// <summary>Creates the tables of every persistent class loaded now (or of the given ones).</summary>
        public void UpdateSchema(params Type[] types)
        {
            if (types == null || types.Length == 0) types = XPDictionary.GetKnownTypes().ToArray();
            foreach (Type t in types) Store.EnsureClass(XPDictionary.GetClassInfo(t));
        }

        public void Disconnect()
        {
            FbConnection.ClearAllPools();
            XpoDefault.ForgetSharedDataLayers();
        }

        public void DropCache()
        {
            identity.Clear();
            trackedCollections.Clear();
        }

        public virtual void Dispose() { DropCache(); }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        protected virtual void OnBeforeCommitNestedUnitOfWork(SessionManipulationEventArgs e) { }
        protected virtual void OnAfterCommitNestedUnitOfWork(SessionManipulationEventArgs e) { }
        internal void RaiseBeforeCommitNested(SessionManipulationEventArgs e) { OnBeforeCommitNestedUnitOfWork(e); }
        internal void RaiseAfterCommitNested(SessionManipulationEventArgs e) { OnAfterCommitNestedUnitOfWork(e); }

        public override string ToString() { return GetType().Name + "#" + GetHashCode(); }

        // ---- finding objects ----

        public T GetObjectByKey<T>(object key) { return GetObjectByKey<T>(key, false); }

        public T GetObjectByKey<T>(object key, bool alwaysGetFromDb)
        {
            object o = GetObjectByKey(XPDictionary.GetClassInfo(typeof(T)), key, alwaysGetFromDb);
            return o is T ? (T)o : default(T);
        }

        public object GetObjectByKey(Type classType, object key) { return GetObjectByKey(XPDictionary.GetClassInfo(classType), key, false); }

        internal virtual XPBaseObject GetObjectByKey(XPClassInfo info, object key, bool alwaysGetFromDb)
        {
            if (key == null) return null;
            XPMemberInfo keyMember = info.KeyProperty;
            key = SqlTypes.FromDb(SqlTypes.ToDb(key), keyMember.StorageType);
            if (Batching)
                foreach (XPBaseObject n in newObjects)
                    if (info.ClassType.IsInstanceOfType(n) && Equals(keyMember.GetValue(n), key)) return n;
            XPBaseObject found = FindInIdentity(info, key);
            if (found != null && !alwaysGetFromDb) return info.ClassType.IsInstanceOfType(found) ? found : null;
            List<XPClassInfo> chain = info.TableChain;
            List<XPBaseObject> list = LoadObjects(info, FirebirdStore.Alias(0) + "." + SqlTypes.Quote(keyMember.MappingField) + " = @p0", new object[] { key }, true, alwaysGetFromDb);
            return list.Count > 0 ? list[0] : null;
        }

        internal XPBaseObject FindInIdentity(XPClassInfo info, object key)
        {
            Dictionary<object, XPBaseObject> map;
            XPBaseObject o;
            if (identity.TryGetValue(info.Root, out map) && map.TryGetValue(key, out o)) return o;
            return null;
        }

        public T FindObject<T>(CriteriaOperator criteria) { return FindObject<T>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, criteria); }

        public T FindObject<T>(PersistentCriteriaEvaluationBehavior behavior, CriteriaOperator criteria)
        {
            List<object> found = Query(XPDictionary.GetClassInfo(typeof(T)), criteria, behavior, false);
            return found.Count > 0 ? (T)found[0] : default(T);
        }

        /// <summary>The objects of a class (and subclasses) that fit the criteria.</summary>
        internal List<object> Query(XPClassInfo info, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior, bool selectDeleted)
        {
            List<object> result = new List<object>();
            object[] args;
            bool exact;
            string where = SqlCriteria.Translate(info, criteria, out args, out exact);
            foreach (XPBaseObject o in LoadObjects(info, where, args, selectDeleted, false)) {
                // Rows read as they are stored fit an exact condition already.
                bool asStored = exact && ReadsRowsDirectly && !o.isModified && !HasLinkChanges(o);
                if ((selectDeleted || !o.IsDeleted) && (asStored || CriteriaEvaluator.Fit(o, criteria))) result.Add(o);
            }
            // Objects changed in this session are judged by their values here, not by their rows.
            if (where != null) {
                foreach (XPBaseObject o in SessionObjects(info.ClassType))
                    if (!o.isNew && (o.isModified || HasLinkChanges(o)) && (selectDeleted || !o.IsDeleted) && !result.Contains(o) && CriteriaEvaluator.Fit(o, criteria)) result.Add(o);
            }
            if (behavior == PersistentCriteriaEvaluationBehavior.InTransaction || Batching) {
                foreach (XPBaseObject n in newObjects.ToArray())
                    if (info.ClassType.IsInstanceOfType(n) && !n.IsDeleted && !result.Contains(n) && CriteriaEvaluator.Fit(n, criteria)) result.Add(n);
            }
            return result;
        }

        /// <summary>Reads the rows of a class that fit the SQL condition and returns their objects.</summary>
        internal virtual List<XPBaseObject> LoadObjects(XPClassInfo info, string where, object[] args, bool includeDeleted, bool forceReload)
        {
            List<XPBaseObject> result = new List<XPBaseObject>();
            FirebirdStore store = Store;
            store.EnsureClass(info);
            XPClassInfo root = info.Root;
            if (!store.TableExists(info)) return result;
            bool typed = store.HasObjectType(root);
            List<KeyValuePair<Type, int>> types = typed
                ? store.GetStoredTypes(info, BaseCondition(info, where, includeDeleted), args ?? new object[0])
                : new List<KeyValuePair<Type, int>> { new KeyValuePair<Type, int>(info.ClassType, 0) };
            List<KeyValuePair<XPBaseObject, KeyValuePair<XPMemberInfo, object>>> references = new List<KeyValuePair<XPBaseObject, KeyValuePair<XPMemberInfo, object>>>();
            List<XPBaseObject> created = new List<XPBaseObject>();
            loadingDepth++;
            try {
                using (FbConnection con = store.Open()) {
                    foreach (KeyValuePair<Type, int> t in types) {
                        XPClassInfo ci = XPDictionary.GetClassInfo(t.Key);
                        foreach (XPClassInfo tc in ci.TableChain) store.EnsureClass(tc);
                        List<XPClassInfo> chain = ci.TableChain;
                        List<XPMemberInfo> columns = new List<XPMemberInfo>();
                        StringBuilder sql = new StringBuilder("SELECT ");
                        sql.Append(FirebirdStore.ColumnRef(chain, ci.KeyProperty));
                        sql.Append(root.HasOptimisticLocking ? ", t0.\"OptimisticLockField\"" : ", NULL");
                        sql.Append(root.HasDeferredDeletion ? ", t0.\"GCRecord\"" : ", NULL");
                        foreach (XPClassInfo tc in chain)
                            foreach (XPMemberInfo m in tc.OwnColumns)
                                if (!m.IsDelayed) { columns.Add(m); sql.Append(", ").Append(FirebirdStore.ColumnRef(chain, m)); }
                        sql.Append(" FROM ").Append(FirebirdStore.FromClause(chain)).Append(" WHERE ").Append(BaseCondition(info, where, includeDeleted));
                        if (typed) sql.Append(" AND t0.\"ObjectType\" = ").Append(t.Value);
                        using (FbCommand cmd = FirebirdStore.Command(con, null, sql.ToString(), args ?? new object[0]))
                        using (FbDataReader r = cmd.ExecuteReader()) {
                            while (r.Read()) {
                                object key = SqlTypes.FromDb(r.GetValue(0), ci.KeyProperty.StorageType);
                                object lockValue = r.GetValue(1);
                                int? gc = r.IsDBNull(2) ? (int?)null : Convert.ToInt32(r.GetValue(2));
                                XPBaseObject obj = FindInIdentity(root, key);
                                bool fill;
                                if (obj == null) {
                                    obj = CreateForLoad(t.Key);
                                    ci.KeyProperty.SetValue(obj, key);
                                    AddToIdentity(root, key, obj);
                                    created.Add(obj);
                                    fill = true;
                                } else {
                                    int lockNow = lockValue is DBNull ? 0 : Convert.ToInt32(lockValue);
                                    fill = !obj.isModified && !obj.isNew && (forceReload || lockNow != obj.lockField || gc != obj.gcRecord);
                                    if (fill) { obj.isLoading = true; obj.ForgetDelayedValues(); }
                                }
                                if (fill) {
                                    obj.lockField = lockValue is DBNull ? 0 : Convert.ToInt32(lockValue);
                                    obj.gcRecord = gc;
                                    for (int i = 0; i < columns.Count; i++) {
                                        XPMemberInfo m = columns[i];
                                        object raw = r.GetValue(3 + i);
                                        if (m.Kind == MemberKind.Reference) {
                                            object refKey = SqlTypes.FromDb(raw, m.StorageType);
                                            references.Add(new KeyValuePair<XPBaseObject, KeyValuePair<XPMemberInfo, object>>(obj, new KeyValuePair<XPMemberInfo, object>(m, refKey)));
                                        } else {
                                            object v = SqlTypes.FromDb(raw, m.Converter != null ? m.Converter.StorageType : m.MemberType);
                                            if (m.Converter != null) v = m.Converter.ConvertFromStorageType(v);
                                            m.SetValue(obj, v);
                                        }
                                    }
                                    if (!created.Contains(obj)) created.Add(obj);
                                }
                                if (!result.Contains(obj)) result.Add(obj);
                            }
                        }
                    }
                }
                foreach (KeyValuePair<XPBaseObject, KeyValuePair<XPMemberInfo, object>> rf in references) {
                    XPMemberInfo m = rf.Value.Key;
                    object target = rf.Value.Value == null ? null : GetObjectByKey(XPDictionary.GetClassInfo(m.ReferenceType), rf.Value.Value, false);
                    m.SetValue(rf.Key, target);
                }
            } finally {
                loadingDepth--;
                foreach (XPBaseObject o in created) o.isLoading = false;
            }
            foreach (XPBaseObject o in created) o.FireLoaded();
            return result;
        }

        private static string BaseCondition(XPClassInfo info, string where, bool includeDeleted)
        {
            string condition = "1 = 1";
            if (!includeDeleted && info.Root.HasDeferredDeletion) condition += " AND t0.\"GCRecord\" IS NULL";
            if (!string.IsNullOrEmpty(where)) condition += " AND (" + where + ")";
            return condition;
        }

        /// <summary>False where objects carry a parent session's unsaved values.</summary>
        internal virtual bool ReadsRowsDirectly { get { return true; } }

        private bool HasLinkChanges(XPBaseObject o)
        {
            foreach (LinkOp op in linkOps.Values) if (ReferenceEquals(op.Owner, o) || ReferenceEquals(op.Element, o)) return true;
            return false;
        }

        internal XPBaseObject CreateForLoad(Type type)
        {
            bool old = creatingForLoad;
            creatingForLoad = true;
            try {
                return (XPBaseObject)Activator.CreateInstance(type, new object[] { this });
            } finally {
                creatingForLoad = old;
            }
        }

        internal void AddToIdentity(XPClassInfo root, object key, XPBaseObject obj)
        {
            Dictionary<object, XPBaseObject> map;
            if (!identity.TryGetValue(root, out map)) identity[root] = map = new Dictionary<object, XPBaseObject>();
            map[key] = obj;
        }

        internal virtual IEnumerable<XPBaseObject> SessionObjects(Type type)
        {
            List<XPBaseObject> list = new List<XPBaseObject>();
            foreach (KeyValuePair<XPClassInfo, Dictionary<object, XPBaseObject>> kv in identity)
                foreach (XPBaseObject o in kv.Value.Values) if (type.IsInstanceOfType(o)) list.Add(o);
            foreach (XPBaseObject o in newObjects) if (type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
            return list;
        }

        internal virtual object LoadDelayedValue(XPBaseObject obj, XPMemberInfo m)
        {
            FirebirdStore store = Store;
            object key = obj.ClassInfo.KeyProperty.GetValue(obj);
            using (FbConnection con = store.Open()) {
                object raw = FirebirdStore.Command(con, null, "SELECT " + SqlTypes.Quote(m.MappingField) + " FROM " + SqlTypes.Quote(m.TableOwner.TableName)
                    + " WHERE " + SqlTypes.Quote(m.TableOwner.KeyProperty.MappingField) + " = @p0", key).ExecuteScalar();
                object v = SqlTypes.FromDb(raw, m.Converter != null ? m.Converter.StorageType : m.MemberType);
                return m.Converter != null ? m.Converter.ConvertFromStorageType(v) : v;
            }
        }

        internal virtual void ReloadObject(XPBaseObject obj)
        {
            obj.isModified = false;
            pending.Remove(obj);
            if (!obj.isNew) GetObjectByKey(obj.ClassInfo, obj.ClassInfo.KeyProperty.GetValue(obj), true);
        }

        internal void Track(XPBaseCollection collection)
        {
            trackedCollections.RemoveAll(w => !w.IsAlive);
            trackedCollections.Add(new WeakReference(collection));
        }

        // ---- associations ----

        /// <summary>The objects of an association collection of the owner.</summary>
        internal virtual List<object> LoadAssociation(XPBaseObject owner, XPMemberInfo member)
        {
            List<object> result = new List<object>();
            XPMemberInfo counterpart = member.Counterpart;
            if (counterpart == null) throw new InvalidOperationException("Association '" + member.AssociationName + "' of " + member + " has no counterpart");
            XPClassInfo element = XPDictionary.GetClassInfo(member.ReferenceType);
            object ownerKey = owner.ClassInfo.KeyProperty.GetValue(owner);
            if (!member.IsManyToMany) {
                if (!owner.isNew) {
                    string where = FirebirdStore.ColumnRef(element.TableChain, counterpart) + " = @p0";
                    foreach (XPBaseObject o in LoadObjects(element, where, new object[] { ownerKey }, false, false))
                        if (!o.IsDeleted && ReferenceEquals(counterpart.GetValue(o), owner)) result.Add(o);
                }
                foreach (XPBaseObject o in SessionObjects(member.ReferenceType))
                    if (!o.IsDeleted && !result.Contains(o) && ReferenceEquals(counterpart.GetValue(o), owner)) result.Add(o);
                return result;
            }
            if (!owner.isNew) {
                Store.EnsureLinkTable(member);
                string where = FirebirdStore.Alias(0) + "." + SqlTypes.Quote(element.KeyProperty.MappingField) + " IN (SELECT " + SqlTypes.Quote(member.LinkElementColumn)
                    + " FROM " + SqlTypes.Quote(member.LinkTable) + " WHERE " + SqlTypes.Quote(member.LinkOwnerColumn) + " = @p0)";
                foreach (XPBaseObject o in LoadObjects(element, where, new object[] { ownerKey }, false, false))
                    if (!o.IsDeleted) result.Add(o);
            }
            ApplyLinkChanges(owner, member, result);
            return result;
        }

        /// <summary>Adds and removes the objects that unsaved link changes add to or remove from the collection.</summary>
        internal void ApplyLinkChanges(XPBaseObject owner, XPMemberInfo member, List<object> result)
        {
            foreach (LinkOp op in linkOps.Values) {
                if (op.Table != member.LinkTable) continue;
                XPBaseObject other = op.Other(owner, member);
                if (other == null) continue;
                if (op.Add && !result.Contains(other)) result.Add(other);
                if (!op.Add) result.Remove(other);
            }
        }

        internal void AddToAssociation(XPBaseObject owner, XPMemberInfo member, XPBaseObject element)
        {
            XPMemberInfo counterpart = member.Counterpart;
            if (!member.IsManyToMany) {
                object old = counterpart.GetValue(element);
                counterpart.SetValue(element, owner);
                if (!ReferenceEquals(old, owner)) {
                    MoveBetweenCollections(element, counterpart, old as XPBaseObject, owner);
                    element.isModified = true;
                    RegisterChange(element);
                }
                // An object whose reference already points to the owner is in its collection too.
                else MoveBetweenCollections(element, counterpart, null, owner);
                return;
            }
            ChangeLink(owner, member, element, true);
        }

        internal void RemoveFromAssociation(XPBaseObject owner, XPMemberInfo member, XPBaseObject element)
        {
            XPMemberInfo counterpart = member.Counterpart;
            if (!member.IsManyToMany) {
                if (ReferenceEquals(counterpart.GetValue(element), owner)) {
                    counterpart.SetValue(element, null);
                    if (member.IsAggregated) removedFrom[element] = owner;
                    MoveBetweenCollections(element, counterpart, owner, null);
                    element.isModified = true;
                    RegisterChange(element);
                }
                return;
            }
            ChangeLink(owner, member, element, false);
        }

        private void ChangeLink(XPBaseObject owner, XPMemberInfo member, XPBaseObject element, bool add)
        {
            LinkOp op = new LinkOp(member, owner, element, add);
            LinkOp existing;
            if (linkOps.TryGetValue(op.Key, out existing) && existing.Add != add) linkOps.Remove(op.Key);
            else linkOps[op.Key] = op;
            XPBaseCollection c;
            if (owner.collections.TryGetValue(member.Name, out c)) { if (add) c.AddLoaded(element); else c.RemoveLoaded(element); }
            if (element.collections.TryGetValue(member.Counterpart.Name, out c)) { if (add) c.AddLoaded(owner); else c.RemoveLoaded(owner); }
            RegisterChange(owner);
            RegisterChange(element);
        }

        /// <summary>Moves an object from the loaded collection of its old owner to that of the new one.</summary>
        internal static void MoveBetweenCollections(XPBaseObject element, XPMemberInfo reference, XPBaseObject oldOwner, XPBaseObject newOwner)
        {
            string name = reference.Counterpart.Name;
            XPBaseCollection c;
            if (oldOwner != null && oldOwner.collections.TryGetValue(name, out c)) c.RemoveLoaded(element);
            if (newOwner != null && newOwner.collections.TryGetValue(name, out c)) c.AddLoaded(element);
        }

        // ---- changes ----

        internal void RegisterNew(XPBaseObject obj)
        {
            newObjects.Add(obj);
            RegisterChange(obj);
        }

        internal void RegisterChange(XPBaseObject obj)
        {
            if (Batching && !pending.Contains(obj)) pending.Add(obj);
        }

        internal void SaveObject(XPBaseObject obj)
        {
            if (Batching) { if (!pending.Contains(obj)) pending.Add(obj); return; }
            List<XPBaseObject> objects = new List<XPBaseObject>();
            AddWithAggregated(obj, objects);
            Flush(objects, LinkOpsOf(objects));
        }

        /// <summary>
        /// The object with the new and changed objects of its [Aggregated] collections, and those
        /// taken out of them since, each with its own: XPO saves them along with their owner.
        /// </summary>
        private void AddWithAggregated(XPBaseObject obj, List<XPBaseObject> objects)
        {
            if (objects.Contains(obj)) return;
            objects.Add(obj);
            foreach (XPMemberInfo m in obj.ClassInfo.Members.Values) {
                if (m.Kind != MemberKind.Collection || !m.IsAggregated || m.Counterpart == null || m.IsManyToMany) continue;
                foreach (XPBaseObject o in SessionObjects(m.ReferenceType)) {
                    XPBaseObject from;
                    if ((o.isNew || o.isModified) && (ReferenceEquals(m.Counterpart.GetValue(o), obj) || removedFrom.TryGetValue(o, out from) && ReferenceEquals(from, obj)))
                        AddWithAggregated(o, objects);
                }
            }
        }

        internal void DeleteObject(XPBaseObject obj)
        {
            List<XPBaseObject> affected = new List<XPBaseObject>();
            DeleteInMemory(obj, affected);
            if (Batching) {
                foreach (XPBaseObject o in affected) if (!pending.Contains(o)) pending.Add(o);
                return;
            }
            Flush(affected, LinkOpsOf(affected));
        }

        private List<LinkOp> LinkOpsOf(List<XPBaseObject> objects)
        {
            List<LinkOp> ops = new List<LinkOp>();
            foreach (LinkOp op in linkOps.Values)
                if (objects.Contains(op.Owner) || objects.Contains(op.Element)) ops.Add(op);
            return ops;
        }

        private void DeleteInMemory(XPBaseObject obj, List<XPBaseObject> affected)
        {
            if (obj.isDeleted) return;
            obj.FireDeleting();
            obj.isDeleted = true;
            XPClassInfo info = obj.ClassInfo;
            foreach (XPMemberInfo m in info.Members.Values) {
                if (m.Kind == MemberKind.Collection && m.Counterpart != null) {
                    List<object> items = obj.isNew && !m.IsManyToMany ? new List<object>() : LoadAssociation(obj, m);
                    foreach (XPBaseObject item in items) {
                        if (m.IsAggregated) DeleteInMemory(item, affected);
                        else if (m.IsManyToMany) ChangeLink(obj, m, item, false);
                        else {
                            RemoveFromAssociation(obj, m, item);
                            if (!affected.Contains(item)) affected.Add(item);
                        }
                    }
                } else if (m.Kind == MemberKind.Reference && m.Counterpart != null) {
                    XPBaseObject ownerObj = m.GetValue(obj) as XPBaseObject;
                    XPBaseCollection c;
                    if (ownerObj != null && ownerObj.collections.TryGetValue(m.Counterpart.Name, out c)) c.RemoveLoaded(obj);
                }
            }
            if (info.HasDeferredDeletion) obj.gcRecord = random.Next(1, int.MaxValue);
            if (!affected.Contains(obj)) affected.Add(obj);
            foreach (WeakReference w in trackedCollections.ToArray()) {
                XPBaseCollection c = w.Target as XPBaseCollection;
                if (c != null) c.RemoveLoaded(obj);
            }
            obj.FireDeleted();
        }

        /// <summary>Writes the objects and link changes in one transaction.</summary>
        internal void Flush(List<XPBaseObject> objects, List<LinkOp> ops)
        {
            FirebirdStore store = Store;
            List<XPBaseObject> saved = new List<XPBaseObject>();
            Dictionary<XPBaseObject, int> newLocks = new Dictionary<XPBaseObject, int>();
            foreach (XPBaseObject o in objects) store.EnsureClass(o.ClassInfo);
            foreach (LinkOp op in ops) store.EnsureLinkTable(op.Member);
            using (FbConnection con = store.Open())
            using (FbTransaction tx = con.BeginTransaction()) {
                foreach (XPBaseObject o in objects) {
                    if (o.isDeleted && o.isNew) continue;
                    if (o.isDeleted && !o.ClassInfo.HasDeferredDeletion) { WriteDelete(con, tx, o); saved.Add(o); continue; }
                    SaveCore(con, tx, o, saved, newLocks);
                }
                foreach (LinkOp op in ops) {
                    if (op.Add) {
                        if (op.Owner.isDeleted || op.Element.isDeleted) continue;
                        if (op.Owner.isNew) SaveCore(con, tx, op.Owner, saved, newLocks);
                        if (op.Element.isNew) SaveCore(con, tx, op.Element, saved, newLocks);
                    }
                    op.Write(con, tx);
                }
                tx.Commit();
            }
            foreach (LinkOp op in ops) linkOps.Remove(op.Key);
            foreach (XPBaseObject o in saved) {
                int l;
                if (newLocks.TryGetValue(o, out l)) o.lockField = l;
                o.isModified = false;
                pending.Remove(o);
                newObjects.Remove(o);
                removedFrom.Remove(o);
                if (o.isNew) {
                    o.isNew = false;
                    AddToIdentity(o.ClassInfo.Root, o.ClassInfo.KeyProperty.GetValue(o), o);
                }
            }
            foreach (XPBaseObject o in objects) { pending.Remove(o); if (o.isDeleted) newObjects.Remove(o); }
            foreach (XPBaseObject o in saved) if (!o.isDeleted) o.FireSaved();
        }

        private void SaveCore(FbConnection con, FbTransaction tx, XPBaseObject obj, List<XPBaseObject> saved, Dictionary<XPBaseObject, int> newLocks)
        {
            if (saved.Contains(obj)) return;
            saved.Add(obj);
            if (!obj.isDeleted) obj.FireSaving();
            XPClassInfo info = obj.ClassInfo;
            FirebirdStore store = Store;
            // Objects that this one refers to and that have no row yet are written first.
            foreach (XPMemberInfo m in info.Members.Values) {
                if (m.Kind != MemberKind.Reference) continue;
                XPBaseObject target = m.GetValue(obj) as XPBaseObject;
                if (target != null && target.isNew && !target.isDeleted) {
                    store.EnsureClass(target.ClassInfo);
                    SaveCore(con, tx, target, saved, newLocks);
                }
            }
            XPMemberInfo key = info.KeyProperty;
            XPClassInfo root = info.Root;
            if (obj.isNew && key.IsAutoGenerate && key.StorageType != typeof(Guid) && Convert.ToInt64(key.GetValue(obj) ?? 0) == 0)
                key.SetValue(obj, SequenceGenerator.NextNumber(con, tx, root));
            object keyValue = key.GetValue(obj);
            bool typed = store.HasObjectType(root);
            foreach (XPClassInfo tc in info.TableChain) {
                List<string> names = new List<string>();
                List<object> values = new List<object>();
                if (tc == root) {
                    if (root.HasOptimisticLocking) {
                        int next = obj.isNew ? 0 : obj.lockField + 1;
                        newLocks[obj] = next;
                        names.Add("OptimisticLockField"); values.Add(next);
                    }
                    if (root.HasDeferredDeletion) { names.Add("GCRecord"); values.Add(obj.gcRecord); }
                    if (typed && obj.isNew) { names.Add("ObjectType"); values.Add(store.GetTypeId(obj.GetType())); }
                }
                foreach (XPMemberInfo m in tc.OwnColumns) {
                    if (m.IsDelayed && !obj.IsDelayedLoaded(m.Name)) continue;
                    object v = m.GetValue(obj);
                    if (m.Converter != null) v = m.Converter.ConvertToStorageType(v);
                    else if (m.Kind == MemberKind.Reference) {
                        XPBaseObject target = v as XPBaseObject;
                        v = target == null ? null : target.ClassInfo.KeyProperty.GetValue(target);
                    }
                    names.Add(m.MappingField);
                    values.Add(v);
                }
                string keyCol = SqlTypes.Quote(tc.KeyProperty.MappingField);
                StringBuilder sql = new StringBuilder();
                if (obj.isNew) {
                    sql.Append("INSERT INTO ").Append(SqlTypes.Quote(tc.TableName)).Append(" (").Append(keyCol);
                    foreach (string n in names) sql.Append(", ").Append(SqlTypes.Quote(n));
                    sql.Append(") VALUES (@p0");
                    for (int i = 0; i < names.Count; i++) sql.Append(", @p").Append(i + 1);
                    sql.Append(')');
                } else {
                    if (names.Count == 0) continue;
                    sql.Append("UPDATE ").Append(SqlTypes.Quote(tc.TableName)).Append(" SET ");
                    for (int i = 0; i < names.Count; i++) sql.Append(i > 0 ? ", " : "").Append(SqlTypes.Quote(names[i])).Append(" = @p").Append(i + 1);
                    sql.Append(" WHERE ").Append(keyCol).Append(" = @p0");
                    if (tc == root && root.HasOptimisticLocking && LockingOption != LockingOption.None)
                        sql.Append(" AND (\"OptimisticLockField\" = ").Append(obj.lockField).Append(obj.lockField == 0 ? " OR \"OptimisticLockField\" IS NULL)" : ")");
                }
                List<object> args = new List<object> { keyValue };
                args.AddRange(values);
                int rows = FirebirdStore.Command(con, tx, sql.ToString(), args.ToArray()).ExecuteNonQuery();
                if (rows == 0 && !obj.isNew) {
                    if (tc == root) throw new LockingException("The object " + info.ClassType.Name + " " + keyValue + " was changed or removed by another user.");
                    // A subclass row that is missing (written by other code) is added.
                    StringBuilder ins = new StringBuilder("INSERT INTO " + SqlTypes.Quote(tc.TableName) + " (" + keyCol);
                    foreach (string n in names) ins.Append(", ").Append(SqlTypes.Quote(n));
                    ins.Append(") VALUES (@p0");
                    for (int i = 0; i < names.Count; i++) ins.Append(", @p").Append(i + 1);
                    ins.Append(')');
                    FirebirdStore.Command(con, tx, ins.ToString(), args.ToArray()).ExecuteNonQuery();
                }
            }
        }

        private static void WriteDelete(FbConnection con, FbTransaction tx, XPBaseObject obj)
        {
            XPClassInfo info = obj.ClassInfo;
            object key = info.KeyProperty.GetValue(obj);
            List<XPClassInfo> chain = info.TableChain;
            for (int i = chain.Count - 1; i >= 0; i--)
                FirebirdStore.Command(con, tx, "DELETE FROM " + SqlTypes.Quote(chain[i].TableName) + " WHERE " + SqlTypes.Quote(chain[i].KeyProperty.MappingField) + " = @p0", key).ExecuteNonQuery();
        }
    }

    /// <summary>A pending change of a many-to-many link: a row to add to or remove from the link table.</summary>
    internal class LinkOp
    {
        public LinkOp(XPMemberInfo member, XPBaseObject owner, XPBaseObject element, bool add)
        {
            Member = member;
            Owner = owner;
            Element = element;
            Add = add;
        }

        public XPMemberInfo Member { get; private set; }
        public XPBaseObject Owner { get; private set; }
        public XPBaseObject Element { get; private set; }
        public bool Add { get; private set; }
        public string Table { get { return Member.LinkTable; } }

        /// <summary>The same for both directions of a link.</summary>
        public string Key {
            get {
                string a = Member.LinkElementColumn + "=" + ObjectKey(Element);
                string b = Member.LinkOwnerColumn + "=" + ObjectKey(Owner);
                return Table + "|" + (string.CompareOrdinal(a, b) < 0 ? a + "|" + b : b + "|" + a);
            }
        }

        private static string ObjectKey(XPBaseObject o)
        {
            return o.GetType().FullName + ":" + o.ClassInfo.KeyProperty.GetValue(o) + ":" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }

        /// <summary>The object linked to the given one through the given collection, or null.</summary>
        public XPBaseObject Other(XPBaseObject obj, XPMemberInfo collection)
        {
            if (ReferenceEquals(obj, Owner) && collection.Name == Member.Name) return Element;
            if (ReferenceEquals(obj, Element) && collection.Name == Member.Counterpart.Name) return Owner;
            return null;
        }

        public void Write(FbConnection con, FbTransaction tx)
        {
            object ownerKey = Owner.ClassInfo.KeyProperty.GetValue(Owner);
            object elementKey = Element.ClassInfo.KeyProperty.GetValue(Element);
            string table = SqlTypes.Quote(Table), oc = SqlTypes.Quote(Member.LinkOwnerColumn), ec = SqlTypes.Quote(Member.LinkElementColumn);
            FirebirdStore.Command(con, tx, "DELETE FROM " + table + " WHERE " + oc + " = @p0 AND " + ec + " = @p1", ownerKey, elementKey).ExecuteNonQuery();
            if (Add)
                FirebirdStore.Command(con, tx, "INSERT INTO " + table + " (\"OID\", " + oc + ", " + ec + ", \"OptimisticLockField\") VALUES (@p0, @p1, @p2, 0)",
                    Guid.NewGuid(), ownerKey, elementKey).ExecuteNonQuery();
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork() { }
        public UnitOfWork(IDataLayer layer) : base(layer) { }

        public override bool InTransaction { get { return true; } }

        internal override bool Batching { get { return true; } }

        /// <summary>Writes every new, changed and deleted object of this unit of work in one transaction.</summary>
        public virtual void CommitChanges()
        {
            Flush(new List<XPBaseObject>(pending), new List<LinkOp>(linkOps.Values));
        }

        public override void CommitTransaction() { CommitChanges(); }

        public override void RollbackTransaction() { DropChanges(); }
    }
}
