/*
 * Serves list-view rows by display index from a bounded cache, and loads rows from CachedDataLayer
 * when the index is not already held. The Type given to a constructor picks one of four loaders in
 * GetItemByIndex: appointments get day headers, contacts and notes are read as a window around the
 * index, and tasks get group headers. Loaded items go into dict keyed by position, and queue keeps
 * those keys in insertion order so the oldest is removed first once dict reaches size. Each loader
 * also resets size, and the public letter field filters contact loads and counts. When a load
 * finds nothing, one placeholder item is stored at key 0, and the count methods match this by
 * returning 1 instead of 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BLL;

namespace DalveLia
{
    public class IndexedCache
    {
        /// <summary>
        /// Cached items keyed by display position; for appointments and tasks this position counts
        /// inserted header items as well as data rows.
        /// </summary>
        private Dictionary<int, ListViewObjectSuper> dict;
        /// <summary>
        /// Keys in the order they were added to dict, so Dequeue yields the oldest entry to evict
        /// when dict.Count reaches size.
        /// </summary>
        private Queue<int> queue;
        /// <summary>
        /// Capacity limit for dict, 500 unless a constructor or Size sets it; GetItemByIndex and
        /// GetContactsByRangeAndLetter overwrite it after each load.
        /// </summary>
        int size = 500;
         
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        CachedDataLayer cachedDL = new CachedDataLayer();
        private Type type;
        /// <summary>
        /// Passed to GetApptDataTable and added to the appointment loop bound; it stays 0 unless
        /// the third constructor is used.
        /// </summary>
        int days;
        #region public methodes
        /// <summary>
        /// Keeps the default size of 500 and days of 0.
        /// </summary>
        public IndexedCache(Type type)
        {
            this.type = type;
             dict = new Dictionary<int,ListViewObjectSuper>(size);
            queue = new Queue<int>(size);
        }
        public IndexedCache(int size, Type type)
        {
            // size is set before the collections are created, so their initial capacity uses the
            // caller's value.
            this.size = size;
            this.type = type;
             dict = new Dictionary<int,ListViewObjectSuper>(size);
            queue = new Queue<int>(size);


        }
        /// <summary>
        /// Appointment caches use this constructor so that days reaches GetApptDataTable.
        /// </summary>
        public IndexedCache(Type type, int days)
        {
            this.type = type;
            this.days = days;

            dict = new Dictionary<int, ListViewObjectSuper>(size);
            queue = new Queue<int>(size);
        }
        /// <summary>
        /// Returns an Objekt of ListViewObjectSuper (use e.g. ListViewApptObject to get an instance) 
        /// from the passed select index is then get to the first element of a group is attached
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ListViewObjectSuper GetItemByIndex(int index)
        {
            // On a miss, the loader for type fills dict and the result is read at the end; any
            // exception, including a KeyNotFoundException when the load did not reach index, is
            // logged and gives null.
            try
            {
                // A hit returns at once with no data access, and the queue order is not refreshed,
                // so eviction is by age of insertion, not by use.
                if (dict.ContainsKey(index))
                {
                    return dict[index];
                }

                if (type.Equals(typeof(ListViewApptObject)))
                {

                    // The appointment table is read in full regardless of index, and items are
                    // keyed from 0.
                    DataTable dataTable = cachedDL.GetApptDataTable(days);

                    // Upper bound for the loop that follows; the loop sets the real count of rows
                    // plus headers when it breaks.
                    size = dataTable.Rows.Count + days;
                    int countToInsertRows = 0;
                    if (dataTable.Rows.Count > 0)
                    {
                        // One second before midnight of the first row's day, so the first row's
                        // day compares later and always gets a header.
                        DateTime lastDate = ((DateTime)(dataTable.Rows[0]["Start"])).Date.
                            Subtract(new TimeSpan(0, 0, 1));
                        // Example with rows Mon 9:00, Mon 14:00, Tue 10:00: i=0 Mon header, i=1
                        // and i=2 Mon rows, i=3 Tue header, i=4 Tue row, i=5 equals 3+2, so size
                        // becomes 5.
                        for (int i = 0; i < size; i++)
                        {
                            //Break unwanted Elements !! 
                            if (i == dataTable.Rows.Count + countToInsertRows)
                            {
                                size = dataTable.Rows.Count + countToInsertRows;
                                break;
                            }
                            ListViewApptObject listViewApptObject;
                            // A header is inserted whenever a row's date is later than the last
                            // header's date, so one header is added per new day.
                            if (lastDate.CompareTo(((DateTime)(dataTable.Rows[i - countToInsertRows]["Start"])).Date) < 0)
                            {
                                // NewRow only builds a row with this table's columns; it is never
                                // added to the table and serves only to make the header object.
                                DataRow newRow = dataTable.NewRow();
                                newRow["Start"] = ((DateTime)(dataTable.Rows[i - countToInsertRows]["Start"])).Date;
                                newRow["Description"] = "DAY4125";
                                listViewApptObject = ListViewApptObject.ListViewApptObjectFromDataRow(newRow);
                                lastDate = ((DateTime)(dataTable.Rows[i - countToInsertRows]["Start"])).Date;
                                // Because countToInsertRows grows, the next pass reads the same
                                // data row again and adds it as a normal item below its header.
                                countToInsertRows++;
                            }
                            else
                            {
                                listViewApptObject =
                            ListViewApptObject.ListViewApptObjectFromDataRow(dataTable.Rows[i - countToInsertRows]);
                            }

                            // if max number of elements is reached
                             if (dict.Count >= size)
                             {
                                 // When dict is full, the key added earliest is removed from both
                                 // collections before the new item is added.
                                 dict.Remove(queue.Dequeue());
                             }
                            // save id of new element in queue
                             queue.Enqueue(i);
                             dict.Add(i, listViewApptObject);
                        }
                    }
                    else
                    {
                        // With no appointments, a single placeholder item is stored at key 0 and
                        // size is set to 1.
                        DataRow newRow = dataTable.NewRow();
                        newRow["Description"] = Resources.Strings.NOAPPOINTENTS091256;
                        ListViewApptObject listViewApptObject =
                            ListViewApptObject.ListViewApptObjectFromDataRow(newRow);
                        queue.Enqueue(0);
                        dict.Add(0, listViewApptObject);
                        size = 1;
                    }
                }
                else if (type.Equals(typeof(ListViewContactObject)))
                {
                    int row_number = 0;
                    int fetch = 0;
                    // Window around the index, e.g. index 100 gives rows 0 to 2600 and index 1200
                    // gives rows 700 to 3200.
                    if (index < 500)
                    {
                        row_number = 0;
                        fetch = index + 2500;
                    }
                    else
                    {
                        row_number = index - 500;
                        fetch = index + 2000;
                    }                    
                    // The cache holds the whole window, so the rows read after the requested one
                    // don't evict it.
                    size = Math.Max(size, fetch - row_number);
                    DataTable dataTable = null;
                    // An empty or null letter loads all contacts in the window; otherwise the
                    // letter-filtered query is used.
                    if (string.IsNullOrEmpty(letter))
                        dataTable = cachedDL.GetContactDataTable(row_number, fetch);
                    // if letter parameter == letters not only an empty string,
                    // only records starting with the letters in (letter) are going to get back
                    else
                        dataTable = cachedDL.GetContactsByRangeAndLetters(row_number, fetch, letter);

                    if (dataTable.Rows.Count > 0)
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            ListViewContactObject listViewContactObject =
                                ListViewContactObject.ListViewContactObjectFromDataRow(dataTable.Rows[i]);

                            // Positions already cached are skipped, so they keep their place in
                            // the queue and dict.Add never sees a duplicate key here.
                            if (!dict.ContainsKey(row_number + i))
                            {
                                if (dict.Count >= size)
                                {
                                    dict.Remove(queue.Dequeue());
                                }
                                queue.Enqueue(row_number + i);
                                dict.Add(row_number + i, listViewContactObject);
                            }
                        }
                    }
                    else
                    {
                        // The placeholder is a blank contact whose LastName holds the no-contacts
                        // text.
                        DataRow newRow = dataTable.NewRow();
                        ListViewContactObject listViewContactObject =
                            ListViewContactObject.ListViewContactObjectFromDataRow(newRow);
                        listViewContactObject.LastName = Resources.Strings.NOCONTACTS091256;
                        queue.Enqueue(0);
                        dict.Add(0, listViewContactObject);
                        size = 1;
                    }


                }
                else if (type.Equals(typeof(ListViewTaskObject)))
                {
                    int row_number = 0;
                    int fetch = 0;
                    // With size 500, index 30 reads rows 0 to 500 and index 200 reads rows 150 to
                    // 650.
                    if (index < 50)
                    {
                        row_number = 0;
                        fetch = size;
                    }
                    else
                    {
                        row_number = index - 50;
                        fetch = index + size - 50;
                    }
                    DataTable dataTable = cachedDL.GetTaskDataTable(row_number, fetch);

                    // Group of the last header added; a new header is inserted only when a row
                    // falls into a group other than this one.
                    ColuomnStates lastColuomnState = ColuomnStates.None;
                    int countToInsertRows = 0;
                    if (dataTable.Rows.Count > 0)
                    {

                        DateTime lastDate = ((DateTime)(dataTable.Rows[0]["Deadline"])).Subtract(new TimeSpan(0, 0, 1));
                        // A header object is built from the current data row, with Subject
                        // replaced by the group title and Priority set to int.MaxValue; the same
                        // row is then read again as a normal item.
                        for (int i = 0; i < size; i++)
                        {
                            ListViewTaskObject listViewTaskObject =
                                ListViewTaskObject.ListViewTaskObjectFromDataRow(dataTable.Rows[i - countToInsertRows]);
                            // Unfinished tasks ("Finished" is "0") whose deadline is before today;
                            // the next checks cover today, the next six days, and seven or more
                            // days ahead.
                            if ((listViewTaskObject.Deadline.Date.CompareTo(DateTime.Now.Date) < 0) &&
                                (lastColuomnState != ColuomnStates.Überfällig) &&
                                (dataTable.Rows[i - countToInsertRows]["Finished"].ToString().CompareTo("0") == 0))
                            {
                                listViewTaskObject.Subject = Resources.Strings.overdue;
                                listViewTaskObject.Priority = int.MaxValue;
                                countToInsertRows++;
                                lastColuomnState = ColuomnStates.Überfällig;
                            }
                            else if (listViewTaskObject.Deadline.Date.CompareTo(DateTime.Now.Date) == 0 &&
                                lastColuomnState != ColuomnStates.Heute &&
                                (dataTable.Rows[i - countToInsertRows]["Finished"].ToString().CompareTo("0") == 0))
                            {
                                listViewTaskObject.Subject = Resources.Strings.today;
                                listViewTaskObject.Priority = int.MaxValue;
                                countToInsertRows++;
                                lastColuomnState = ColuomnStates.Heute;
                            }
                            else if
                                 ((listViewTaskObject.Deadline.Date.CompareTo(DateTime.Now.Date.AddDays(7)) < 0) &&
                                (listViewTaskObject.Deadline.Date.CompareTo(DateTime.Now.Date) > 0) &&
                                   lastColuomnState != ColuomnStates.DieseWoche &&
                                    (dataTable.Rows[i - countToInsertRows]["Finished"].ToString().CompareTo("0") == 0))
                            {
                                listViewTaskObject.Subject = Resources.Strings.thisWeek;
                                listViewTaskObject.Priority = int.MaxValue;
                                countToInsertRows++;
                                lastColuomnState = ColuomnStates.DieseWoche;
                            }
                            else if (listViewTaskObject.Deadline.Date.CompareTo(DateTime.Now.Date.AddDays(7)) >= 0
                                && lastColuomnState != ColuomnStates.Später &&
                                    (dataTable.Rows[i - countToInsertRows]["Finished"].ToString().CompareTo("0") == 0))
                            {
                                listViewTaskObject.Subject = Resources.Strings.later;
                                listViewTaskObject.Priority = int.MaxValue;
                                countToInsertRows++;
                                lastColuomnState = ColuomnStates.Später;
                            }
                            else if (dataTable.Rows[i - countToInsertRows]["Finished"].ToString().CompareTo("1") == 0
                               && lastColuomnState != ColuomnStates.Abgeschlossen)
                            {
                                listViewTaskObject.Subject = Resources.Strings.finished;
                                listViewTaskObject.Priority = int.MaxValue;
                                countToInsertRows++;
                                lastColuomnState = ColuomnStates.Abgeschlossen;
                            }
                            else
                            {
                                // Reached when no new group starts, including rows whose
                                // "Finished" value is neither "0" nor "1"; the row becomes a plain
                                // item.
                                listViewTaskObject =
                            ListViewTaskObject.ListViewTaskObjectFromDataRow(dataTable.Rows[i - countToInsertRows]);
                            }


                            // Keyed by absolute row number, as the notes are.
                            if (!dict.ContainsKey(row_number + i))
                            {
                                // if max number of elements is reached
                                if (dict.Count >= size)
                                {
                                    dict.Remove(queue.Dequeue());
                                }
                                // save id of new element in queue
                                queue.Enqueue(row_number + i);
                                dict.Add(row_number + i, listViewTaskObject);
                            }
                            // Size is recomputed after every item as rows plus headers so far,
                            // which also ends the loop once all are placed.
                            size = dataTable.Rows.Count + countToInsertRows;
                        }
                    }
                    else
                    {
                        DataRow newRow = dataTable.NewRow();
                        ListViewTaskObject listViewTaskObject =
                            ListViewTaskObject.ListViewTaskObjectFromDataRow(newRow);
                        listViewTaskObject.Subject = Resources.Strings.NOTASKS091256;
                        queue.Enqueue(0);
                        dict.Add(0, listViewTaskObject);
                        size = 1;
                    }
                }
                else if (type.Equals(typeof(ListViewNoteObject)))
                {
                    int row_number = 0;
                    int fetch = 0;
                    // Same window as tasks, but notes get no headers, so each position maps to
                    // exactly one data row.
                    if (index < 50)
                    {
                        row_number = 0;
                        fetch = size;
                    }
                    else
                    {
                        row_number = index - 50;
                        fetch = index + size - 50;
                    }
                    DataTable dataTable = cachedDL.GetNoteDataTable(row_number, fetch);

                    if (dataTable.Rows.Count > 0)
                    {

                        // Unlike tasks, the loop bound is the row count, and size is left
                        // unchanged.
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            ListViewNoteObject listViewNoteObject =
                                    ListViewNoteObject.ListViewNoteObjectFromDataRow(dataTable.Rows[i]);


                            // Keyed by absolute row number, as the contacts are.
                            if (!dict.ContainsKey(row_number + i))
                            {
                                // if max number of elements is reached
                                if (dict.Count >= size)
                                {
                                    dict.Remove(queue.Dequeue());
                                }
                                // save id of new element in queue
                                queue.Enqueue(row_number + i);
                                dict.Add(row_number + i, listViewNoteObject);
                            }
                        }
                    }
                    else
                    {
                        DataRow newRow = dataTable.NewRow();
                        ListViewNoteObject listViewNoteObject =
                            ListViewNoteObject.ListViewNoteObjectFromDataRow(newRow);
                        listViewNoteObject.Description = Resources.Strings.NONOTES091256;
                        queue.Enqueue(0);
                        dict.Add(0, listViewNoteObject);
                        size = 1;
                    }

                }
                // Throws if the load did not place index in dict, and the catch then returns null.
                return dict[index];
            }
            catch (Exception e)
            {
                // Every failure in a load ends here; callers get null, not an exception.
                BLL.Trace.Tracer.WriteLine(e.ToString(), 0);
                return null;
            }
        }
        /// <summary>
        /// Return the number of the total amount of contacts in the database
        /// </summary>
        /// <returns></returns>
        public int GetContactItemCount()
        {
            // 0 is turned into 1, so a list sized from this count has a single row for the
            // placeholder item.
            int i = cachedDL.GetContactItemCount();
            if (i == 0)
            {
                i++;
            }
            return i;

        }
        /// <summary>
        /// Contact filter, read by the contact loader in GetItemByIndex and by
        /// GetContactItemCountLetter; an empty or null value means no filter.
        /// </summary>
        public string letter;
        /// <summary>
        /// Returns the number of contact in the database which begins with
        /// the letter which is in public property letter
        /// </summary>
        /// <returns></returns>
        public int GetContactItemCountLetter()
        {
            // Same rule as the other counts: no matches returns 1, for the placeholder.
            int i = cachedDL.GetContactItemCountLetter(letter);
            if (i == 0)
            {
                i++;
            }
            return i;
        }
        /// <summary>
        /// Return the number of the total amount of notes in the database
        /// </summary>
        /// <returns></returns>
        public int GetNoteItemCount()
        {
            // Returns at least 1, matching the single placeholder stored when no notes exist.
            int i = cachedDL.GetNoteItemCount();
            if (i == 0)
            {
                i++;
            }
            return i;

        }
        /// <summary>
        /// Fills the dictionary with contacts in the given range with the first letters
        /// equal to specified letters 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="letter"></param>
        public void GetContactsByRangeAndLetter(int start, int end, string letter)
        {
            // Loads a letter-filtered contact range into the same dict and queue; failures are
            // only logged.
            try
            {
                DataTable dataTable =
                    cachedDL.GetContactsByRangeAndLetters(start, end, letter);

                if (dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        ListViewContactObject listViewContactObject =
                            ListViewContactObject.ListViewContactObjectFromDataRow(dataTable.Rows[i]);
                        // if max number of elements is reached
                        if (dict.Count >= size)
                        {
                            dict.Remove(queue.Dequeue());
                        }
                        // save id of new element in queue
                        queue.Enqueue(i);
                        // Keys start at 0 for the first row, whatever start is, and there is no
                        // ContainsKey check, so a key already present makes Add throw and the
                        // catch logs it.
                        dict.Add(i, listViewContactObject);

                    }
                }
                else
                {
                    DataRow newRow = dataTable.NewRow();
                    ListViewContactObject listViewContactObject =
                        ListViewContactObject.ListViewContactObjectFromDataRow(newRow);
                    listViewContactObject.LastName = Resources.Strings.NOCONTACTS091256;
                    queue.Enqueue(0);
                    dict.Add(0, listViewContactObject);
                    size = 1;
                }
                // Capacity is cut down to the number of items now held, which also limits later
                // loads unless Size is set again.
                size = dict.Count;
            }
            catch (Exception e)
            {
                BLL.Trace.Tracer.WriteLine(e.ToString(), 0);
            }

        }
        #endregion
        // Colunm states of ListViewTaske
        enum ColuomnStates
        {
            /// <summary>
            /// Task groups in the order they are checked; None is the start value, so the first row
            /// of any group gets a header.
            /// </summary>
            Überfällig,
            Heute,
            DieseWoche,
            Später,
            Abgeschlossen,
            None
        }
    }
}
