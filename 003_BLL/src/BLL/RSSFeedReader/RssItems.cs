using System;
using System.Linq;


namespace BLL.RSSFeedReader
{
    /// <summary>
    /// Collection of RssItem objects
    /// </summary>
    #region RssItems, CollectionBase
    [Serializable()]
    public class RssItems : System.Collections.CollectionBase
    {
        #region properties

        //To get the property value of Collent indexer
        public RssItem this[int item]
        {
            get { return getItem(item); }
        }


        #endregion


        /// <summary>
        /// Add the RssItem to item collection
        /// </summary>
        /// <param name="rssItem">The RssItem object is used to add in the collection</param>
        public void Add(RssItem rssItem)
        {
            List.Add(rssItem);
        }
        /// <summary>
        /// Remove a specified index item from collection
        /// </summary>
        /// <param name="index">The int type is used to specify the index value to be removed from collection</param>
        public bool Remove(int index)
        {
            // Valid indexes are 0 to Count - 1. Anything else returns false instead of throwing.
            if (index > Count - 1 || index < 0)
            {          
                return false;
            }
            else
                List.RemoveAt(index);            
            return true;
        }

        private RssItem getItem(int Index)
        {
            // The indexer is read-only. An index out of range throws ArgumentOutOfRangeException
            // from the underlying list.
            return (RssItem)List[Index];
        }
    }
    #endregion



}
