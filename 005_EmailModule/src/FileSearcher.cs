/*
 * Runs text searches over folders on background threads and keeps one FileIndexer per folder,
 * loaded on first use and shared by searches and file updates. FindText stores the newest query
 * for a folder and starts a worker when none is running there. The worker searches, stores the hit
 * set, repeats while the query changed meanwhile, then raises SearchResultsChanged on the
 * invoker's thread. Callers then read the hits with GetSearchResults. The threads map is guarded
 * by the searchStrings lock, so starting and ending a worker cannot interleave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;

namespace EmailModule
{
    public class FileSearcher
    {

        /// <summary>
        /// Latest hit set per folder; null while that folder's first search is still running.
        /// </summary>
        private Dictionary<string, HashSet<string>> searchResults;
        public event EventHandler SearchResultsChanged;
        private Dictionary<string, FileIndexer> indexers;
        /// <summary>
        /// Newest query per folder; a running worker rereads it after each pass.
        /// </summary>
        private Dictionary<string, string> searchStrings;
        /// <summary>
        /// Control whose thread runs SearchResultsChanged handlers; setInvoker can replace it.
        /// </summary>
        private Control invoker;
        /// <summary>
        /// Worker per folder, guarded by the searchStrings lock rather than its own.
        /// </summary>
        private Dictionary<string, Thread> threads;
        

        public FileSearcher(Control invoker)
        {
            this.invoker = invoker;
            indexers = new Dictionary<string, FileIndexer>();
            searchStrings = new Dictionary<string, string>();
            searchResults = new Dictionary<string, HashSet<string>>();
            threads = new Dictionary<string, Thread>();
        }

        public void setInvoker(Control invoker)
        {
            this.invoker = invoker;
        }

        public void FindText(string directory, string search)
        {
            try
            {

                lock (searchStrings)
                {
                    if (!searchStrings.ContainsKey(directory))
                    {
                        searchStrings.Add(directory, search);
                    }
                    else
                    {
                        searchStrings[directory] = search;
                    }

                    // Only one search thread runs a folder at a time. While one searches it, this call
                    // only records the folder's search string, which that thread then runs.
                    Thread thread;
                    if ( !threads.TryGetValue(directory, out thread) || !thread.IsAlive )
                    {
                        thread = new Thread(DoFindText);
                        thread.IsBackground = true;
                        threads[directory] = thread;
                        thread.Start(directory);
                    }
                }
            }
            catch ( Exception ex )
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Example: the worker searches "a" while FindText stores "ab". After the pass the strings
        /// differ, so it searches again for "ab". It drops its threads entry and stops only when
        /// the stored query still equals the one just searched, and the event fires once, after the
        /// last pass.
        /// </summary>
        private void DoFindText(object directory)
        {
            FileIndexer indexer = GetIndexer((string)directory);
            
            lock (searchResults)
            {
                if (!searchResults.ContainsKey((string)directory))
                {
                    // Null placeholder so the key exists; readers get null until the first pass
                    // stores its hits.
                    searchResults.Add((string)directory, null);
                }
            }

            string search;
            bool changed;
            do
            {
                lock (searchStrings) search = searchStrings[(string)directory];
                HashSet<string> found = indexer.FindText(search);
                lock (searchResults) searchResults[(string)directory] = found;
                lock (searchStrings)
                {
                    changed = search != searchStrings[(string)directory];  // a query made meanwhile is run too
                    if (!changed)
                        threads.Remove((string)directory);  // a query made from now on starts a new search
                }
            } while (changed);
            this.FireSearchResultsChanged();
        }

        private void FireSearchResultsChanged()
        {
            try
            {
                if (this.SearchResultsChanged != null)
                {
                    // Invoke runs the handlers on the invoker's thread and blocks this worker
                    // until they return. Failures, such as a control without a handle, are logged
                    // instead of ending the thread.
                    invoker.Invoke(this.SearchResultsChanged, new object[] { this, new EventArgs() });
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Returns the last stored hits for the folder, or null if it was never searched, its first
        /// pass is unfinished, or the read fails.
        /// </summary>
        public HashSet<string> GetSearchResults(string directory)
        {
            try
            {
                lock (searchResults)
                {
                    if ( searchResults.ContainsKey(directory) )
                    {
                        return searchResults[directory];
                    }
                }
                   
                return null;
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.ERROR);
                return null;
            }
        }

        public void SaveChanges(string directory)
        {
            FileIndexer indexer = GetIndexer(directory);
            indexer.SaveText();
        }

        /// <summary>
        /// Saves only indexers already loaded through GetIndexer; holding the lock keeps new ones
        /// from being added mid-loop.
        /// </summary>
        public void SaveChanges()
        {
            lock (indexers)
            {
                foreach ( FileIndexer indexer in indexers.Values )
                {
                    indexer.SaveText();
                }
            }
        }

        public void AddFile(string directory, string file)
        {
            FileIndexer indexer = GetIndexer(directory);
            indexer.AddFile(file);
        }

        /// <summary>
        /// Passes the contacts' ToString text as sender and recipient; a null contact throws here.
        /// </summary>
        public void AddFile(string directory, string file, EmailContact from, EmailContact to, string subject)
        {
            FileIndexer indexer = GetIndexer(directory);
            indexer.AddFile(file, from.ToString(), to.ToString(), subject);
        }

        public void RemoveFile(string directory, string file)
        {
            FileIndexer indexer = GetIndexer(directory);
            indexer.RemoveFile(file);
        }

        public void UpdateFile(string directory)
        {
            // Only .eml files at the folder's top level; the indexer is given the folder's full
            // current file list.
            string[] files = Directory.GetFiles(directory, "*.eml");
            FileIndexer indexer = GetIndexer(directory);
            indexer.UpdateFiles(files);
        }

        /// <summary>
        /// Loads a folder's index once and reuses it. Loading runs inside the lock, so other
        /// callers wait for it.
        /// </summary>
        private FileIndexer GetIndexer(string directory)
        {
            lock (indexers)
            {
                if ( !indexers.ContainsKey(directory) )
                {
                     indexers.Add(directory, FileIndexer.LoadText(directory));
                }

                return indexers[directory];
            }
        }
        
    }
}
