/*
 * Describes two pieces used by the email module: a serializable named set of contact ids, and a
 * mail attachment that can come from a file on disk or from a template message. An attachment is
 * built only through FromPath or FromTemplate, which set its source, name and a human-readable
 * size. Its Icon is loaded lazily: on first use, a class-wide table mapping extensions to icon
 * locations is read once from the registry. After that, each lookup extracts the registered icon
 * through shell32, copies it into a 16x16 image and releases the native handle.
 */
using System;
using System.Collections.Generic;
using BLL;
using System.Runtime.Serialization;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.IO;
using EmailModule.Rules;
using System.Collections;
using System.Security.Cryptography;
using System.Drawing;

namespace EmailModule
{
	#region "Address List" class
	/// <summary>
	/// Named list of contacts identified by Guid, with custom binary serialization so that exactly
	/// these three fields travel in the stream.
	/// </summary>
	[Serializable]
		public class EmailAddressList : ISerializable
		{
			int id;
			string name;
            /// <summary>
            /// Set semantics: adding a contact id that is already present changes nothing, so each
            /// contact appears at most once in the list.
            /// </summary>
            HashSet<Guid> contactOids;
              
			public EmailAddressList()
			{
                // Starts empty rather than null, so callers can add ids straight after
                // construction; the deserializing constructor replaces it with the stored set.
                contactOids = new HashSet<Guid>();
            }

			public int Id
			{
				get { return id; }
				set { id = value; }
			}

			public string Name
			{
				get { return name; }
				set { name = value; }
			}

            public HashSet<Guid> ContactOids
			{
                get { return contactOids; }
                set { contactOids = value; }
			}

			#region ISerializable
			/// <summary>
			/// Deserializing constructor: the key names must match those written in GetObjectData,
			/// or GetValue throws when reading an older or mismatched stream.
			/// </summary>
			public EmailAddressList(SerializationInfo info, StreamingContext ctx)
			{
				id = (int)info.GetValue("Id", typeof(int));
				name = (string)info.GetValue("Name", typeof(string));
				contactOids = (HashSet<Guid>)info.GetValue("ContactOids", typeof(HashSet<Guid>));
			}

			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("Id", id);
				info.AddValue("Name", name);
				info.AddValue("ContactOids", contactOids);
			}
			#endregion


        }
	#endregion

    #region Attached file

        /// <summary>
        /// Attachment shown in the mail editor; FileSource tells whether Path (Disk) or
        /// TemplateAttachement (TemplateMail) holds the content.
        /// </summary>
        public class AttachedFile
        {
            public enum FileSources
            {
                Disk,
                TemplateMail
            };

            /// <summary>
            /// Instance handle passed as the first argument of ExtractIcon in GetIcon; it stays
            /// zero unless something assigns it.
            /// </summary>
            public static IntPtr Handle;

            [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ExtractIconA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
            public static extern IntPtr ExtractIcon(int hInst, string lpszExeFileName, int nIconIndex);      

            [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
            private static extern bool DestroyIcon(IntPtr hIcon);

            public FileSources FileSource { get; set; }
            public string Path { get; set; }
            public string FileName { get; set; }
            public string Size { get; set; }
            public Rebex.Mail.Attachment TemplateAttachement { get; set; }
            /// <summary>
            /// Extension-to-icon-location table shared by all instances, filled on the first
            /// GetIcon call and never refreshed afterwards.
            /// </summary>
            static System.Collections.Hashtable icons;
                        
            /// <summary>
            /// File Extension
            /// </summary>
            public string FileExtension
            {
                get
                {
                    // Lowercased so that it matches the keys looked up in GetIcon; FileName must
                    // be set, or GetExtension gets null.
                    return System.IO.Path.GetExtension(FileName).ToLower();
                }
            }

            Image icon = null;

            /// <summary>
            /// File Icon
            /// </summary>
            public Image Icon
            {
                get
                {
                    // A null result is not cached, so a file type with no registered icon repeats
                    // the lookup on each access.
                    if (icon == null)
                        icon = GetIcon(FileExtension);                    
                    return icon;
                }
            }

            /// <summary>
            /// Private so that instances come only from the two factory methods, which always set
            /// FileSource, FileName and Size.
            /// </summary>
            private AttachedFile ()
            {
            }

            /// <summary>
            /// Returns null for a null attachment. The size text uses integer division, so 1536
            /// bytes gives "1 kB" and 5,000,000 bytes gives 5000000/1024 = 4882, then 4882/1024 =
            /// 4, shown as "4 MB".
            /// </summary>
            public static AttachedFile FromTemplate(Rebex.Mail.Attachment attachment)
            {
                if (attachment == null)
                    return null;

                AttachedFile attachedFile = new AttachedFile();
                attachedFile.FileSource = FileSources.TemplateMail;
                attachedFile.FileName = attachment.FileName;               
                attachedFile.TemplateAttachement = attachment;
                long fileSize = attachment.GetContentLength();

                if (fileSize < 1024)
                    attachedFile.Size = fileSize + " B";
                else if (fileSize < 1024 * 1024)
                    attachedFile.Size = fileSize / 1024 + " kB";
                else
                    attachedFile.Size = fileSize / 1024 / 1024 + " MB";

                return attachedFile;
            }

            /// <summary>
            /// Returns null when the file does not exist or when any exception is thrown while
            /// reading its length, so callers must check for null. Size is formatted the same way
            /// as in FromTemplate.
            /// </summary>
            public static AttachedFile FromPath(string path)
            {
                try
                {
                    if (!File.Exists(path))
                        return null;
                    FileInfo fileInfo = new FileInfo(path);

                    if (fileInfo == null)
                        return null;
                    
                    AttachedFile attachedFile = new AttachedFile();
                    attachedFile.FileSource = FileSources.Disk;
                    attachedFile.Path = path;
                    attachedFile.FileName = System.IO.Path.GetFileName(path);

                    if (fileInfo.Length < 1024)
                        attachedFile.Size = fileInfo.Length + " B";
                    else if (fileInfo.Length < 1024 * 1024)
                        attachedFile.Size = fileInfo.Length / 1024 + " kB";
                    else
                        attachedFile.Size = fileInfo.Length / 1024 / 1024 + " MB";

                    return attachedFile;
                }
                catch (Exception)
                {
                    return null;
                }
            }          

            public override string ToString()
            {
                return FileName;
            }
                        
            /// <summary>
            /// Get registered file types and icons
            /// </summary>           
            private Hashtable LoadFileTypeAndIcon()
            {
                try
                {
                    Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.ClassesRoot;

                    string[] keyNames = root.GetSubKeyNames();

                    Hashtable extensionList = new Hashtable();

                    //Loop throught registered extenion names
                    foreach (string key in keyNames)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            int position = key.IndexOf(".");

                            //Only keys begin with dot
                            if (position == 0)
                            {
                                Microsoft.Win32.RegistryKey fileTypeKey = root.OpenSubKey(key);

                                if (fileTypeKey == null)
                                    continue;

                                object defaultIconKeyValue = fileTypeKey.GetValue("");

                                if (defaultIconKeyValue == null)
                                    continue;

                                String defaultKey = defaultIconKeyValue.ToString() + @"\DefaultIcon";
                                Microsoft.Win32.RegistryKey defaultKeyValue = root.OpenSubKey(defaultKey);

                                if (defaultKeyValue != null)
                                {
                                    object iconValue = defaultKeyValue.GetValue("");

                                    if (iconValue != null)
                                    {
                                        string iconString = iconValue.ToString().Replace("\"", "");

                                        // Hashtable.Add throws on a duplicate key; the key is a
                                        // registry subkey name taken from a single listing.
                                        extensionList.Add(key, iconString);
                                    }

                                    defaultKeyValue.Close();
                                }

                                fileTypeKey.Close();
                            }
                        }

                    }
                   
                    root.Close();
                    return extensionList;
                }
                catch (Exception ve)
                {
                    throw ve;
                }
            }
          
            /// <summary>
            /// Get icon registered for a file extension
            /// </summary>
            private Image GetIcon(string fileType)
            {
                try
                {
                    if (icons == null)
                        icons = LoadFileTypeAndIcon();
                                        
                    fileType = fileType.ToLower();
                   
                    if (!icons.ContainsKey(fileType))
                        return null;

                    string iconStr = icons[fileType].ToString();
                   
                    if (string.IsNullOrEmpty(iconStr))
                        return null;
                    
                    string iconFile = "";
                    int iconIndex = 0;
                    string icIndex = "";
                    // Icon locations have the form "file" or "file,index". For "lib.dll,-3" the
                    // file is "lib.dll" and the index "-3" parses to -3, which is then clamped to
                    // 0. A comma at position 0 does not count as a separator, and the whole string
                    // is taken as the file.
                    int flag = iconStr.IndexOf(",");

                    if (flag > 0)
                    {
                        iconFile = iconStr.Substring(0, flag);
                        icIndex = iconStr.Substring(flag + 1);
                    }
                    else
                        iconFile = iconStr;
                    
                    if (!string.IsNullOrEmpty(icIndex))
                    {
                        // int.Parse throws on a non-numeric index; the exception is rethrown to
                        // the caller of Icon.
                        iconIndex = int.Parse(icIndex);
                        if (iconIndex < 0) iconIndex = 0;
                    }

                    IntPtr imageHandle= IntPtr.Zero;
                    
                    imageHandle = ExtractIcon(Handle.ToInt32(), iconFile, iconIndex);
                    
                    if (imageHandle != IntPtr.Zero)
                    {
                        System.Drawing.Icon myIcon = System.Drawing.Icon.FromHandle(imageHandle);
                        
                        // ToBitmap copies the pixels into a managed bitmap, so the Icon wrapper
                        // and the native handle can be released right after.
                        Bitmap icon = myIcon.ToBitmap();
                        myIcon.Dispose();
                        DestroyIcon(imageHandle);
                        // Scaled to 16x16 so that every attachment icon has the same size in the
                        // list; the intermediate bitmap is then disposed.
                        Image img = icon.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                        icon.Dispose();

                        return img;
                    }
                    else
                        return null;

                }
                catch (Exception ve)
                {
                    throw ve;
                }
            }            
        }
    #endregion
}
