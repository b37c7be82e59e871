// Stand-in for the persistent base classes of DevExpress XPO (XPBaseObject, XPCustomObject,
// XPObject): each object belongs to a Session, records its changes through SetPropertyValue,
// keeps members without a field of their own, loads delayed members on first access, and is
// saved or deleted through its session. XPCustomObject and XPObject delete deferred (GCRecord is
// set; the row stays) and carry OptimisticLockField. See README.md, "Stand-ins in stubs/".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);

    public class ObjectChangeEventArgs : EventArgs
    {
        public ObjectChangeEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string PropertyName { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public abstract class XPBaseObject : INotifyPropertyChanged
    {
        private readonly Session session;
        private readonly Dictionary<string, object> storedValues = new Dictionary<string, object>();
        private readonly Dictionary<string, object> delayedValues = new Dictionary<string, object>();
        internal readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();
        internal int? gcRecord;
        internal int lockField;
        internal bool isNew = true;
        internal bool isLoading;
        internal bool isModified;
        internal bool isDeleted;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised after a member changed through SetPropertyValue (not while loading).</summary>
        public event ObjectChangeEventHandler Changed;

        protected XPBaseObject() : this(null) { }

        protected XPBaseObject(Session session)
        {
            this.session = session ?? Session.DefaultSession;
            if (Session.creatingForLoad) {
                Session.creatingForLoad = false;
                isLoading = true;
                isNew = false;
            } else {
                XPMemberInfo key = ClassInfo.KeyProperty;
                if (key.IsAutoGenerate && key.MemberType == typeof(Guid)) key.SetValue(this, Guid.NewGuid());
                this.session.RegisterNew(this);
                AfterConstruction();
            }
        }

        public Session Session { get { return session; } }

        public XPClassInfo ClassInfo { get { return XPDictionary.GetClassInfo(GetType()); } }

        public bool IsDeleted { get { return isDeleted || gcRecord != null; } }

        public bool IsLoading { get { return isLoading; } }

        /// <summary>True while the object has no row in the database yet.</summary>
        public bool IsNewObject { get { return isNew; } }

        public object This { get { return this; } }

        public virtual void Save() { session.SaveObject(this); }

        public virtual void Delete() { session.DeleteObject(this); }

        /// <summary>Reads the object's row again, dropping unsaved changes.</summary>
        public void Reload() { session.ReloadObject(this); }

        protected virtual void AfterConstruction() { }
        protected virtual void OnSaving() { }
        protected virtual void OnSaved() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnDeleted() { }
        protected virtual void OnLoaded() { }

        internal void FireSaving() { OnSaving(); }
        internal void FireSaved() { OnSaved(); }
        internal void FireDeleting() { OnDeleting(); }
        internal void FireDeleted() { OnDeleted(); }
        internal void FireLoaded() { OnLoaded(); }

        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            if (isLoading) return;
            isModified = true;
            session.RegisterChange(this);
            XPMemberInfo member = ClassInfo.FindMember(propertyName);
            if (member != null && member.Kind == MemberKind.Reference && member.Counterpart != null)
                Session.MoveBetweenCollections(this, member, oldValue as XPBaseObject, newValue as XPBaseObject);
            ObjectChangeEventHandler changed = Changed;
            if (changed != null) changed(this, new ObjectChangeEventArgs(propertyName, oldValue, newValue));
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            T oldValue = propertyValueHolder;
            propertyValueHolder = newValue;
            if (Equals(oldValue, newValue)) return false;
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        protected bool SetPropertyValue<T>(string propertyName, T newValue)
        {
            return SetPropertyValue(propertyName, (object)newValue);
        }

        protected bool SetPropertyValue(string propertyName, object newValue)
        {
            object oldValue = GetStoredValue(propertyName);
            storedValues[propertyName] = newValue;
            if (Equals(oldValue, newValue)) return false;
            OnChanged(propertyName, oldValue, newValue);
            return true;
        }

        protected object GetPropertyValue(string propertyName)
        {
            return GetStoredValue(propertyName);
        }

        protected T GetPropertyValue<T>(string propertyName)
        {
            object v = GetStoredValue(propertyName);
            return v == null ? default(T) : (T)v;
        }

        protected T GetDelayedPropertyValue<T>(string propertyName)
        {
            object v = GetDelayedValueRaw(propertyName);
            return v == null ? default(T) : (T)v;
        }

        protected bool SetDelayedPropertyValue<T>(string propertyName, T value)
        {
            object oldValue = GetDelayedValueRaw(propertyName);
            delayedValues[propertyName] = value;
            if (Equals(oldValue, value)) return false;
            OnChanged(propertyName, oldValue, value);
            return true;
        }

        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            XPBaseCollection c;
            if (!collections.TryGetValue(propertyName, out c)) {
                c = new XPCollection<T>(session, this, ClassInfo.GetMember(propertyName));
                collections[propertyName] = c;
            }
            return (XPCollection<T>)c;
        }

        /// <summary>Reads a member by name; "GCRecord" and "OptimisticLockField" are the store's own members.</summary>
        public object GetMemberValue(string propertyName)
        {
            if (propertyName == "GCRecord") return gcRecord;
            if (propertyName == "OptimisticLockField") return lockField;
            return ClassInfo.GetMember(propertyName).GetValue(this);
        }

        /// <summary>Writes a member by name; setting "GCRecord" to null takes back a deferred delete.</summary>
        public void SetMemberValue(string propertyName, object newValue)
        {
            if (propertyName == "GCRecord") {
                object old = gcRecord;
                gcRecord = newValue == null ? (int?)null : Convert.ToInt32(newValue);
                if (gcRecord == null) isDeleted = false;
                if (!Equals(old, newValue)) OnChanged(propertyName, old, newValue);
                return;
            }
            ClassInfo.GetMember(propertyName).SetValue(this, newValue);
        }

        internal object GetStoredValue(string name)
        {
            object v;
            return storedValues.TryGetValue(name, out v) ? v : null;
        }

        internal void SetStoredValue(string name, object value)
        {
            storedValues[name] = value;
        }

        internal object GetDelayedValueRaw(string name)
        {
            object v;
            if (delayedValues.TryGetValue(name, out v)) return v;
            v = isNew ? null : session.LoadDelayedValue(this, ClassInfo.GetMember(name));
            delayedValues[name] = v;
            return v;
        }

        internal void SetDelayedValueRaw(string name, object value)
        {
            delayedValues[name] = value;
        }

        internal bool IsDelayedLoaded(string name)
        {
            return delayedValues.ContainsKey(name);
        }

        internal void ForgetDelayedValues()
        {
            delayedValues.Clear();
        }
    }

    public abstract class XPCustomObject : XPBaseObject
    {
        protected XPCustomObject() { }
        protected XPCustomObject(Session session) : base(session) { }
    }

    /// <summary>A persistent object with an integer key that the store numbers.</summary>
    public abstract class XPObject : XPCustomObject
    {
        private int oid;

        protected XPObject() { }
        protected XPObject(Session session) : base(session) { }

        [Persistent("OID"), Key(true)]
        public int Oid {
            get { return oid; }
            set { SetPropertyValue("Oid", ref oid, value); }
        }
    }
}
