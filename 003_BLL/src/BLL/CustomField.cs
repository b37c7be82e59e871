/*
 * Describes a field that users add to the items of one folder type: name, comment, value type,
 * editor line count and sort position. Its values sit in the aggregated CustomValues collection.
 * The Type and the folder type are stored through value converters, and FieldType is left out of
 * XML. Fields supplies criteria operands for querying by OID or folder item type. No references
 * are kept by id, so nothing is restored after a sync, and no MIME form exists.
 */
using System;
using System.Xml.Serialization;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace BLL
{
    /// <summary>
    /// A field the users add to the items of one folder type; its values are CustomValues.
    /// </summary>
    public class CustomField : SyncronizableItem
    {
        public class Fields
        {
            /// <summary>
            /// Each getter returns a new operand, so criteria such as Fields.FolderItemType == new
            /// OperandValue(x) can be built without typing property names.
            /// </summary>
            public static OperandProperty OID { get { return new OperandProperty("OID"); } }
            public static OperandProperty FolderItemType { get { return new OperandProperty("FolderItemType"); } }
            /// <summary>
            /// The private constructor leaves only the static members usable.
            /// </summary>
            private Fields() { }
        }

        private string fieldName;
        [Size(300)]
        public string FieldName
        {
            get { return fieldName; }
            set { SetPropertyValue("FieldName", ref fieldName, value); }
        }

        private string fieldComment;
        [Size(300)]
        public string FieldComment
        {
            get { return fieldComment; }
            set { SetPropertyValue("FieldComment", ref fieldComment, value); }
        }

        /// <summary>
        /// Defaults to string, so a new field holds text until another type is set.
        /// </summary>
        private Type fieldType = typeof(string);
        /// <summary>string, decimal, bool or DateTime.</summary>
        [ValueConverter(typeof(VariableTypeValueConverter))]
        [XmlIgnore]
        public Type FieldType
        {
            get { return fieldType; }
            // SetPropertyValue stores the value and lets XPO know the object changed, so it gets
            // saved.
            set { SetPropertyValue("FieldType", ref fieldType, value); }
        }

        private FolderTypes folderItemType;
        [ValueConverter(typeof(FolderTypesValueConverter))]
        public FolderTypes FolderItemType
        {
            get { return folderItemType; }
            set { SetPropertyValue("FolderItemType", ref folderItemType, value); }
        }

        /// <summary>
        /// Defaults to 1, which is a single-line editor.
        /// </summary>
        private int rows = 1;
        /// <summary>Lines of the field's editor.</summary>
        public int Rows
        {
            get { return rows; }
            set { SetPropertyValue("Rows", ref rows, value); }
        }

        private int sort;
        public int Sort
        {
            get { return sort; }
            set { SetPropertyValue("Sort", ref sort, value); }
        }

        [XmlIgnore]
        [Association("CustomField-Values", typeof(CustomValue)), Aggregated]
        public XPCollection<CustomValue> CustomValues
        {
            get { return GetCollection<CustomValue>("CustomValues"); }
        }

        public CustomField() : base(App.Instance.DefaultDesirializationSession) { }

        public CustomField(Session session) : base(session) { }

        public override void SetDesiredReferences(Session session) { }

        public override string ToMimeString(string mimeType)
        {
            // Always throws; a custom field has no MIME form.
            throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
        }
    }
}
