/*
 * Declares plain serializable holders for a feed and its entries, with scalar fields kept as
 * strings, plus a delegate for reader error events.
 */
using System;

namespace BLL.RSSFeedReader
{
	public delegate void RssReaderErrorEventHandler(object sender, RssReaderErrorEventArgs e);

	[Serializable] public struct RssFeed
	{
		public string Title; 
		public string Description; 
		public string Link; 
		public string Language; 
		public string Copyright; 
		public string Webmaster; 
		/// <summary>
		/// Dates are held as text, not as DateTime.
		/// </summary>
		public string PubDate; 
		public string LastBuildDate; 
		public string Category; 
		public string Generator; 
		public string Ttl; 
		public string Rating; 
		public string Skiphours; 
		public string Skipdays; 
		public string ManagingEditor; 
		public RssItems Items; 
		public string ErrorMessage;
	}

	[Serializable] public struct RssItem
	{
		public string Title; 
		public string Description; 
		public string Link; 
		public string Author; 
		public string Comments; 
		public string Pubdate; 
		public string Guid;
	}
}
