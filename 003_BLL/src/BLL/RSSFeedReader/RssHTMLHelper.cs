using System;
using System.Linq;
using System.Net;


namespace BLL.RSSFeedReader
{
    #region RssHTMLHelper class
    /// <summary>
    /// Renders an RSS feed as HTML from a template
    /// </summary>
    public class RssHTMLHelper
    {
        int maxItems;
        #region properties
        /// <summary>
        /// The MaxItems property is used to retrieve the maximum items of the RSS to process.
        /// </summary>
        public int MaxItems
        {
            get { return maxItems; }
            set { maxItems = value; }
        }
        #endregion

        /// <summary>
        /// The method is used to get the HTML of the RSS feed
        /// </summary>
        /// <param name="Feed">The RssFeed object which is the parent RSS object</param>
        /// <param name="Template">The Template object which has the HTML template which is used as skeleton for the rendering of the HTML</param>
        /// <param name="ItemPrefix">The ItemPrefix string which has the HTML for the item open tag</param>
        /// <param name="ItemSuffix">The ItemSuffix string which has the HTML for the item close tag</param>
        public string GetHtmlContents(RssFeed Feed, string Template, string ItemPrefix, string ItemSuffix)
        {
            string result = Template;
            result = result.Replace("%Title%", WebUtility.HtmlEncode(Feed.Title));
            result = result.Replace("%Description%", WebUtility.HtmlEncode(Feed.Description));
            result = result.Replace("%Link%", WebUtility.HtmlEncode(Feed.Link));
            string strItems = "";
            string tempPrefix = "";
            // A MaxItems of zero, or one above the item count, renders every item. The clamp
            // stays in this call, so MaxItems is kept for later feeds. Example: MaxItems 0 with 5
            // items renders 5; MaxItems 10 with 3 items renders 3 and leaves MaxItems at 10. A
            // negative value renders nothing.
            int count = maxItems;
            if ((count == 0) || (count > Feed.Items.Count))
                count = Feed.Items.Count;
            for (int i = 0; i < count; i++)
            {
                tempPrefix = ItemPrefix;
                tempPrefix = tempPrefix.Replace("%Title%", WebUtility.HtmlEncode(Feed.Items[i].Title));
                tempPrefix = tempPrefix.Replace("%Description%", WebUtility.HtmlEncode(Feed.Items[i].Description));
                tempPrefix = tempPrefix.Replace("%Link%", WebUtility.HtmlEncode(Feed.Items[i].Link));
                strItems += tempPrefix;
                // The suffix takes the same per-item placeholders as the prefix.
                tempPrefix = ItemSuffix;
                tempPrefix = tempPrefix.Replace("%Title%", WebUtility.HtmlEncode(Feed.Items[i].Title));
                tempPrefix = tempPrefix.Replace("%Description%", WebUtility.HtmlEncode(Feed.Items[i].Description));
                tempPrefix = tempPrefix.Replace("%Link%", WebUtility.HtmlEncode(Feed.Items[i].Link));
                strItems += tempPrefix;
            }
            // Items are inserted after the feed placeholders were replaced, so %Title% and the
            // like inside item text stay as written.
            result = result.Replace("%Items%", strItems);
            return result;

        }
    }
    #endregion
}
