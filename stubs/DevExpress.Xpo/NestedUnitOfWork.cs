// Stand-in for DevExpress XPO's NestedUnitOfWork: a unit of work inside a parent session. It
// works on copies of the parent's objects (GetNestedObject); CommitChanges copies new, changed
// and deleted objects and link changes back into the parent, which writes them itself (a plain
// Session at once, a UnitOfWork on its own commit). Disposing without commit drops the changes.
using System;
using System.Collections.Generic;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class NestedUnitOfWork : UnitOfWork
    {
        private readonly Session parent;
        private readonly Dictionary<XPBaseObject, XPBaseObject> toParent = new Dictionary<XPBaseObject, XPBaseObject>();
        private readonly Dictionary<XPBaseObject, XPBaseObject> toNested = new Dictionary<XPBaseObject, XPBaseObject>();

        internal NestedUnitOfWork(Session parent) : base(parent.DataLayer)
        {
            this.parent = parent;
            LockingOption = parent.LockingOption;
            OptimisticLockingReadBehavior = parent.OptimisticLockingReadBehavior;
        }

        public Session Parent { get { return parent; } }

        internal override bool ReadsRowsDirectly { get { return false; } }

        /// <summary>The copy in this unit of work of an object of the parent session.</summary>
        public T GetNestedObject<T>(T obj)
        {
            return (T)(object)GetNested((XPBaseObject)(object)obj);
        }

        /// <summary>The parent session's object of a copy in this unit of work.</summary>
        public T GetParentObject<T>(T obj)
        {
            XPBaseObject p;
            return toParent.TryGetValue((XPBaseObject)(object)obj, out p) ? (T)(object)p : default(T);
        }

        private XPBaseObject GetNested(XPBaseObject p)
        {
            if (p == null) return null;
            if (ReferenceEquals(p.Session, this)) return p;
            XPBaseObject n;
            if (toNested.TryGetValue(p, out n)) return n;
            n = CreateForLoad(p.GetType());
            toNested[p] = n;
            toParent[n] = p;
            n.isLoading = true;
            try {
                n.lockField = p.lockField;
                n.gcRecord = p.gcRecord;
                n.isDeleted = p.isDeleted;
                XPClassInfo info = p.ClassInfo;
                info.KeyProperty.SetValue(n, info.KeyProperty.GetValue(p));
                foreach (XPMemberInfo m in info.Members.Values) {
                    if (m.Kind == MemberKind.Collection || m.IsKey || m.IsDelayed) continue;
                    object v = m.GetValue(p);
                    if (m.Kind == MemberKind.Reference) v = GetNested(v as XPBaseObject);
                    m.SetValue(n, v);
                }
            } finally {
                n.isLoading = false;
            }
            return n;
        }

        internal override IEnumerable<XPBaseObject> SessionObjects(Type type)
        {
            List<XPBaseObject> list = new List<XPBaseObject>();
            foreach (XPBaseObject o in toParent.Keys) if (type.IsInstanceOfType(o)) list.Add(o);
            foreach (XPBaseObject o in newObjects) if (type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
            return list;
        }

        private XPBaseObject ParentOf(XPBaseObject n)
        {
            XPBaseObject p;
            return n != null && toParent.TryGetValue(n, out p) ? p : null;
        }

        internal override XPBaseObject GetObjectByKey(XPClassInfo info, object key, bool alwaysGetFromDb)
        {
            foreach (XPBaseObject o in SessionObjects(info.ClassType))
                if (o.isNew && ParentOf(o) == null && Equals(info.KeyProperty.GetValue(o), key)) return o;
            return GetNested(parent.GetObjectByKey(info, key, alwaysGetFromDb));
        }

        internal override List<XPBaseObject> LoadObjects(XPClassInfo info, string where, object[] args, bool includeDeleted, bool forceReload)
        {
            List<XPBaseObject> result = new List<XPBaseObject>();
            foreach (XPBaseObject p in parent.LoadObjects(info, where, args, includeDeleted, forceReload)) result.Add(GetNested(p));
            return result;
        }

        internal override object LoadDelayedValue(XPBaseObject obj, XPMemberInfo m)
        {
            XPBaseObject p = ParentOf(obj);
            return p == null ? null : m.GetValue(p);
        }

        internal override List<object> LoadAssociation(XPBaseObject owner, XPMemberInfo member)
        {
            List<object> result = new List<object>();
            XPBaseObject p = ParentOf(owner);
            if (p != null) {
                XPBaseCollection pc;
                List<object> items = p.collections.TryGetValue(member.Name, out pc) ? pc.LoadedItems : parent.LoadAssociation(p, member);
                foreach (XPBaseObject o in items) result.Add(GetNested(o));
            }
            if (!member.IsManyToMany) {
                result.RemoveAll(o => !ReferenceEquals(member.Counterpart.GetValue(o), owner) || ((XPBaseObject)o).IsDeleted);
                foreach (XPBaseObject o in SessionObjects(member.ReferenceType))
                    if (!o.IsDeleted && !result.Contains(o) && ReferenceEquals(member.Counterpart.GetValue(o), owner)) result.Add(o);
                return result;
            }
            ApplyLinkChanges(owner, member, result);
            return result;
        }

        internal override void ReloadObject(XPBaseObject obj)
        {
            XPBaseObject p = ParentOf(obj);
            obj.isModified = false;
            pending.Remove(obj);
            if (p == null) return;
            toNested.Remove(p);
            toParent.Remove(obj);
            XPBaseObject fresh = GetNested(p);
            XPClassInfo info = obj.ClassInfo;
            obj.isLoading = true;
            foreach (XPMemberInfo m in info.Members.Values)
                if (m.Kind != MemberKind.Collection && !m.IsDelayed) m.SetValue(obj, m.GetValue(fresh));
            obj.isLoading = false;
            toNested[p] = obj;
            toParent[obj] = p;
        }

        /// <summary>Copies the changes of this unit of work into the parent session.</summary>
        public override void CommitChanges()
        {
            SessionManipulationEventArgs args = new SessionManipulationEventArgs(this);
            parent.RaiseBeforeCommitNested(args);
            List<XPBaseObject> changed = new List<XPBaseObject>(pending);
            foreach (LinkOp op in linkOps.Values) {
                if (!changed.Contains(op.Owner)) changed.Add(op.Owner);
                if (!changed.Contains(op.Element)) changed.Add(op.Element);
            }
            // New objects get their parent object first, so references between them resolve.
            foreach (XPBaseObject n in changed) {
                if (ParentOf(n) != null || n.isDeleted) continue;
                XPBaseObject p = (XPBaseObject)Activator.CreateInstance(n.GetType(), new object[] { parent });
                toParent[n] = p;
                toNested[p] = n;
            }
            List<XPBaseObject> parentObjects = new List<XPBaseObject>();
            List<XPBaseObject> deleted = new List<XPBaseObject>();
            foreach (XPBaseObject n in changed) {
                XPBaseObject p = ParentOf(n);
                if (p == null) continue;
                if (n.isDeleted && !p.IsDeleted) { deleted.Add(p); continue; }
                XPClassInfo info = n.ClassInfo;
                info.KeyProperty.SetValue(p, info.KeyProperty.GetValue(n));
                foreach (XPMemberInfo m in info.Members.Values) {
                    if (m.Kind == MemberKind.Collection || m.IsKey) continue;
                    if (m.IsDelayed && !n.IsDelayedLoaded(m.Name)) continue;
                    object v = m.GetValue(n);
                    if (m.Kind == MemberKind.Reference) {
                        XPBaseObject old = m.GetValue(p) as XPBaseObject;
                        XPBaseObject target = ParentOf(v as XPBaseObject);
                        m.SetValue(p, target);
                        if (m.Counterpart != null && !ReferenceEquals(old, target)) MoveBetweenCollections(p, m, old, target);
                    } else {
                        m.SetValue(p, v);
                    }
                }
                if (n.gcRecord == null && p.gcRecord != null) p.SetMemberValue("GCRecord", null);
                p.isModified = true;
                parent.RegisterChange(p);
                parentObjects.Add(p);
            }
            foreach (LinkOp op in new List<LinkOp>(linkOps.Values)) {
                XPBaseObject po = ParentOf(op.Owner), pe = ParentOf(op.Element);
                if (po == null || pe == null) continue;
                XPBaseCollection c = (XPBaseCollection)po.GetType().GetProperty(op.Member.Name).GetValue(po, null);
                if (op.Add) c.Add(pe); else c.Remove(pe);
            }
            if (!parent.Batching && parentObjects.Count > 0) {
                List<LinkOp> ops = new List<LinkOp>();
                foreach (LinkOp op in parent.linkOps.Values)
                    if (parentObjects.Contains(op.Owner) || parentObjects.Contains(op.Element)) ops.Add(op);
                parent.Flush(parentObjects, ops);
            }
            foreach (XPBaseObject p in deleted) p.Delete();
            foreach (XPBaseObject n in changed) {
                n.isModified = false;
                XPBaseObject p = ParentOf(n);
                if (p != null) n.isNew = false;
            }
            DropChanges();
            parent.RaiseAfterCommitNested(args);
        }
    }
}
