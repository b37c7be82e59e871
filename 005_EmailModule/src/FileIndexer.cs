using System;
using System.Collections.Generic;
using System.IO;
using Rebex.Mail;

namespace EmailModule
{
    /// <summary>
    /// The quick-search index of one mail folder: per .eml file name its searchable text (from, to,
    /// subject, body), kept in the folder's index.fti between runs.
    /// </summary>
    [Serializable]
    public class FileIndexer
    {
        private const string IndexFile = "index.fti";

        private string directory;
        private Dictionary<string, string> texts = new Dictionary<string, string>();
        private readonly object sync = new object();

        /// <summary>The index of the folder, read from its file or built from its mails.</summary>
        public static FileIndexer LoadText(string directory)
        {
            FileIndexer indexer = null;
            string path = Path.Combine(directory, IndexFile);
            try
            {
                if (File.Exists(path))
                    indexer = Utility.deserializeIt(path) as FileIndexer;
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("FileIndexer_LoadText(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.Warning);
            }
            if (indexer == null)
                indexer = new FileIndexer();
            indexer.directory = directory;
            if (Directory.Exists(directory))
                indexer.UpdateFiles(Directory.GetFiles(directory, "*.eml"));
            return indexer;
        }

        public void SaveText()
        {
            lock (sync)
            {
                if (Directory.Exists(directory))
                    Utility.serializeIt(this, Path.Combine(directory, IndexFile));
            }
        }

        /// <summary>File names of the mails whose text holds search, case ignored.</summary>
        public HashSet<string> FindText(string search)
        {
            HashSet<string> result = new HashSet<string>();
            string s = (search ?? "").ToLowerInvariant();
            lock (sync)
            {
                foreach (KeyValuePair<string, string> item in texts)
                {
                    if (item.Value.Contains(s))
                        result.Add(item.Key);
                }
            }
            return result;
        }

        /// <summary>Indexes the mail file of this folder (its addresses, subject and text).</summary>
        public void AddFile(string file)
        {
            string name = Path.GetFileName(file);
            try
            {
                MailMessage msg = new MailMessage();
                msg.Load(Path.Combine(directory, name));
                Set(name, msg.From + " " + msg.To + " " + msg.CC + " " + msg.Subject + " " + msg.BodyText);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("FileIndexer_AddFile(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.Warning);
            }
        }

        /// <summary>Indexes a mail by its header values only (IMAP mails kept without their text).</summary>
        public void AddFile(string file, string from, string to, string subject)
        {
            Set(Path.GetFileName(file), from + " " + to + " " + subject);
        }

        public void RemoveFile(string file)
        {
            lock (sync)
            {
                texts.Remove(Path.GetFileName(file));
            }
        }

        /// <summary>Brings the index in line with the folder's files: new ones added, gone ones dropped.</summary>
        public void UpdateFiles(string[] files)
        {
            HashSet<string> names = new HashSet<string>();
            foreach (string f in files)
                names.Add(Path.GetFileName(f));
            List<string> gone = new List<string>();
            lock (sync)
            {
                foreach (string name in texts.Keys)
                    if (!names.Contains(name))
                        gone.Add(name);
                foreach (string name in gone)
                    texts.Remove(name);
            }
            foreach (string name in names)
            {
                bool known;
                lock (sync) known = texts.ContainsKey(name);
                if (!known)
                    AddFile(name);
            }
        }

        private void Set(string name, string text)
        {
            lock (sync)
            {
                texts[name] = (text ?? "").ToLowerInvariant();
            }
        }
    }
}
