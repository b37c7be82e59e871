// Stand-in for the XPO collections (XPBaseCollection, XPCollection, XPCollection<T>) and sorting
// (SortProperty). A collection is either a query over a class (criteria evaluated by the
// session), an association of an owner object (one-to-many or many-to-many), a given list of
// objects, or a filtered view of another collection. Filter and Sorting apply in memory over the
// loaded objects. See README.md, section "Stand-ins in stubs/".
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class SortProperty
    {
        public SortProperty() { }

        public SortProperty(string propertyName, SortingDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        /// <summary>
        /// The cast to OperandProperty means any other criteria expression throws
        /// InvalidCastException in this stub, while DevExpress sorts by any CriteriaOperator
        /// expression.
        /// </summary>
        public SortProperty(CriteriaOperator property, SortingDirection direction)
            : this(((OperandProperty)property).PropertyName, direction) { }

        public string PropertyName { get; set; }
        public SortingDirection Direction { get; set; }
    }

    public class SortingCollection : IEnumerable<SortProperty>
    {
        private readonly List<SortProperty> items = new List<SortProperty>();

        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public SortProperty this[int index] { get { return items[index]; } }

        public void Add(SortProperty item) { items.Add(item); OnChanged(); }
        public void AddRange(IEnumerable<SortProperty> range) { items.AddRange(range); OnChanged(); }
        public void Remove(SortProperty item) { items.Remove(item); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public IEnumerator<SortProperty> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public abstract class XPBaseCollection : Component, IBindingList, ITypedList, ISupportInitialize
    {
        private Session session;
        private Type objectType;
        private CriteriaOperator criteria;
        private CriteriaOperator filter;
        private readonly SortingCollection sorting = new SortingCollection();
        private List<object> loaded;
        private List<object> view;
        private int suspendCount;
        private readonly XPBaseObject owner;
        private readonly XPMemberInfo ownerMember;
        private readonly XPBaseCollection source;
        private readonly PersistentCriteriaEvaluationBehavior behavior;
        private readonly bool selectDeleted;
        private readonly bool givenObjects;

        public event ListChangedEventHandler ListChanged;

        protected XPBaseCollection()
        {
            sorting.Changed += delegate { view = null; OnListChanged(); };
        }

        internal XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior, bool selectDeleted)
            : this()
        {
            this.session = session;
            this.objectType = objectType;
            this.criteria = criteria;
            this.behavior = behavior;
            this.selectDeleted = selectDeleted;
        }

        internal XPBaseCollection(Session session, XPBaseObject owner, XPMemberInfo ownerMember)
            : this(session, ownerMember.ReferenceType, null, PersistentCriteriaEvaluationBehavior.InTransaction, false)
        {
            this.owner = owner;
            this.ownerMember = ownerMember;
        }

        internal XPBaseCollection(Session session, Type objectType, IEnumerable objects)
            : this(session, objectType, null, PersistentCriteriaEvaluationBehavior.BeforeTransaction, false)
        {
            givenObjects = true;
            loaded = new List<object>();
            foreach (object o in objects) loaded.Add(o);
        }

        internal XPBaseCollection(XPBaseCollection source, CriteriaOperator criteria)
            : this(source.Session, source.ObjectType, criteria, PersistentCriteriaEvaluationBehavior.InTransaction, false)
        {
            this.source = source;
        }

        public Session Session {
            get { return session ?? (session = Session.DefaultSession); }
            set { session = value; Reset(); }
        }

        public Type ObjectType {
            get { return objectType; }
            set { objectType = value; Reset(); }
        }

        public CriteriaOperator Criteria {
            get { return criteria; }
            set { criteria = value; Reset(); }
        }

        /// <summary>Narrows the loaded objects in memory.</summary>
        public CriteriaOperator Filter {
            get { return filter; }
            set { filter = value; view = null; OnListChanged(); }
        }

        public SortingCollection Sorting { get { return sorting; } }

        public bool DeleteObjectOnRemove { get; set; }

        public bool IsLoaded { get { return loaded != null; } }

        internal XPBaseObject Owner { get { return owner; } }
        internal XPMemberInfo OwnerMember { get { return ownerMember; } }

        public XPClassInfo GetObjectClassInfo() { return XPDictionary.GetClassInfo(ObjectType); }

        public void Load() { EnsureLoaded(); }

        /// <summary>Reads the objects again from the session.</summary>
        public void Reload()
        {
            Reset();
            OnListChanged();
        }

        private void Reset()
        {
            if (!givenObjects) loaded = null;
            view = null;
        }

        private List<object> EnsureLoaded()
        {
            if (loaded == null) {
                if (owner != null) loaded = Session.LoadAssociation(owner, ownerMember);
                else if (source != null) {
                    loaded = new List<object>();
                    foreach (object o in source) if (CriteriaEvaluator.Fit(o, criteria)) loaded.Add(o);
                } else {
                    loaded = Session.Query(XPDictionary.GetClassInfo(ObjectType), criteria, behavior, selectDeleted);
                    Session.Track(this);
                }
            }
            return loaded;
        }

        private List<object> View {
            get {
                if (view == null) {
                    List<object> v = new List<object>();
                    foreach (object o in EnsureLoaded()) if (CriteriaEvaluator.Fit(o, filter)) v.Add(o);
                    if (sorting.Count > 0) v = Sort(v);
                    view = v;
                }
                return view;
            }
        }

        private List<object> Sort(List<object> list)
        {
            List<KeyValuePair<int, object>> indexed = new List<KeyValuePair<int, object>>();
            for (int i = 0; i < list.Count; i++) indexed.Add(new KeyValuePair<int, object>(i, list[i]));
            indexed.Sort(delegate(KeyValuePair<int, object> a, KeyValuePair<int, object> b) {
                foreach (SortProperty sp in sorting) {
                    object va = CriteriaEvaluator.GetPath(a.Value, sp.PropertyName);
                    object vb = CriteriaEvaluator.GetPath(b.Value, sp.PropertyName);
                    int c = va == null ? (vb == null ? 0 : -1) : vb == null ? 1 : CriteriaEvaluator.Compare(va, vb);
                    if (c != 0) return sp.Direction == SortingDirection.Descending ? -c : c;
                }
                return a.Key.CompareTo(b.Key);
            });
            List<object> result = new List<object>(list.Count);
            foreach (KeyValuePair<int, object> kv in indexed) result.Add(kv.Value);
            return result;
        }

        public int Count { get { return View.Count; } }

        public object this[int index] {
            get { return View[index]; }
            set { throw new NotSupportedException(); }
        }

        public int Add(object newObject)
        {
            EnsureLoaded();
            if (loaded.Contains(newObject)) return View.IndexOf(newObject);
            if (owner != null) Session.AddToAssociation(owner, ownerMember, (XPBaseObject)newObject);
            else { loaded.Add(newObject); view = null; }
            OnListChanged();
            return View.IndexOf(newObject);
        }

        public void Remove(object theObject)
        {
            EnsureLoaded();
            if (!loaded.Contains(theObject)) return;
            if (owner != null) Session.RemoveFromAssociation(owner, ownerMember, (XPBaseObject)theObject);
            else { loaded.Remove(theObject); view = null; }
            if (DeleteObjectOnRemove) ((XPBaseObject)theObject).Delete();
            OnListChanged();
        }

        /// <summary>Used by the session to keep a loaded collection in step with associations and deletes.</summary>
        internal void AddLoaded(object o)
        {
            if (loaded == null || loaded.Contains(o)) return;
            loaded.Add(o);
            view = null;
            OnListChanged();
        }

        internal void RemoveLoaded(object o)
        {
            if (loaded == null || !loaded.Remove(o)) return;
            view = null;
            OnListChanged();
        }

        internal bool ContainsLoaded(object o) { return loaded != null && loaded.Contains(o); }

        internal List<object> LoadedItems { get { return EnsureLoaded(); } }

        public bool Contains(object value) { return View.Contains(value); }
        public int IndexOf(object value) { return View.IndexOf(value); }

        public void SuspendChangedEvents() { suspendCount++; }

        public void ResumeChangedEvents()
        {
            if (suspendCount > 0) suspendCount--;
            OnListChanged();
        }

        private void OnListChanged()
        {
            if (suspendCount > 0) return;
            ListChangedEventHandler handler = ListChanged;
            if (handler != null) handler(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public IEnumerator GetEnumerator() { return View.ToArray().GetEnumerator(); }

        internal object[] ViewArray() { return View.ToArray(); }

        public void CopyTo(Array array, int index) { ((ICollection)View).CopyTo(array, index); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>The class's properties and its persistent fields (such as a key field), as XPO lists an object's members.</summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (ObjectType == null) return new PropertyDescriptorCollection(null);
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(ObjectType);
            if (!XPDictionary.IsPersistentType(ObjectType)) return props;
            List<PropertyDescriptor> all = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor p in props) all.Add(p);
            foreach (XPMemberInfo m in XPDictionary.GetClassInfo(ObjectType).Members.Values)
                if (m.IsField && props.Find(m.Name, false) == null) all.Add(new XPFieldDescriptor(m));
            return new PropertyDescriptorCollection(all.ToArray());
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors) { return ObjectType == null ? "" : ObjectType.Name; }

        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        void IList.Clear() { foreach (object o in View.ToArray()) Remove(o); }
        void IList.Insert(int index, object value) { Add(value); }
        void IList.RemoveAt(int index) { Remove(View[index]); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        /// <summary>
        /// AllowNew is fixed at false and AddNew throws in this stub, unlike DevExpress, where a
        /// collection allows new rows by default and AddNew creates an object of ObjectType in the
        /// collection's session.
        /// </summary>
        bool IBindingList.AllowNew { get { return false; } }
        bool IBindingList.AllowEdit { get { return true; } }
        bool IBindingList.AllowRemove { get { return true; } }
        bool IBindingList.SupportsChangeNotification { get { return true; } }
        bool IBindingList.SupportsSearching { get { return false; } }
        bool IBindingList.SupportsSorting { get { return false; } }
        bool IBindingList.IsSorted { get { return false; } }
        PropertyDescriptor IBindingList.SortProperty { get { return null; } }
        ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
        object IBindingList.AddNew() { throw new NotSupportedException(); }
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        int IBindingList.Find(PropertyDescriptor property, object key) { return -1; }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveSort() { }
    }

    /// <summary>An untyped collection, as the report designers create it (ObjectType set afterwards).</summary>
    public class XPCollection : XPBaseCollection
    {
        public XPCollection() { }

        public XPCollection(Session session, Type objectType)
            : base(session, objectType, null, PersistentCriteriaEvaluationBehavior.BeforeTransaction, false) { }

        public XPCollection(Session session, Type objectType, CriteriaOperator criteria)
            : base(session, objectType, criteria, PersistentCriteriaEvaluationBehavior.BeforeTransaction, false) { }
    }

    public class XPCollection<T> : XPBaseCollection, ICollection<T> where T : class
    {
        public XPCollection(Session session)
            : base(session, typeof(T), null, PersistentCriteriaEvaluationBehavior.BeforeTransaction, false) { }

        public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties)
            : base(session, typeof(T), criteria, PersistentCriteriaEvaluationBehavior.BeforeTransaction, false)
        {
            if (sortProperties != null) Sorting.AddRange(sortProperties);
        }

        public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session, CriteriaOperator criteria)
            : base(session, typeof(T), criteria, criteriaEvaluationBehavior, false) { }

        public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session, CriteriaOperator criteria, bool selectDeleted)
            : base(session, typeof(T), criteria, criteriaEvaluationBehavior, selectDeleted) { }

        /// <summary>A collection of the given objects.</summary>
        public XPCollection(Session session, IEnumerable originalCollection)
            : base(session, typeof(T), originalCollection) { }

        /// <summary>The objects of another collection that fit the criteria.</summary>
        public XPCollection(XPBaseCollection originalCollection, CriteriaOperator filter)
            : base(originalCollection, filter) { }

        internal XPCollection(Session session, XPBaseObject owner, XPMemberInfo member)
            : base(session, owner, member) { }

        public new T this[int index] { get { return (T)base[index]; } }

        public int Add(T newObject) { return base.Add(newObject); }

        public void Remove(T theObject) { base.Remove(theObject); }

        /// <summary>The object of this collection with the given key, or null.</summary>
        public T Lookup(object key)
        {
            XPMemberInfo keyMember = GetObjectClassInfo().KeyProperty;
            foreach (object o in LoadedItems) {
                if (CriteriaEvaluator.AreEqual(keyMember.GetValue(o), key)) return (T)o;
            }
            return null;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (object o in ViewArray()) yield return (T)o;
        }

        void ICollection<T>.Add(T item) { Add(item); }
        bool ICollection<T>.Remove(T item) { bool had = Contains(item); Remove(item); return had; }
        void ICollection<T>.Clear() { foreach (T o in this) Remove(o); }
        bool ICollection<T>.Contains(T item) { return Contains(item); }
        void ICollection<T>.CopyTo(T[] array, int arrayIndex) { foreach (T o in this) array[arrayIndex++] = o; }
        bool ICollection<T>.IsReadOnly { get { return false; } }
    }
}
