// Stand-in for DevExpress.Xpo.Metadata: value converters and the class/member metadata that the
// object store builds by reflection from the persistent classes and the mapping attributes.
// Mapping rules (the table layout the project's own SQL reads):
// - every class derived from XPBaseObject gets a table named as the class (or its [Persistent]
//   name); a subclass table holds only its own members and joins its base table on OID;
// - the root table holds the key (column OID), and for XPCustomObject/XPObject descendants the
//   columns OptimisticLockField and GCRecord; ObjectType (-> XPObjectType.OID) is added when the
//   root class has persistent subclasses;
// - persistent members: public fields, public read/write properties and members marked
//   [Persistent], unless [NonPersistent]; association collections are not columns.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;

namespace DevExpress.Xpo.Metadata
{
    /// <summary>Converts a member value to the type stored in its column and back.</summary>
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }
        public abstract object ConvertToStorageType(object value);
        public abstract object ConvertFromStorageType(object value);
    }

    /// <summary>Stores an Image as PNG bytes.</summary>
    public class ImageValueConverter : ValueConverter
    {
        public override Type StorageType { get { return typeof(byte[]); } }

        public override object ConvertToStorageType(object value)
        {
            Image image = value as Image;
            if (image == null) return null;
            using (MemoryStream ms = new MemoryStream()) {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public override object ConvertFromStorageType(object value)
        {
            byte[] bytes = value as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            // The bitmap keeps reading its stream, so the stream stays open.
            return new Bitmap(new MemoryStream(bytes));
        }
    }

    public enum MemberKind { Column, Reference, Collection }

    /// <summary>One member of a persistent class.</summary>
    public class XPMemberInfo
    {
        private readonly PropertyInfo property;
        private readonly FieldInfo field;

        internal XPMemberInfo(XPClassInfo owner, string name, Type memberType, PropertyInfo property, FieldInfo field)
        {
            Owner = owner;
            Name = name;
            MemberType = memberType;
            MappingField = name;
            this.property = property;
            this.field = field;
        }

        public XPClassInfo Owner { get; private set; }
        public string Name { get; private set; }
        public Type MemberType { get; private set; }
        public string MappingField { get; internal set; }
        public MemberKind Kind { get; internal set; }
        public int Size { get; internal set; }
        public bool IsKey { get; internal set; }
        public bool IsAutoGenerate { get; internal set; }
        public bool IsDelayed { get; internal set; }
        public bool IsAggregated { get; internal set; }
        public ValueConverter Converter { get; internal set; }
        public string AssociationName { get; internal set; }
        /// <summary>For collections: the element type; for references: the referenced type.</summary>
        public Type ReferenceType { get; internal set; }
        /// <summary>The member of the other class that shares the association.</summary>
        public XPMemberInfo Counterpart { get; internal set; }
        /// <summary>For many-to-many collections: the link table and the column holding the owner's key.</summary>
        public string LinkTable { get; internal set; }
        public string LinkOwnerColumn { get; internal set; }
        public string LinkElementColumn { get; internal set; }
        /// <summary>The table class that stores this column.</summary>
        public XPClassInfo TableOwner { get; internal set; }

        internal bool CanWrite { get { return field != null || (property != null && property.GetSetMethod(true) != null); } }
        internal bool IsField { get { return field != null; } }

        public bool IsManyToMany { get { return Kind == MemberKind.Collection && Counterpart != null && Counterpart.Kind == MemberKind.Collection; } }

        /// <summary>The type stored in the column, after the converter and with references as their key type.</summary>
        public Type StorageType {
            get {
                if (Converter != null) return Converter.StorageType;
                if (Kind == MemberKind.Reference) return XPDictionary.GetClassInfo(ReferenceType).KeyProperty.StorageType;
                return MemberType;
            }
        }

        public object GetValue(object target)
        {
            XPBaseObject xp = target as XPBaseObject;
            if (xp != null && IsDelayed) return xp.GetDelayedValueRaw(Name);
            if (field != null) return field.GetValue(target);
            if (property != null && property.GetGetMethod(true) != null) return property.GetValue(target, null);
            return xp != null ? xp.GetStoredValue(Name) : null;
        }

        public void SetValue(object target, object value)
        {
            XPBaseObject xp = target as XPBaseObject;
            if (xp != null && IsDelayed) { xp.SetDelayedValueRaw(Name, value); return; }
            if (value == null && MemberType.IsValueType && Nullable.GetUnderlyingType(MemberType) == null) value = Activator.CreateInstance(MemberType);
            if (field != null) field.SetValue(target, value);
            else if (property != null && property.GetSetMethod(true) != null) property.SetValue(target, value, null);
            else if (xp != null) xp.SetStoredValue(Name, value);
        }

        public override string ToString() { return Owner.ClassType.Name + "." + Name; }
    }

    /// <summary>A persistent field as a list's item property (a grid column's or a tree's key field).</summary>
    internal class XPFieldDescriptor : System.ComponentModel.PropertyDescriptor
    {
        private readonly XPMemberInfo member;

        internal XPFieldDescriptor(XPMemberInfo member) : base(member.Name, null) { this.member = member; }

        public override Type ComponentType { get { return member.Owner.ClassType; } }
        public override Type PropertyType { get { return member.MemberType; } }
        public override bool IsReadOnly { get { return false; } }
        public override object GetValue(object component) { return member.GetValue(component); }
        public override void SetValue(object component, object value) { member.SetValue(component, value); OnValueChanged(component, EventArgs.Empty); }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }
    }

    /// <summary>Metadata of one persistent class.</summary>
    public class XPClassInfo
    {
        internal XPClassInfo(Type type) { ClassType = type; }

        public Type ClassType { get; private set; }
        /// <summary>The table of this class, or null for a class whose members live in a subclass table.</summary>
        public string TableName { get; internal set; }
        /// <summary>The nearest base class with a table.</summary>
        public XPClassInfo BaseClass { get; internal set; }
        /// <summary>The topmost class with a table: it holds key, GCRecord, OptimisticLockField and ObjectType.</summary>
        public XPClassInfo Root { get; internal set; }
        public XPMemberInfo KeyProperty { get; internal set; }
        /// <summary>Columns of this class's own table, key excluded.</summary>
        public List<XPMemberInfo> OwnColumns { get; internal set; }
        /// <summary>Every member: columns of all tables of the chain, references and collections.</summary>
        public Dictionary<string, XPMemberInfo> Members { get; internal set; }
        public bool HasDeferredDeletion { get; internal set; }
        public bool HasOptimisticLocking { get; internal set; }
        public bool IsAbstract { get { return ClassType.IsAbstract; } }

        /// <summary>The table classes from the root down to this class.</summary>
        public List<XPClassInfo> TableChain {
            get {
                List<XPClassInfo> chain = new List<XPClassInfo>();
                for (XPClassInfo c = this; c != null; c = c.BaseClass) if (c.TableName != null) chain.Insert(0, c);
                return chain;
            }
        }

        public XPMemberInfo FindMember(string name)
        {
            XPMemberInfo m;
            return Members.TryGetValue(name, out m) ? m : null;
        }

        public XPMemberInfo GetMember(string name)
        {
            XPMemberInfo m = FindMember(name);
            // XPO reports an unknown member name with its own PropertyMissingException. This stub
            // throws InvalidOperationException, so callers catching the library type will not see
            // it here.
            if (m == null) throw new InvalidOperationException("Member '" + name + "' not found in " + ClassType.FullName);
            return m;
        }

        public override string ToString() { return ClassType.FullName; }
    }

    /// <summary>Builds and caches the XPClassInfo of each persistent type.</summary>
    public static class XPDictionary
    {
        /// <summary>
        /// In XPO, XPDictionary is an instance, reached through a session's Dictionary or
        /// XpoDefault.Dictionary. This stub instead keeps one static cache for the whole process,
        /// guarded by sync, and every caller shares its XPClassInfo objects.
        /// </summary>
        private static readonly Dictionary<Type, XPClassInfo> infos = new Dictionary<Type, XPClassInfo>();
        private static readonly object sync = new object();

        public static bool IsPersistentType(Type type)
        {
            return type != null && typeof(XPBaseObject).IsAssignableFrom(type) && type.Assembly != typeof(XPBaseObject).Assembly;
        }

        public static XPClassInfo GetClassInfo(Type type)
        {
            if (!IsPersistentType(type)) throw new ArgumentException(type + " is not a persistent class");
            lock (sync) {
                XPClassInfo info;
                if (infos.TryGetValue(type, out info)) return info;
                info = Build(type);
                infos[type] = info;
                ResolveAssociations(info);
                return info;
            }
        }

        /// <summary>Every persistent class of the assemblies loaded now.</summary>
        public static List<Type> GetKnownTypes()
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (sync) {
                if (knownTypes == null || knownFrom != assemblies.Length) {
                    knownTypes = FindKnownTypes(assemblies);
                    knownFrom = assemblies.Length;
                }
                return new List<Type>(knownTypes);
            }
        }

        private static List<Type> knownTypes;
        private static int knownFrom;

        private static List<Type> FindKnownTypes(Assembly[] assemblies)
        {
            List<Type> result = new List<Type>();
            AssemblyName xpoName = typeof(XPBaseObject).Assembly.GetName();
            foreach (Assembly asm in assemblies) {
                if (asm.IsDynamic) continue;
                bool refers = false;
                foreach (AssemblyName r in asm.GetReferencedAssemblies()) if (r.Name == xpoName.Name) refers = true;
                if (!refers) continue;
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types) if (t != null && !t.IsGenericTypeDefinition && IsPersistentType(t)) result.Add(t);
            }
            return result;
        }

        private static bool IsTableClass(Type t)
        {
            return IsPersistentType(t) && t.GetCustomAttributes(typeof(NonPersistentAttribute), false).Length == 0;
        }

        private static XPClassInfo Build(Type type)
        {
            XPClassInfo info = new XPClassInfo(type);
            info.OwnColumns = new List<XPMemberInfo>();
            info.Members = new Dictionary<string, XPMemberInfo>();
            if (IsTableClass(type)) {
                object[] pa = type.GetCustomAttributes(typeof(PersistentAttribute), false);
                string mapTo = pa.Length > 0 ? ((PersistentAttribute)pa[0]).MapTo : null;
                info.TableName = string.IsNullOrEmpty(mapTo) ? type.Name : mapTo;
            }
            Type baseType = type.BaseType;
            if (IsPersistentType(baseType)) {
                XPClassInfo b = GetClassInfo(baseType);
                info.BaseClass = b.TableName != null ? b : b.BaseClass;
                foreach (KeyValuePair<string, XPMemberInfo> kv in b.Members) info.Members[kv.Key] = kv.Value;
                info.KeyProperty = b.KeyProperty;
                info.Root = b.Root;
            }
            // XPO lets [DeferredDeletion(false)] and [OptimisticLocking(false)] turn these
            // features off on an XPCustomObject descendant. Here both flags follow only from
            // deriving from XPCustomObject, and no attribute changes them.
            info.HasDeferredDeletion = typeof(XPCustomObject).IsAssignableFrom(type);
            info.HasOptimisticLocking = typeof(XPCustomObject).IsAssignableFrom(type);

            // Members declared here, plus those of non-table base classes (they go to this table).
            List<Type> declaring = new List<Type> { type };
            if (info.TableName != null) {
                for (Type t = baseType; IsPersistentType(t) && !IsTableClass(t); t = t.BaseType) declaring.Add(t);
                if (info.BaseClass == null) declaring.Add(typeof(XPObject).IsAssignableFrom(type) ? typeof(XPObject) : null);
            }
            foreach (Type t in declaring) {
                if (t == null) continue;
                foreach (MemberInfo mi in t.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                    XPMemberInfo m = BuildMember(info, mi);
                    if (m == null || info.Members.ContainsKey(m.Name)) continue;
                    info.Members[m.Name] = m;
                    if (m.Kind == MemberKind.Collection) continue;
                    if (m.IsKey && info.KeyProperty == null) info.KeyProperty = m;
                    if (info.TableName != null) { m.TableOwner = info; if (!m.IsKey) info.OwnColumns.Add(m); }
                }
            }
            if (info.TableName != null && info.Root == null) info.Root = info;
            // XPO signals a persistent class without a key through its KeyPropertyAbsentException.
            // This stub throws InvalidOperationException instead.
            if (info.KeyProperty == null && info.TableName != null) throw new InvalidOperationException("No key member in " + type.FullName);
            return info;
        }

        private static XPMemberInfo BuildMember(XPClassInfo owner, MemberInfo mi)
        {
            PropertyInfo pi = mi as PropertyInfo;
            FieldInfo fi = mi as FieldInfo;
            if (pi == null && fi == null) return null;
            if (pi != null && pi.GetIndexParameters().Length > 0) return null;
            if (fi != null && (fi.IsInitOnly || fi.IsLiteral || fi.Name.Contains("<"))) return null;
            if (mi.IsDefined(typeof(NonPersistentAttribute), true)) return null;
            bool persistentAttr = mi.IsDefined(typeof(PersistentAttribute), true);
            AssociationAttribute assoc = (AssociationAttribute)Attribute.GetCustomAttribute(mi, typeof(AssociationAttribute), true);
            Type memberType = pi != null ? pi.PropertyType : fi.FieldType;

            if (typeof(XPBaseCollection).IsAssignableFrom(memberType)) {
                if (assoc == null || pi == null) return null;
                Type element = assoc.ElementType;
                if (element == null && memberType.IsGenericType) element = memberType.GetGenericArguments()[0];
                XPMemberInfo c = new XPMemberInfo(owner, mi.Name, memberType, pi, null);
                c.Kind = MemberKind.Collection;
                c.AssociationName = assoc.Name;
                c.ReferenceType = element;
                c.IsAggregated = mi.IsDefined(typeof(AggregatedAttribute), true);
                return c;
            }

            bool isPublic = pi != null ? (pi.GetGetMethod() != null) : fi.IsPublic;
            bool writable = pi != null ? pi.GetSetMethod() != null : true;
            if (!persistentAttr && !(isPublic && writable)) return null;

            ValueConverterAttribute conv = (ValueConverterAttribute)Attribute.GetCustomAttribute(mi, typeof(ValueConverterAttribute), true);
            XPMemberInfo m = new XPMemberInfo(owner, mi.Name, memberType, pi, fi);
            if (conv != null) m.Converter = (ValueConverter)Activator.CreateInstance(conv.ConverterType);
            if (IsPersistentType(memberType)) {
                m.Kind = MemberKind.Reference;
                m.ReferenceType = memberType;
                m.AssociationName = assoc == null ? null : assoc.Name;
                m.IsAggregated = mi.IsDefined(typeof(AggregatedAttribute), true);
            } else if (m.Converter == null && !SqlTypes.IsStorable(memberType)) {
                return null;
            }
            PersistentAttribute pa = (PersistentAttribute)Attribute.GetCustomAttribute(mi, typeof(PersistentAttribute), true);
            if (pa != null && !string.IsNullOrEmpty(pa.MapTo)) m.MappingField = pa.MapTo;
            KeyAttribute key = (KeyAttribute)Attribute.GetCustomAttribute(mi, typeof(KeyAttribute), true);
            if (key != null) { m.IsKey = true; m.IsAutoGenerate = key.AutoGenerate; }
            SizeAttribute size = (SizeAttribute)Attribute.GetCustomAttribute(mi, typeof(SizeAttribute), true);
            m.Size = size != null ? size.Size : SizeAttribute.DefaultStringMappingFieldSize;
            m.IsDelayed = mi.IsDefined(typeof(DelayedAttribute), true);
            if (mi.DeclaringType == typeof(XPObject)) m.MappingField = "OID";
            return m;
        }

        // Pairs each association member with its counterpart in the other class.
        private static void ResolveAssociations(XPClassInfo info)
        {
            foreach (XPMemberInfo m in info.Members.Values) {
                if (m.AssociationName == null || m.Counterpart != null || m.Owner != info) continue;
                Type other = m.ReferenceType;
                if (other == null || !IsPersistentType(other)) continue;
                XPClassInfo otherInfo = other == info.ClassType ? info : GetClassInfo(other);
                // XPO rejects an association member that has no matching member in the other
                // class. Here the loop just ends without a match, and the member keeps a null
                // Counterpart.
                foreach (XPMemberInfo o in otherInfo.Members.Values) {
                    if (o == m || o.AssociationName != m.AssociationName) continue;
                    if (m.Kind == MemberKind.Reference && o.Kind != MemberKind.Collection) continue;
                    if (!(o.ReferenceType.IsAssignableFrom(info.ClassType) || info.ClassType.IsAssignableFrom(o.ReferenceType))) continue;
                    m.Counterpart = o;
                    o.Counterpart = m;
                    if (m.Kind == MemberKind.Collection && o.Kind == MemberKind.Collection) LinkTables.Assign(m, o);
                    break;
                }
            }
        }
    }
}
