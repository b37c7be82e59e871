/*
 * Keeps one chat room shared by every client session: EnterChat registers the caller's callback
 * channel under its user id and announces the arrival, sendMessage broadcasts or routes text
 * through those channels, and LeaveChat drops the user and announces the departure. Three static
 * collections hold the shared state: present user ids, the id-to-callback map used for delivery,
 * and the last ping time per callback. Ping and each EnterChat refresh that time. The first
 * EnterChat starts one timer that throws out clients silent for over a minute. Every broadcast
 * goes through Notify, so one dead client does not end a loop.
 */
using BLL.Trace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Timers;
using System.Xml.Serialization;

namespace WCFChatService
{
    /// <summary>
    /// PerSession gives each client its own instance, so name and sessionCallback are per client;
    /// Multiple lets calls from different sessions run at the same time over the static
    /// collections, alongside the timer thread.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ChatService : IChatService
    {
        /// <summary>
        /// Ids of present users, returned to each EnterChat caller; after a duplicate login the
        /// same id can be listed twice until the first instance leaves.
        /// </summary>
        private static ArrayList availableUsers = new ArrayList();
        /// <summary>
        /// User id to the callback that currently receives that user's messages; EnterChat keeps
        /// each id and each callback in at most one entry.
        /// </summary>
        private static Dictionary<string, IChatServiceCallback> callbackList = new Dictionary<string, IChatServiceCallback>();
        /// <summary>
        /// Keyed by callback with SameCallback, so lookups and removals match the exact proxy
        /// object and never call its Equals.
        /// </summary>
        private static Dictionary<IChatServiceCallback, DateTime> pingTimes = new Dictionary<IChatServiceCallback, DateTime>(new SameCallback());

        /// <summary>
        /// Static, so one timer serves all sessions; StartInactivityTimer creates it once.
        /// </summary>
        private static System.Timers.Timer inactivityCheckTimer;
        /// <summary>
        /// The id this session entered with; null until EnterChat returns, which lets LeaveChat
        /// ignore sessions that never entered, and used by sendMessage as the sender.
        /// </summary>
        string name;
        IChatServiceCallback sessionCallback; // one per client session, as .NET hands it out (Mono's WCF makes a new one per call)
        /// <summary>
        /// The channel is read once and cached, so every later call of this session passes the same
        /// object reference, which the reference comparisons in all three collections depend on.
        /// </summary>
        IChatServiceCallback SessionCallback { get { return sessionCallback ?? (sessionCallback = OperationContext.Current.GetCallbackChannel<IChatServiceCallback>()); } }

        /// <summary>The callback itself as the key: Mono's callback proxy hands Equals on and is not equal even to itself.</summary>
        class SameCallback : IEqualityComparer<IChatServiceCallback>
        {
            public bool Equals(IChatServiceCallback x, IChatServiceCallback y) { return ReferenceEquals(x, y); }
            /// <summary>
            /// RuntimeHelpers.GetHashCode returns the identity hash, consistent with
            /// ReferenceEquals and independent of any override on the proxy.
            /// </summary>
            public int GetHashCode(IChatServiceCallback callback) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(callback); }
        }

        public ArrayList EnterChat(string userOID)
        {
            try
            {
                IChatServiceCallback callback = SessionCallback;

                Tracer.WriteLine("Chat Server | EnterChat\r\n" + userOID + " Value: " + callbackList.ContainsValue(callback) + " Key: " + callbackList.ContainsKey(userOID),
                    Tracer.MessageTypes.Services);
                // First case: neither this callback nor this id is known, so a fresh entry is
                // added and everyone else is told.
                if (!callbackList.ContainsValue(callback) && !callbackList.ContainsKey(userOID))
                {
                    //adding callback and user to the list
                    callbackList.Add(userOID, callback);
                    Tracer.WriteLine("Chat Server | EnterChat\r\n" + userOID + " added callback",
                            Tracer.MessageTypes.Services);
                    foreach (KeyValuePair<string, IChatServiceCallback> c in callbackList)
                    {
                        Tracer.WriteLine("Chat Server | EnterChat\r\n" + userOID + " foreach UserEnter",
                            Tracer.MessageTypes.Services);
                        //Infomation all user of enter new user
                        if (c.Value != callback)
                            Notify(c.Value, other => other.UserEnter(userOID));
                    }

                    //returning all userOID to that user
                    availableUsers.Add(userOID);

                    UpdateClientPing(callback);
                }
                else
                {
                    // Second case: this session's callback is already registered, possibly under
                    // another id; its entry is moved to userOID, and availableUsers is left as it
                    // is.
                    if (callbackList.ContainsValue(callback))
                    {
                        foreach (KeyValuePair<string, IChatServiceCallback> c in callbackList)
                        {
                            if (c.Value == callback)
                            {
                                // The break right after Remove is needed: changing the dictionary
                                // and then continuing the foreach would throw.
                                callbackList.Remove(c.Key);
                                break;
                            }
                        }

                        callbackList.Add(userOID, callback);
                        //Infomation all user of enter new user
                        foreach (KeyValuePair<string, IChatServiceCallback> c in callbackList)
                        {
                            if (c.Value != callback)
                                Notify(c.Value, other => other.UserEnter(userOID));
                        }

                        UpdateClientPing(callback);

                    }
                    else
                    {
                        Tracer.WriteLine("Chat Server | EnterChat\r\n" + userOID + " User exists",
                            Tracer.MessageTypes.Services);
                        // Third case: the id belongs to another callback, so this login takes the
                        // id over.
                        if (callbackList.ContainsKey(userOID))
                        {
                            //User exists - first instance must have logged out
                            Tracer.WriteLine("Chat Server | User logged in from another PC - removing first instance", Tracer.MessageTypes.Services);
                            IChatServiceCallback first = callbackList[userOID];
                            // The first instance is warned with DoubleUserLogin; if the warning
                            // goes through, it is expected to call LeaveChat(true), so its ping
                            // entry and its availableUsers occurrence stay until then.
                            if (first != null && !Notify(first, other => other.ReceiveMessage("DoubleUserLogin", "System")))
                            {
                                //the first instance is gone without leaving: its LeaveChat(true) won't come to drop its entries
                                pingTimes.Remove(first);
                                availableUsers.Remove(userOID);
                            }
                            callbackList.Remove(userOID);
                            callbackList.Add(userOID, callback);
                            // When the first instance was reachable, the id is now listed twice,
                            // e.g. ["a"] becomes ["a","a"].
                            availableUsers.Add(userOID);

                            UpdateClientPing(callback);
                        }
                    }
                }
                // Set in every branch, even when nothing was added, so a later LeaveChat or
                // sendMessage from this session uses this id.
                name = userOID;
                StartInactivityTimer();
                return availableUsers;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Chat Server | EnterChat\r\n" + ex.ToString(), Tracer.MessageTypes.Error);
                // Any failure returns null instead of a list, so clients must treat null as a
                // failed entry.
                return null;
            }
        }

        public void sendMessage(string message, string userOID)
        {
            try
            {
                Tracer.WriteLine("Chat Server | sendMessaget\r\n" + message, Tracer.MessageTypes.Services);
                // A null recipient means broadcast: every registered callback, the sender's
                // included, gets the message with the empty Guid's text as sender.
                if (userOID == null)
                {
                    //send to all user
                    foreach (KeyValuePair<string, IChatServiceCallback> c in callbackList)
                    {
                        Notify(c.Value, other => other.ReceiveMessage(message, Guid.Empty + ""));
                    }
                }
                else
                {
                    Tracer.WriteLine("Chat Server | sendMessaget\r\n" + message + " " + userOID, Tracer.MessageTypes.Services);
                    // Direct delivery calls the recipient without Notify, so a dead recipient's
                    // exception ends in the catch below and is only traced.
                    if (availableUsers.Contains(userOID))
                    {
                        //a user send
                        callbackList[userOID].ReceiveMessage(message, name);
                    }
                    else
                    {
                        // The sender learns of an unknown recipient through its own entry, looked
                        // up by name.
                        callbackList[name].ReceiveMessage("User not found", "System");
                    }

                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Chat Server | sendMessage\r\n" + ex.ToString(), Tracer.MessageTypes.Error);
            }

        }

        public void LeaveChat(bool initiatedFromServer)
        {

            try
            {
                IChatServiceCallback callback = SessionCallback;
                if (name == null)
                {
                    return; //this session never entered
                }
                // A session replaced by a newer login of the same user and leaving on its own
                // drops only its ping entry; the id keeps pointing at the newer login.
                if (!initiatedFromServer && callbackList.ContainsKey(name) && callbackList[name] != callback)
                {
                    pingTimes.Remove(callback);
                    return; //a newer login of this user replaced this session: its entries stay
                }

                // When the server asked the client to leave (initiatedFromServer true), the
                // callback entry is kept, because after a double login it already belongs to the
                // newer session.
                if (callbackList.ContainsKey(name) && !initiatedFromServer)
                {
                    callbackList.Remove(name);
                }

                // ArrayList.Remove takes out only the first occurrence, so after a double login
                // one copy of the id remains.
                availableUsers.Remove(name);

                if (pingTimes.ContainsKey(callback))
                {
                    pingTimes.Remove(callback);
                }

                Tracer.WriteLine("ChatService: User leaving = " + name, Tracer.MessageTypes.Services);
                //Infomation all user of leaving user form chat
                //if there was duplicate login, the available users count will be zero instead of 1
                
                if (!availableUsers.Contains(name))
                {
                    foreach (KeyValuePair<string, IChatServiceCallback> c in callbackList)
                    {
                        if (c.Value != callback)
                            Notify(c.Value, other => other.UserLeave(name));
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Chat Server | LeaveChat\r\n" + ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>Calls one client; the dead channel of a client gone without leaving (killed) throws, which stops
        /// no one else: the inactivity check throws that client out.</summary>
        private static bool Notify(IChatServiceCallback callback, Action<IChatServiceCallback> call)
        {
            // The bool result lets EnterChat tell whether a replaced instance could still be
            // reached.
            try
            {
                call(callback);
                return true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Chat Server | client not reachable\r\n" + ex.Message, Tracer.MessageTypes.Warning);
                return false;
            }
        }

        /// <summary>
        /// Only refreshes this session's ping time; a client must call it at least every 60 seconds
        /// to avoid being thrown out.
        /// </summary>
        public void Ping()
        {
            IChatServiceCallback callback = SessionCallback;
            UpdateClientPing(callback);
        }

        private void UpdateClientPing(IChatServiceCallback callback)
        {
            try
            {
                //Store the ping time for inactivity checks
                if (!pingTimes.ContainsKey(callback))
                {
                    pingTimes.Add(callback, DateTime.Now);
                }
                else
                {
                    pingTimes[callback] = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }

        }

        /// <summary>
        /// The null check makes later calls return at once, so the timer is created only by the
        /// first EnterChat.
        /// </summary>
        private void StartInactivityTimer()
        {
            if (inactivityCheckTimer != null)
            {
                return;
            }
            // Fires every 10 seconds on a thread-pool thread, alongside service calls.
            inactivityCheckTimer = new System.Timers.Timer(10000);
            inactivityCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(inactivityCheckTimer_Elapsed);
            inactivityCheckTimer.Start();
        }

        private void inactivityCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CheckForInactivity();
        }

        private static void CheckForInactivity()
        {
            try
            {
                // Handles one inactive client per pass: it finds the first ping older than 60
                // seconds and maps that callback back to its id by reference.
                IChatServiceCallback inactiveClient = null;
                string clientUserOId = null;

                foreach (KeyValuePair<IChatServiceCallback, DateTime> kvp in pingTimes)
                {
                    TimeSpan ts = DateTime.Now - kvp.Value;
                    if (ts.TotalSeconds > 60)
                    {
                        //inactive client found
                        Tracer.WriteLine("Inactive client found", Tracer.MessageTypes.Services);
                        inactiveClient = kvp.Key;

                        //find the user of the inactive client
                        foreach (string issuer in callbackList.Keys)
                        {
                            if (callbackList[issuer] == inactiveClient)
                            {
                                clientUserOId = issuer;
                                break;
                            }
                        }
                        // Leaving both loops before any removal is required, since changing
                        // pingTimes or callbackList during their enumeration would throw.
                        break;
                    }
                }
                // If the stale callback is no longer in callbackList, the id stays null, nothing
                // is removed and the search ends here.
                if (inactiveClient != null && clientUserOId != null)
                {
                    Tracer.WriteLine("Throwing out inactive client: " + clientUserOId, Tracer.MessageTypes.Services);

                    if (callbackList.ContainsKey(clientUserOId))
                    {
                        callbackList.Remove(clientUserOId);
                    }
                    if (pingTimes.ContainsKey(inactiveClient))
                    {
                        pingTimes.Remove(inactiveClient);
                    }
                    if (availableUsers.Contains(clientUserOId))
                    {
                        availableUsers.Remove(clientUserOId);
                    }

                    //let other clients know client has left user room
                    foreach (KeyValuePair<string, IChatServiceCallback> kvp in callbackList)
                    {
                        Notify(kvp.Value, other => other.UserLeave(clientUserOId));
                    }

                    //look for more inactive clients
                    CheckForInactivity();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }
    }
}
