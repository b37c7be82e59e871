/*
 * Stores a note as a persistent XPO object linked many-to-many to note folders, and moves it to
 * and from base64-encoded XML. Before serializing, the folder OIDs are written into
 * DesiredFolderIds, because the Folders collection itself is excluded from XML. After
 * deserializing, SetDesiredReferences is called with a session to rebuild those folder links from
 * the stored ids. Write and remove rights apply only when every linked folder grants them.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using BLL.Trace;
using System.Xml.Serialization;
using LowLevelTools;
using System.IO;
using System.Text;

namespace BLL
{
  public class FolderNoteItem : FolderItem
  {
    private string desiredFolderIds;
    private string desiredCatIds;

    /// <summary>
    /// Deletes this object if users permissions allow to.
    /// </summary>
    public void Delete(bool testForUserRights)
    {
      // When rights are checked, a single folder that refuses removal cancels the delete silently,
      // and nothing tells the caller.
      if (testForUserRights)
      {
        foreach (Folder f in Folders)
        {
          if (!f.CanRemoveContent)
          {
            return;
          }
        }
      }
      base.Delete();
    }

    public override FolderTypes FolderType
    {
      get { return FolderTypes.NoteFolder; }
    }

    public string FolderIdStrings
    {
      get
      {
        StringBuilder b = new StringBuilder();
        if (Folders != null)
        {
          foreach (Folder f in Folders)
          {
            b.Append(f.OID.ToString());
            // Each OID is followed by a comma and the last comma is trimmed, so folders A and B
            // give "A,B" and no folders give an empty string.
            b.Append(",");
          }
        }

        if (b.Length > 1)
        {
          b.Remove(b.Length - 1, 1);
        }

        return b.ToString();
      }
    }

    [XmlIgnore, Association("Folders-NoteItems", typeof (NoteFolder))]
    public XPCollection<NoteFolder> Folders
    {
      get
      {
        return GetCollection<NoteFolder>("Folders");
      }
    }

    public bool CanWriteContent
    {
      get
      {
        // With no linked folders the loop never runs, so the result is true.
        foreach (NoteFolder f in Folders)
        {
          if (!f.CanWriteContent)
          {
            return false;
          }
        }
        return true;
      }
    }

    public bool CanRemoveContent
    {
      get
      {
        foreach (NoteFolder f in Folders)
        {
          if (!f.CanRemoveContent)
          {
            return false;
          }
        }
        return true;
      }
    }

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor, so this one binds the object to the
    /// application's default deserialization session.
    /// </summary>
    public FolderNoteItem()
      : base(App.Instance.DefaultDesirializationSession)
    { }

    public FolderNoteItem(Session session)
      : base(session)
    { }

    public static FolderNoteItem FromMimeString(string dataString, string mimeType)
    {
      throw (new NotImplementedException("FromMimeString not yet implemented."));
    }

    [Size(SizeAttribute.Unlimited)]
    public string DesiredFolderIds
    {
      get { return desiredFolderIds; }
      set
      {
        desiredFolderIds = value;
      }
    }

    [Size(SizeAttribute.Unlimited)]
    public string DesiredCatIds
    {
      get { return desiredCatIds; }
      set
      {
        desiredCatIds = value;
      }
    }

    public override string ToMimeString(string mimeType)
    {
      StringBuilder b = new StringBuilder();
      foreach (Folder f in Folders)
      {
        // Ids are joined with ";" here, which is the separator SetDesiredReferences splits on.
        b.Append(f.OID.ToString()).Append(";");
      }
      if (b.Length >= 1)
      {
        b.Remove(b.Length - 1, 1);
      }
      DesiredFolderIds = b.ToString();
      switch (mimeType)
      {
        case "text/xml":
          return ToXMLString();

        default:
          throw (new NotImplementedException("ToMimeString not implemented for specified ContentType."));
      }
    }

    public string ToXMLString()
    {
      try
      {
        // The serializer is cached in a static field shared by all instances and created on the
        // first call.
        if (xmlSerializer == null)
          xmlSerializer = new XmlSerializer(this.GetType());

        TextWriter tw = new StringWriter();

        xmlSerializer.Serialize(tw, this);
        string xmlString = tw.ToString();
        // The result is base64 of the XML text, not raw XML. Any failure is traced and null is
        // returned.
        string base64Value = Tools.EncodeTo64(xmlString);
        return base64Value;
      }
      catch (Exception ex)
      {
        Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, null);
        return null;
      }
    }

    private static XmlSerializer xmlSerializer;

    public static FolderNoteItem FromMimeString(Session session, string dataString, string mimeType)
    {
      switch (mimeType)
      {
        case "text/xml":
          return FromXMLString(session, dataString);

        default:
          throw (new NotImplementedException("FromMimeString not implemented for specified ContentType."));
      }
    }

    private static FolderNoteItem FromXMLString(Session session, string base64String)
    {
      try
      {
        string xmlString = LowLevelTools.Tools.DecodeFrom64(base64String);

        XmlSerializer xmlSerializer = new XmlSerializer(typeof(FolderNoteItem));

        TextReader tr = new StringReader(xmlString);
        FolderNoteItem note = (FolderNoteItem)xmlSerializer.Deserialize(tr);
        return note;
      }
      catch (Exception ex)
      {
        Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, null);
        return null;
      }
    }

    public override void SetDesiredReferences(Session session)
    {
      try
      {
        // A null value leaves the links untouched. An empty string yields no ids, so every current
        // folder is unlinked.
        if (this.DesiredFolderIds == null) return;

        // A copy of the current folders is needed because Folders changes inside the loop. Any
        // folder not named in the ids stays in this list and is unlinked at the end.
        List<NoteFolder> toDelete = new List<NoteFolder>();

        foreach (NoteFolder f in Folders)
          toDelete.Add(f);

        NoteFolder folder;

        string[] ids = this.DesiredFolderIds.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string oid in ids)
        {
          // A malformed id makes the Guid constructor throw. The catch below then stops the update
          // partway through.
          folder = session.FindObject<NoteFolder>(PersistentCriteriaEvaluationBehavior.InTransaction, Folder.Fields.OID == (new Guid(oid)));
          toDelete.Remove(folder);

          // Links are added on both sides, and the Lookup checks stop duplicates. For ids "A;B"
          // with current folders {B,C}, A is added, B is kept and C is removed.
          if (folder != null && Folders.Lookup(new Guid(oid)) == null)
          {
            Folders.Add(folder);
          }
          if (folder != null && folder.Items.Lookup(OID) == null)
          {
            folder.Items.Add(this);
          }
        }

        foreach (NoteFolder f in toDelete)
        {
          Folders.Remove(f);
          if (f != null)
          {
            f.Items.Remove(this);
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are only logged and are not rethrown to the caller.
        Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while setting references in FolderNoteItem.");
      }
    }

    public override string ToString()
    {
      return "Note: " + this.Subject;
    }
  }
}
