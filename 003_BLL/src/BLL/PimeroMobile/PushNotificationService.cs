/*
 * Once a minute, collects appointment and task reminders that are due and not yet pushed today,
 * groups them by user, sends them through the push sender and records the send on each reminder. A
 * timer drives the cycle: each tick stops it, runs one pass and restarts it, so passes never
 * overlap. The two find methods turn data-layer reminder rows into messages in one shared per-user
 * dictionary, using GetReminderTime to read each row's reminder text. In server mode the pass also
 * loads a notification table and per-user counts, adds one row per message and saves the table
 * back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace BLL.PimeroMobile
{
    public class PushNotificationService
    {
        System.Timers.Timer timer;
        bool serverMode;
        bool standAlloneClient;

        public PushNotificationService(bool serverMode, bool standAlloneClient)
        {
            this.serverMode = serverMode;
            this.standAlloneClient = standAlloneClient;

            // One minute between passes. The timer raises Elapsed on a pool thread and does
            // nothing until Start is called.
            timer = new System.Timers.Timer(1000 * 60);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Stop();
            try
            {

            Dictionary<Guid, List<PushNotifyMsg>> messages = new Dictionary<Guid, List<PushNotifyMsg>>();

            // With neither flag set, a tick does nothing but restart the timer.
            if (serverMode || standAlloneClient)
            {
                // Both calls fill the same dictionary, so a user with due appointments and due
                // tasks gets a single list holding both.
                FindApptPushReminders(messages);
                FindTaskPushReminders(messages);
                DataSet notificationSet = null;
                DataSet notificationCount = null;
                // Outside server mode both sets stay null, so no batch value is looked up and no
                // notification rows are written.
                if (serverMode)
                {
                    notificationSet = ((global::DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetNotificationSet("-1");
                    notificationCount = ((global::DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetNotificationCount();
                }

                using (NestedUnitOfWork nestedUow = App.Instance.GetAppSession().BeginNestedUnitOfWork())
                {
                    foreach (KeyValuePair<Guid, List<PushNotifyMsg>> msgs in messages)
                    {
                        // The batch value stays null unless counts were loaded. A count row whose
                        // support flag is "1" supplies its BATCH value, and a count row without
                        // that flag leaves null. With no count row at all, the code falls back to
                        // the User object and gives 0 if that user exists, isn't deleted and has
                        // support on.
                        int? iphoneBatch = null;
                        if (notificationCount != null)
                        {
                            // The filter quotes the user's Guid text so it matches the USERID
                            // column as a string.
                            DataRow[] rows = notificationCount.Tables[0].Select("USERID='" + msgs.Key.ToString() + "'");
                            if (rows.Length > 0 && rows[0]["IPimeroSupport"].ToString() == "1")
                            {
                                iphoneBatch = Convert.ToInt32(rows[0]["BATCH"]);
                            }
                            else if (rows.Length == 0)
                            {
                                User user = nestedUow.GetObjectByKey<User>(msgs.Key);
                                if (user != null && !user.IsDeleted && user.IPimeroSupport)
                                {
                                    iphoneBatch = 0;
                                }
                            }
                        }

                        // All of a user's messages go out in one call, before the reminders are
                        // marked as sent below.
                        PushNotifier.SendApplePushNotificationAsync(msgs.Value, iphoneBatch);

                        foreach (PushNotifyMsg msg in msgs.Value)
                        {
                            UserReminder reminder = nestedUow.GetObjectByKey<UserReminder>(msg.ReminderId);
                            if (reminder != null)
                            {
                                // Stamping the send time with today's date is what makes the find
                                // methods skip this reminder for the rest of the day. Appointment
                                // reminders have their push flag cleared unless the appointment is
                                // of the alarm type, which keeps it set.
                                reminder.PushReminderSent = DateTime.Now;
                                if (reminder is UserApptReminder &&
                                    ((UserApptReminder)reminder).Appt.AppointmentType != (int)AppointmentTypeDef.Alarm)
                                    reminder.PushReminder = false;
                            }

                            if (serverMode)
                            {
                                // Each message becomes one new row, with NID, USERID and ITEMID
                                // stored as Guid text.
                                DataRow notifyDataRow = notificationSet.Tables[0].NewRow();
                                notifyDataRow["NID"] = msg.NId.ToString();
                                notifyDataRow["TEXT"] = msg.Text;
                                notifyDataRow["CREATED"] = msg.Created;
                                notifyDataRow["USERID"] = msg.UserId.ToString();
                                notifyDataRow["ITEMID"] = msg.ItemId.ToString();
                                notifyDataRow["ITEM_TYPE"] = msg.ItemType;
                                notificationSet.Tables[0].Rows.Add(notifyDataRow);
                            }
                        }
                    }

                    // Commits the nested unit's reminder changes to the app session, but only when
                    // it holds an open transaction.
                    if (nestedUow.InTransaction)
                        nestedUow.CommitTransaction();

                    // GetChanges returns null when no row was added, so the save runs only when
                    // this pass produced messages. The serverMode test comes first because the set
                    // is null outside server mode.
                    if (serverMode && notificationSet.GetChanges() != null)
                    {
                        ((global::DAL.FirebirdServerDataLayer)App.Instance.DataLayer).SaveNotificationSet(notificationSet);
                    }
                }
            }

            }
            finally
            {
                // Restarts the timer, also when an exception was thrown earlier in this handler.
                timer.Start();
            }
        }

        /// <summary>
        /// Turns due appointment reminder rows into messages under their user's key. A row is
        /// skipped while its reminder time is still ahead, or once it was pushed on today's date. A
        /// row that fails to parse is logged and skipped without stopping the rest. Returns the
        /// loaded set, or null when the data layer gives none.
        /// </summary>
        private DataSet FindApptPushReminders(Dictionary<Guid, List<PushNotifyMsg>> messages)
        {
            DataSet ds = ((global::DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetApptPushReminders();
            if (ds == null) return ds;

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                try
                {
                    DateTime reminderTime = GetReminderTime(row["Reminder"].ToString());
                    if (reminderTime > DateTime.Now)
                        continue;
                    if (row["PushReminderSent"] != DBNull.Value)
                    {
                        DateTime pushReminderSent = (DateTime)row["PushReminderSent"];
                        if (pushReminderSent.Date == DateTime.Today)
                            continue;
                    }

                    PushNotifyMsg msg = new PushNotifyMsg();
                    Guid userId = new Guid(row["UserId"].ToString());
                    msg.UserId = userId;
                    Guid reminderId = new Guid(row["OID"].ToString());
                    msg.ReminderId = reminderId;
                    msg.Created = DateTime.Now;
                    msg.ItemId = new Guid(row["Appt"].ToString());
                    // Item type is 10 plus the appointment type, so appointment type 1 gives 11;
                    // task messages use 20.
                    msg.ItemType = 10 + Convert.ToInt32(row["AppointmentType"].ToString());
                    msg.NId = Guid.NewGuid();
                    // The text is the start time in short form, a dash and the subject.
                    msg.Text = ((DateTime)row["Start"]).ToShortTimeString() + " - " + row["Subject"];
                    msg.MobileDeviceToken = row["MobileToken"].ToString();

                    List<PushNotifyMsg> usermsgs = null;
                    if (messages.ContainsKey(userId))
                        usermsgs = messages[userId];
                    else
                    {
                        usermsgs = new List<PushNotifyMsg>();
                        messages.Add(userId, usermsgs);
                    }
                    usermsgs.Add(msg);
                }
                catch (Exception ex)
                {
                    Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.Error);
                }
            }
            return ds;
        }
        /// <summary>
        /// Uses the same due and sent-today tests and the same per-user grouping as the appointment
        /// version, but for task rows; the text is the subject alone.
        /// </summary>
        private void FindTaskPushReminders(Dictionary<Guid, List<PushNotifyMsg>> messages)
        {
            DataSet ds = ((global::DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetTaskPushReminders();
            if (ds == null) return;

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                try
                {
                    DateTime reminderTime = GetReminderTime(row["Reminder"].ToString());
                    if (reminderTime > DateTime.Now)
                        continue;
                    if (row["PushReminderSent"] != DBNull.Value)
                    {
                        DateTime pushReminderSent = (DateTime)row["PushReminderSent"];
                        if (pushReminderSent.Date == DateTime.Today)
                            continue;
                    }

                    PushNotifyMsg msg = new PushNotifyMsg();
                    Guid userId = new Guid(row["UserId"].ToString());
                    msg.UserId = userId;
                    Guid reminderId = new Guid(row["OID"].ToString());
                    msg.ReminderId = reminderId;
                    msg.Created = DateTime.Now;
                    msg.ItemId = new Guid(row["Task"].ToString());
                    msg.ItemType = 20;
                    msg.NId = Guid.NewGuid();
                    msg.Text = row["Subject"].ToString();
                    msg.MobileDeviceToken = row["MobileToken"].ToString();

                    List<PushNotifyMsg> usermsgs = null;
                    if (messages.ContainsKey(userId))
                        usermsgs = messages[userId];
                    else
                    {
                        usermsgs = new List<PushNotifyMsg>();
                        messages.Add(userId, usermsgs);
                    }
                    usermsgs.Add(msg);
                }
                catch (Exception ex)
                {
                    Trace.Tracer.WriteLine(ex.ToString(), Trace.Tracer.MessageTypes.Error);
                }
            }
        }

        /// <summary>
        /// Accepts either an XML fragment whose AlertTime reads MM/dd/yyyy HH:mm:ss at fixed
        /// offsets, or "[ticks]" of a UTC time. A task's reminder in minutes before its deadline
        /// (e.g. "-15") can't be placed without the deadline, which these rows lack: never due.
        /// </summary>
        private DateTime GetReminderTime(string reminderXml)
        {
            if (reminderXml.StartsWith("<"))
            {
                // 21 is the length of the searched prefix, so index lands on the first character
                // of the attribute value, and the next 19 characters are read by fixed positions.
                int index = reminderXml.IndexOf("<Reminder AlertTime=\"") + 21;
                string dt = reminderXml.Substring(index, 19);
                // The fields sit at fixed offsets: month 0–1, day 3–4, year 6–9, hour 11–12,
                // minute 14–15, second 17–18, with the separators skipped. A short or non-numeric
                // value throws, and the callers catch that for each row.
                int month = int.Parse(dt.Substring(0, 2));
                int day = int.Parse(dt.Substring(3, 2));
                int year = int.Parse(dt.Substring(6, 4));
                int hour = int.Parse(dt.Substring(11, 2));
                int minute = int.Parse(dt.Substring(14, 2));
                int second = int.Parse(dt.Substring(17, 2));
                // The result carries no time zone kind and is compared with the local clock as it
                // is.
                DateTime reminderTime = new DateTime(year, month, day, hour, minute, second);
                return reminderTime;
            }
            else if (reminderXml.StartsWith("[") && reminderXml.EndsWith("]"))
            {
                // Drops the brackets and reads the rest as DateTime ticks (UTC, as FolderTaskItem reads them).
                string ticks = reminderXml.Substring(1, reminderXml.Length - 2);
                long l = Convert.ToInt64(ticks);
                // Converted to local time because the callers compare the result with
                // DateTime.Now.
                DateTime result = new DateTime(l).ToLocalTime();

                return result;
            }
            else
            {
                // Any other text, such as a database null read through ToString, gives the largest
                // date. That is never earlier than now, so the callers skip the row.
                return DateTime.MaxValue;
            }
        }
    }
}
