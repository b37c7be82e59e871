/*
 * Stores one custom field's value for a folder item as text of at most 300 characters and turns it
 * back into the field's declared type when read. For transfer, ToMimeString copies the OIDs of the
 * linked folder item and custom field into the Desired GUID properties, then serializes the object
 * to XML and encodes it with Tools.EncodeTo64. FromMimeString reverses this, and the receiver must
 * then call SetDesiredReferences to turn the GUIDs back into object references within a session.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using BLL;
using System.Xml.Serialization;
using System.IO;
using BLL.Trace;
using LowLevelTools;

namespace BLL
{
	public class CustomValue : SyncronizableItem
	{
		private string internalValue;
		
		/// <summary>
		/// Left out of the XML because the reference travels as DesiredFolderItem instead.
		/// </summary>
		[XmlIgnore]
		[Association("FolderItem-CustomValues")]
		public FolderItem FolderItem;
		
		[XmlIgnore]
		[Association("CustomField-Values")]
		public CustomField CustomField;

		[Size( 300 )]
		public string InternalValue
		{ 
			get{ return internalValue; } 
			// The setter cuts the value to the column's declared Size of 300.
			set{ SetPropertyValue( "InternalValue", ref internalValue, Truncate( value, 300 ) ); } 
		}
		
		[XmlIgnore]
		public object Value
		{ 
			// Returns null when there is no custom field or no stored text, and otherwise parses
			// by FieldType: a decimal field holding "12.5" yields 12.5m. Parsing uses the current
			// culture, like value.ToString() in the setter.
			get
			{
				CustomField cField = CustomField;
				
				if ( cField == null || internalValue == null)
				{ return null; }
				
				try
				{
					if ( cField.FieldType == typeof( string ) )
					{ return internalValue.ToString(); }
					else if ( cField.FieldType == typeof( decimal ) )
					{ return decimal.Parse( internalValue ); }
					else if ( cField.FieldType == typeof( bool ) )
					{ return bool.Parse( internalValue ); }
					else if ( cField.FieldType == typeof( DateTime ) )
					{ return DateTime.Parse( internalValue ); }
				}
				catch( Exception ex ) { Tracer.WriteLine( ex.ToString(), Tracer.MessageTypes.Error, "Cannot convert custom value." ); }
				
				// Reached when parsing threw or the field type is none of the four handled ones,
				// so the raw string comes back.
				if (internalValue != null)
				{
					return internalValue.ToString();
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (value != null)
				{
					// Any object is stored through its ToString and then cut to 300 characters by
					// InternalValue.
					InternalValue = value.ToString();
				}
				else
				{
					InternalValue = null;
				}
			}
		}
		
		/// <summary>
		/// XmlSerializer needs this parameterless constructor, so deserialized objects belong to
		/// the application's default deserialization session.
		/// </summary>
		public CustomValue() : base( App.Instance.DefaultDesirializationSession ) {}
		public CustomValue( Session session ) : base( session ) {}

		// desired reference objects
		Guid desiredFolderItem;
		/// <summary>
		/// Not stored in the database; carries the folder item's OID through the XML, or Guid.Empty
		/// when there is no folder item.
		/// </summary>
		[NonPersistent]
		public Guid DesiredFolderItem{ get{ return desiredFolderItem; } set { desiredFolderItem = value; } }
		
		Guid desiredCustomField;
		[NonPersistent]
		public Guid DesiredCustomField{ get{ return desiredCustomField; } set { desiredCustomField = value; } }
		
		// ----- Mime Serialization ----------------
			
		public override string ToMimeString( string mimeType )
		{
			// set desired references
			DesiredFolderItem = FolderItem == null ? Guid.Empty : FolderItem.OID;
			DesiredCustomField = CustomField == null ? Guid.Empty : CustomField.OID;
			
			switch ( mimeType )
			{
				case "text/xml":
                    return ToXMLString();
				default:
					throw new NotImplementedException( "ToMimeString not implemented for specified ContentType." );
			}
		}
		
		/// <summary>
		/// Built on first use from the runtime type of that instance and reused afterwards.
		/// </summary>
		private static XmlSerializer xmlSerializer;
		
		public string ToXMLString()
		{
			// Errors are logged and give null instead of an exception.
			try
			{
				if ( xmlSerializer == null ){ xmlSerializer = new XmlSerializer( this.GetType() ); }
                TextWriter textWriter = new StringWriter();
                xmlSerializer.Serialize( textWriter, this );
                string sourceString = textWriter.ToString();
                string encodedString = Tools.EncodeTo64(sourceString);
                return encodedString;
			}
			catch( Exception ex ){ Tracer.WriteLine( ex.ToString(), Tracer.MessageTypes.Error, null ); return null; }
		}
				
		public static CustomValue FromMimeString( Session session, string dataString, string mimeType )
		{
			switch ( mimeType )
			{
				case "text/xml":
					return FromXMLString( session, dataString );
				default:
					throw new NotImplementedException( "FromMimeString not implemented for specified ContentType." );
			}
		}
		
		private static CustomValue FromXMLString( Session session, string base64String )
		{
			try
			{
				string decodedString = Tools.DecodeFrom64(base64String);
				XmlSerializer serializer = new XmlSerializer( typeof(CustomValue) );
                TextReader textReader = new StringReader(decodedString);
				// Only the Desired GUIDs are filled here; the references stay unset.
				CustomValue tempItem = (CustomValue)serializer.Deserialize( textReader );
				return tempItem;
			}
			catch( Exception ex ){ Tracer.WriteLine( ex.ToString(), Tracer.MessageTypes.Error, null ); return null; }
		}
		
		#region Overrides of SyncronizableItem

		public override void SetDesiredReferences( Session session )
		{
			try
			{
				// InTransaction lets the lookup also see objects not yet committed in this
				// session.
				FolderItem =
					session.FindObject<FolderItem>
					(
						PersistentCriteriaEvaluationBehavior.InTransaction,
						BLL.FolderItem.Fields.OID == new OperandValue( DesiredFolderItem )
					);

				// If this lookup throws, FolderItem keeps the value it was just given.
				CustomField =
					session.FindObject<CustomField>
					(
						PersistentCriteriaEvaluationBehavior.InTransaction,
						BLL.CustomField.Fields.OID == new OperandValue( DesiredCustomField )
					);
			}
			catch( Exception ex )
			{
				Tracer.WriteLine
				(
					ex.ToString(),
					Tracer.MessageTypes.Error,
					"Error while setting references in group."
				);
			}
		}

		#endregion
	}
}
