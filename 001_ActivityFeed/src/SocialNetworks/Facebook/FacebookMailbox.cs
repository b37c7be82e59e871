/*
 * Holds a Facebook mailbox as three fixed folders, each with a list of message threads that carry
 * their messages. The mailbox constructor creates the folders, callers fill each folder's Threads
 * list, and SortThreads then puts the most recently updated thread first in every folder. Threads
 * and messages define equality by their ids, so list lookups such as Contains or Remove, and hash
 * sets, treat two separately loaded objects for the same thread or message as one.
 */
using System;
using System.Collections.Generic;

namespace ActivityFeed.SocialNetworks.Facebook
{
    /// <summary>
    /// The user's Facebook mailbox: the folders inbox ("0"), outbox ("1") and updates ("4"),
    /// keyed by their folder id as FQL gives it.
    /// </summary>
    public class FacebookMailbox
    {
        public FacebookMailbox()
        {
            // Keys are strings while FolderId is a long, so lookups by key need the folder id as
            // text. The accessors below index these keys directly, so removing one from Folders
            // makes its accessor throw KeyNotFoundException.
            Folders = new Dictionary<string, FacebookMailboxFolder>();
            Folders.Add("0", new FacebookMailboxFolder(0, "Inbox"));
            Folders.Add("1", new FacebookMailboxFolder(1, "Outbox"));
            Folders.Add("4", new FacebookMailboxFolder(4, "Updates"));
        }

        public Dictionary<string, FacebookMailboxFolder> Folders { get; private set; }

        public FacebookMailboxFolder Inbox() { return Folders["0"]; }

        public FacebookMailboxFolder Outbox() { return Folders["1"]; }

        public FacebookMailboxFolder Updates() { return Folders["4"]; }

        /// <summary>Newest thread first in every folder.</summary>
        public void SortThreads()
        {
            // The comparison swaps a and b, so the later UpdatedTime comes first. List.Sort is not
            // stable, so threads with equal times may end up in any order.
            foreach (FacebookMailboxFolder folder in Folders.Values)
                folder.Threads.Sort((a, b) => b.UpdatedTime.CompareTo(a.UpdatedTime));
        }
    }

    /// <summary>One folder of the mailbox with its threads.</summary>
    public class FacebookMailboxFolder
    {
        public FacebookMailboxFolder(long folderId, string name)
        {
            FolderId = folderId;
            Name = name;
            Threads = new List<FacebookMessageThread>();
        }

        public long FolderId { get; private set; }

        public string Name { get; set; }

        public List<FacebookMessageThread> Threads { get; private set; }

        public FacebookMessageThread GetThread(long threadId)
        {
            // A linear search that returns the first thread with this id, or null when none
            // matches.
            return Threads.Find(t => t.ThreadId == threadId);
        }
    }

    /// <summary>A message thread; equal to another one with the same folder and thread id.</summary>
    public class FacebookMessageThread
    {
        public FacebookMessageThread()
        {
            Recipients = new List<long>();
            Messages = new List<FacebookMessage>();
        }

        public long FolderId { get; set; }
        public long ThreadId { get; set; }
        public string Subject { get; set; }
        public DateTime UpdatedTime { get; set; }
        public int MessageCount { get; set; }
        public string Snippet { get; set; }
        public long SnippetAuthor { get; set; }
        public FacebookAccount SnippetAuthorAccount { get; set; }
        public long ObjectId { get; set; }
        public bool Unread { get; set; }
        public List<long> Recipients { get; set; }
        public List<FacebookMessage> Messages { get; set; }

        public override bool Equals(object obj)
        {
            FacebookMessageThread other = obj as FacebookMessageThread;
            // Both ids must match, so the same thread id in two folders gives two distinct
            // threads.
            return other != null && other.FolderId == FolderId && other.ThreadId == ThreadId;
        }

        public override int GetHashCode()
        {
            // Hashing only ThreadId keeps equal threads on equal hashes; threads that share a
            // thread id across folders merely collide.
            return ThreadId.GetHashCode();
        }
    }

    /// <summary>A message of a thread; equal by message id, newest first when sorted.</summary>
    public class FacebookMessage : IComparable
    {
        public string MessageId { get; set; }
        public string AuthorId { get; set; }
        public string Body { get; set; }
        public DateTime CreatedTime { get; set; }
        public FacebookAccount AuthorAccount { get; set; }

        public override bool Equals(object obj)
        {
            FacebookMessage other = obj as FacebookMessage;
            return other != null && other.MessageId == MessageId;
        }

        public override int GetHashCode()
        {
            // A null MessageId hashes like an empty string, and two messages with null ids are
            // also equal by Equals, since == on two null strings is true.
            return (MessageId ?? "").GetHashCode();
        }

        public int CompareTo(object obj)
        {
            // Compares the other message's time with this one's, the reverse of the usual order,
            // so List.Sort puts the newest message first. A non-FacebookMessage argument throws
            // InvalidCastException, and null throws NullReferenceException.
            return ((FacebookMessage)obj).CreatedTime.CompareTo(CreatedTime);
        }
    }
}
