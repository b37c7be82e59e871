/*
 * Abstract base for social-network clients. The constructor sets shared defaults: login required,
 * not connected, debug off and an empty account list. Subclasses implement connecting, fetching
 * contacts and activities, commenting, setting status, liking, logout and session storage. A
 * shared ping helper reports whether a host is reachable, logs failures to the error logger and,
 * when DEBUG is on, traces entry and exit through the info logger.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace ActivityFeed.Base
{
    public abstract class SocialNetwork
    {
        protected string cookiePathAndFileName;

        /// <summary>
        /// AccountList starts as an empty list rather than null, so callers can enumerate it before
        /// any contact update.
        /// </summary>
        public SocialNetwork()
        {
            Name = "SocialNetworkBase";
            LoginRequired = true;
            Connected = false;
            DEBUG = false;
            AccountList = new List<Account>();
        }

        /// <summary>
        /// Returns true only when the ping reply status is Success within timeout milliseconds. Any
        /// other status, or a PingException, logs "info: reason" and returns false. Other exception
        /// types are not caught here and reach the caller.
        /// </summary>
        public bool TestInternetConnection(string host, int timeout, string info)
        {
            if (DEBUG) Logger.InfoInstance.WriteLog("[START] TestInternetConnection()");
            try
            {
                Ping myPing = new Ping();
                PingReply reply = myPing.Send(host, timeout);

                // Any reply status other than success counts as failure.
                if (reply.Status != IPStatus.Success)
                {
                    Logger.ErrorInstance.WriteLog(info + ": " + reply.Status);
                    if (DEBUG) Logger.InfoInstance.WriteLog("[END] TestInternetConnection() [Failure]");
                    return false;
                }
                else
                {
                    if (DEBUG) Logger.InfoInstance.WriteLog("[END] TestInternetConnection() [Success]");
                    return true;
                }
            }
            catch (PingException e)
            {
                Logger.ErrorInstance.WriteLog(info + ": " + e.Message);
                if (DEBUG) Logger.ErrorInstance.WriteLog(info + ": " + e.Message, e.InnerException.Message);
                if (DEBUG) Logger.InfoInstance.WriteLog("[END] TestInternetConnection() [Failure]");
                return false;
            }
        }
        
        //
        // Properties
        //
        public string Name { get; set; }

        public bool Connected { get; set; }

        protected string ConnectionTestPath { get; set; }

        public List<Account> AccountList { get; set; }

        /// <summary>
        /// Only this class and its subclasses can set the connected user's ID.
        /// </summary>
        public string ConnectedUserID { get; protected set; }

        protected string cookieName { get; set; }

        /// <summary>
        /// Nothing in this class sets or reads LastUpdateTime.
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        public bool DEBUG { get; set; }

        //
        // Abstract Parts
        //
        public abstract bool Connect();
        public abstract List<Account> GetContactListUpdates();
        public abstract List<Account> GetContactListWithoutWebRequest();
        public abstract List<ListItem> GetActivities(int relatedDays);
        public abstract List<ListItem> GetActivities();
        public abstract List<ListItem> GetActivitiesFromUser(string userid);
        public abstract List<ListItem> GetActivitiesWithoutWebRequest();
        public abstract bool AddComment(string message, string post_id);
        public abstract bool SetStatus(string s);
        public abstract bool LikeIt(bool like, string post_id);
        public abstract void Logout();
        public abstract void UpdateConnections(string userid);
        public abstract Account GetConnectedUser();
        public abstract void StoreSession();
        public abstract Account GetUser(string UserId);
        /// <summary>
        /// LoginRequired is a public field rather than a property; the constructor sets it to true.
        /// </summary>
        public bool LoginRequired;
        
    }
}
