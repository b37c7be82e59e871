/*
 * Builds a serializable summary of one stored email by loading an .eml file with Rebex Mail and
 * reading the account number and uid from the file name. ReadFromfile is the main entry point. It
 * copies the first sender and first recipient, the subject, the local date and the attachment
 * flag, takes the size from the file on disk, and resets status and category. DateGrouping chooses
 * a helper by today's weekday, and that helper compares the message date against cut-offs counted
 * from midnight and returns a resource string. DateGroup maps that string back to the DateGroups
 * enum. Nothing is cached, so the group for a message can change as the clock passes midnight.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using Rebex.Mail;

namespace EmailModule
{
    /// <summary>
    /// Marked serializable, so every field below is written when an instance is serialized, and
    /// EmailContact must also be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class Email
    {
        /// <summary>
        /// Message identifier taken from the file name after the first underscore, or a new random
        /// Guid string when the name does not fit that pattern.
        /// </summary>
        private string uid;
        /// <summary>
        /// First sender address only; null when the loaded message has no From entries.
        /// </summary>
        private EmailContact from;
        /// <summary>
        /// First recipient only; any further To addresses are dropped, and the field is null when
        /// there are none.
        /// </summary>
        private EmailContact to;
        /// <summary>
        /// Holds local time, which the weekday helpers compare against local DateTime.Now.
        /// </summary>
        private DateTime date;
        private string subject;
        /// <summary>
        /// Set through Utility.stripFolderName both in ReadFromfile and in setFileName.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Parsed from the text before the first underscore in the file name; 0 when that fails.
        /// </summary>
        private int accountNr;
        /// <summary>
        /// ReadFromfile never assigns this field; it changes only through OrgFolderID.
        /// </summary>
        private Guid orgFolderID;
        private bool hasAttachment;
        /// <summary>
        /// Status and category are reset to 0 on every successful read, so values set earlier are
        /// lost when the file is reloaded.
        /// </summary>
        private int status;
        private int category;
        /// <summary>
        /// Size in bytes of the file on disk, as FileInfo reports it.
        /// </summary>
        private long length;

        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }
        public EmailContact From
        {
            get { return from; }
            set { from = value; }
        }
        public EmailContact To
        {
            get { return to; }
            set { to = value; }
        }
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public int AccountNr
        {
            get { return accountNr; }
            set { accountNr = value; }
        }
        public Guid OrgFolderID
        {
            get { return orgFolderID; }
            set { orgFolderID = value; }
        }
        public bool HasAttachment
        {
            get { return hasAttachment; }
            set { hasAttachment = value; }
        }
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public int Category
        {
            get { return category; }
            set { category = value; }
        }
        public long Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Length in kilobytes of 1024 bytes, rounded to one decimal. For example, 1536 bytes gives
        /// 1.5, and 1075 bytes gives 1.0498, which rounds to 1.0. A zero or negative length yields
        /// 0.
        /// </summary>
        public float Size
        {
            get 
            {
                if (length > 0)
                {
                    float kbsize = (float)length / 1024;
                    // Math.Round widens the float to double and by default rounds exact midpoints
                    // to the even digit.
                    return (float)Math.Round(kbsize, 1);
                }
                return 0;
            }
           
        }

        /// <summary>
        /// The named-day buckets depend on how many days of the current week have passed, so the
        /// helper is picked by today's weekday. Each read calls DateTime.Now again.
        /// </summary>
        public string DateGrouping
        {
            get
            {
                string currentSetting;

                DateTime theDate = DateTime.Now;

                switch (theDate.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        currentSetting = monday(); 
                        break;
                    case DayOfWeek.Tuesday:
                        currentSetting = tuesday(); 
                        break;
                    case DayOfWeek.Wednesday:
                        currentSetting = wednesday();
                        break;
                    case DayOfWeek.Thursday:
                        currentSetting = thursday(); 
                        break;
                    case DayOfWeek.Friday:
                        currentSetting = friday(); 
                        break;
                    case DayOfWeek.Saturday:
                        currentSetting = saturday(); 
                        break;
                    // Only Sunday reaches the default branch, because each other DayOfWeek value
                    // has its own case.
                    default:
                        currentSetting = sunday();
                        break;
                }
                return currentSetting;
            }
        }
        /// <summary>
        /// Numeric values follow declaration order (today is 0, older is 12), so reordering the
        /// members changes any stored or compared integer values.
        /// </summary>
        public enum DateGroups 
        {
            today,
            yesterday,
            saturday,
            friday,
            thursday,
            wednesday,
            tuesday,
            monday,
            sunday,
            lastweek,
            last2weeks,
            last3weeks,
            older
        }
        /// <summary>
        /// Makes a round trip through strings: DateGrouping returns a Res.Strings value and
        /// GetGroupFromString matches it back. The result is correct only while both use the same
        /// Res.Strings members.
        /// </summary>
        public DateGroups DateGroup
        {
            get { return GetGroupFromString(DateGrouping); }
        }

        /// <summary>
        /// Does nothing when the file does not exist, and all fields keep their values. Otherwise
        /// every field except orgFolderID is overwritten.
        /// </summary>
        public void ReadFromfile(string path)
        {
            if (File.Exists(path))
            {
                Rebex.Mail.MailMessage mail1 = new MailMessage();           
                // Any exception from Load reaches the caller before a field has been assigned, so
                // a failed load leaves the object unchanged.
                mail1.Load(path);
                // The uid and the account number come from the same file name; for example,
                // 12_abc.eml gives uid abc and account 12.
                uid = stripUid(path);
                if (mail1.From.Count > 0)
                {
                    from = new EmailContact(mail1.From[0].Address, mail1.From[0].DisplayName);
                }
                else
                {
                    from = null;
                }

                if (mail1.To.Count > 0)
                {
                    to = new EmailContact(mail1.To[0].Address, mail1.To[0].DisplayName);
                }
                else
                {
                    to = null;
                }
                
                subject = mail1.Subject;
                // LocalTime converts the header date so the weekday helpers compare it on the same
                // clock as DateTime.Now.
                date = mail1.Date.LocalTime;
                fileName = Utility.stripFolderName(path);
                accountNr = stripAccountNr(path);

                // The null check guards the Count access, and a single attachment is enough to set
                // the flag.
                if (mail1.Attachments != null && mail1.Attachments.Count > 0)
                {
                    hasAttachment = true;
                }
                else
                {
                    hasAttachment = false;
                }
                status = 0;
                category = 0;

                // The size comes from the file system rather than from the parsed message, so it
                // reflects the whole stored file.
                FileInfo fileInfo = new FileInfo(path);

                length = fileInfo.Length;
               
            }
        }
        /// <summary>
        /// Changes only fileName, using the same transformation as ReadFromfile, so both paths
        /// store the name in the same form.
        /// </summary>
        public void setFileName(string path)
        {
            fileName = Utility.stripFolderName(path);   
        }
        /// <summary>
        /// For example, C:\mail\12_abc.eml gives 12_abc.eml and then 12. A name with no underscore,
        /// a non-numeric prefix such as x_abc.eml, or a path with no folder separator returns 0.
        /// </summary>
        private int stripAccountNr(string path)
        {
            if (File.Exists(path))
            {             
                // Both separator kinds are accepted. A bare file name with no separator returns 0
                // even when the file exists.
                int pos = path.LastIndexOfAny(new[] { '\\', '/' });
                if (pos < 0)
                {
                     return 0;
                }
                string accountStr = path.Substring(pos + 1);

                pos = accountStr.IndexOf('_');
                if (pos < 0)
                {
                    return 0;
                }
                accountStr = accountStr.Substring(0, pos);
                int nr;
                // Convert.ToInt32 throws on empty text (an underscore in first place), on
                // non-numeric text and on values above Int32 range, and each of these becomes 0.
                try
                {
                    nr = Convert.ToInt32(accountStr);
                }
                catch
                {
                    nr = 0;
                }
                return nr; 
            }
            return 0;
        }
        /// <summary>
        /// Returns the file name without .eml and without everything up to and including the first
        /// underscore, so 12_abc_def.eml gives abc_def. Every other case returns a new random Guid,
        /// so repeated reads of such a file give different uids.
        /// </summary>
        private string stripUid(string path)
        {
            if (File.Exists(path))
            {
                int pos = path.LastIndexOfAny(new[] { '\\', '/' });
                if (pos < 0)
                {
                    return Guid.NewGuid().ToString();
                }
                string tmp = path.Substring(pos + 1);

                // EndsWith is case-sensitive here, so a file ending in .EML falls back to a random
                // Guid.
                if (!tmp.EndsWith(".eml"))
                {
                    return Guid.NewGuid().ToString();
                }
                // Removes the four characters of .eml before looking for the underscore.
                tmp = tmp.Remove(tmp.Length - 4, 4);
                pos = tmp.IndexOf('_');
                if (pos < 0)
                {
                    return Guid.NewGuid().ToString();
                }
                return tmp.Substring(pos + 1);
            }
            return Guid.NewGuid().ToString();
            
        }

        /// <summary>
        /// All seven helpers follow one scheme. comparedate is 00:00:01 today, each test steps
        /// further back by whole days, and the first lower bound met wins, so the order of the if
        /// statements matters. Under en-US the week starts on Sunday, otherwise on Monday. Days of
        /// the current week older than yesterday get their weekday name, followed by three 7-day
        /// bands and then GROUP_OLD.
        /// </summary>
        private string monday() {
            DateTime today = DateTime.Now;
            // Because the seconds are 1 and not 0, a message stamped exactly 00:00:00 today falls
            // into the yesterday band.
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            // Under en-US on a Monday, yesterday is Sunday, so the last-week band starts 8 days
            // back at the previous Sunday and covers that Sunday through Saturday.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-8))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-15))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-22))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            // In other cultures, today's Monday opens the week, so last week runs from the
            // previous Monday, 7 days back, up to the start of yesterday.
            if (date >= comparedate.AddDays(-7))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-14))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-21))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// Under en-US, Tuesday adds a Sunday band two days back. The other path names no weekday,
        /// because Monday is already yesterday.
        /// </summary>
        private string tuesday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);
           
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-2))
                    return EmailModule.Res.Strings.GROUP_SUNDAY;
                if (date >= comparedate.AddDays(-9))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-16))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-23))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            // The last-week band here spans 8 to 1 days back, which is the previous Monday through
            // Sunday.
            if (date >= comparedate.AddDays(-8))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-15))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-22))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// Two days back is Monday on both paths; en-US also names Sunday, three days back, before
        /// the 7-day bands.
        /// </summary>
        private string wednesday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-2))
                    return EmailModule.Res.Strings.GROUP_MONDAY;
                if (date >= comparedate.AddDays(-3))
                    return EmailModule.Res.Strings.GROUP_SUNDAY;
                if (date >= comparedate.AddDays(-10))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-17))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-24))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            if (date >= comparedate.AddDays(-2))
                return EmailModule.Res.Strings.GROUP_MONDAY;
            if (date >= comparedate.AddDays(-9))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-16))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-23))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// For example, under en-US on a Thursday, a message dated Monday 09:00 fails the today,
        /// yesterday and Tuesday bounds, meets the bound 3 days back, and returns GROUP_MONDAY.
        /// </summary>
        private string thursday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-2))
                    return EmailModule.Res.Strings.GROUP_TUESDAY;
                if (date >= comparedate.AddDays(-3))
                    return EmailModule.Res.Strings.GROUP_MONDAY;
                if (date >= comparedate.AddDays(-4))
                    return EmailModule.Res.Strings.GROUP_SUNDAY;
                if (date >= comparedate.AddDays(-11))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-18))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-25))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            if (date >= comparedate.AddDays(-2))
                return EmailModule.Res.Strings.GROUP_TUESDAY;
            if (date >= comparedate.AddDays(-3))
                return EmailModule.Res.Strings.GROUP_MONDAY;
            if (date >= comparedate.AddDays(-10))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-17))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-24))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// The run of named days grows by one each weekday. Friday names Wednesday back to Sunday
        /// under en-US, and Wednesday back to Monday elsewhere, so last week starts 12 or 11 days
        /// back.
        /// </summary>
        private string friday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-2))
                    return EmailModule.Res.Strings.GROUP_WEDNESDAY;
                if (date >= comparedate.AddDays(-3))
                    return EmailModule.Res.Strings.GROUP_TUESDAY;
                if (date >= comparedate.AddDays(-4))
                    return EmailModule.Res.Strings.GROUP_MONDAY;
                if (date >= comparedate.AddDays(-5))
                    return EmailModule.Res.Strings.GROUP_SUNDAY;
                if (date >= comparedate.AddDays(-12))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-19))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-26))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            if (date >= comparedate.AddDays(-2))
                return EmailModule.Res.Strings.GROUP_WEDNESDAY;
            if (date >= comparedate.AddDays(-3))
                return EmailModule.Res.Strings.GROUP_TUESDAY;
            if (date >= comparedate.AddDays(-4))
                return EmailModule.Res.Strings.GROUP_MONDAY;
            if (date >= comparedate.AddDays(-11))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-18))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-25))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// Saturday names Thursday back to Sunday under en-US, or back to Monday elsewhere. No
        /// Friday band is needed, because Friday is yesterday.
        /// </summary>
        private string saturday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-2))
                    return EmailModule.Res.Strings.GROUP_THURSDAY;
                if (date >= comparedate.AddDays(-3))
                    return EmailModule.Res.Strings.GROUP_WEDNESDAY;
                if (date >= comparedate.AddDays(-4))
                    return EmailModule.Res.Strings.GROUP_TUESDAY;
                if (date >= comparedate.AddDays(-5))
                    return EmailModule.Res.Strings.GROUP_MONDAY;
                if (date >= comparedate.AddDays(-6))
                    return EmailModule.Res.Strings.GROUP_SUNDAY;
                if (date >= comparedate.AddDays(-13))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-20))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-27))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            if (date >= comparedate.AddDays(-2))
                return EmailModule.Res.Strings.GROUP_THURSDAY;
            if (date >= comparedate.AddDays(-3))
                return EmailModule.Res.Strings.GROUP_WEDNESDAY;
            if (date >= comparedate.AddDays(-4))
                return EmailModule.Res.Strings.GROUP_TUESDAY;
            if (date >= comparedate.AddDays(-5))
                return EmailModule.Res.Strings.GROUP_MONDAY;
            if (date >= comparedate.AddDays(-12))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-19))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-26))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }
        /// <summary>
        /// Under en-US, Sunday opens a new week, so after yesterday it goes straight to the 7-day
        /// bands. In other cultures Sunday ends the week, so Friday back to Monday are named first.
        /// </summary>
        private string sunday()
        {
            DateTime today = DateTime.Now;
            DateTime comparedate = new DateTime(today.Year, today.Month, today.Day, 0, 0, 1);

            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "en-US")
            {
                if (date >= comparedate)  // today
                    return EmailModule.Res.Strings.GROUP_TODAY;
                if (date >= comparedate.AddDays(-1)) // yesterday
                    return EmailModule.Res.Strings.GROUP_YESTERDAY;
                if (date >= comparedate.AddDays(-7))
                    return EmailModule.Res.Strings.GROUP_LASTWEEK;
                if (date >= comparedate.AddDays(-14))
                    return EmailModule.Res.Strings.GROUP_TWOWEEKS;
                if (date >= comparedate.AddDays(-21))
                    return EmailModule.Res.Strings.GROUP_THREEWEEKS;

                return EmailModule.Res.Strings.GROUP_OLD;
            }
            if (date >= comparedate)  // today
                return EmailModule.Res.Strings.GROUP_TODAY;
            if (date >= comparedate.AddDays(-1)) // yesterday
                return EmailModule.Res.Strings.GROUP_YESTERDAY;
            // For example, a message from Wednesday 15:00 fails the bounds 2 and 3 days back and
            // meets the bound 4 days back, giving GROUP_WEDNESDAY.
            if (date >= comparedate.AddDays(-2))
                return EmailModule.Res.Strings.GROUP_FRIDAY;
            if (date >= comparedate.AddDays(-3))
                return EmailModule.Res.Strings.GROUP_THURSDAY;
            if (date >= comparedate.AddDays(-4))
                return EmailModule.Res.Strings.GROUP_WEDNESDAY;
            if (date >= comparedate.AddDays(-5))
                return EmailModule.Res.Strings.GROUP_TUESDAY;
            if (date >= comparedate.AddDays(-6))
                return EmailModule.Res.Strings.GROUP_MONDAY;
            if (date >= comparedate.AddDays(-13))
                return EmailModule.Res.Strings.GROUP_LASTWEEK;
            if (date >= comparedate.AddDays(-20))
                return EmailModule.Res.Strings.GROUP_TWOWEEKS;
            if (date >= comparedate.AddDays(-27))
                return EmailModule.Res.Strings.GROUP_THREEWEEKS;

            return EmailModule.Res.Strings.GROUP_OLD;
        }

        /// <summary>
        /// Compares the string against the resource strings in a fixed order and returns the first
        /// match. A string that matches none of them yields older. If two resource values were ever
        /// equal, the earlier test would win.
        /// </summary>
        private DateGroups GetGroupFromString(string dateString)
        {
            if (dateString == EmailModule.Res.Strings.GROUP_TODAY)
                return DateGroups.today;
            if (dateString == EmailModule.Res.Strings.GROUP_YESTERDAY)
                return DateGroups.yesterday;
            if (dateString == EmailModule.Res.Strings.GROUP_SATURDAY)
                return DateGroups.saturday;
            if (dateString == EmailModule.Res.Strings.GROUP_FRIDAY)
                return DateGroups.friday;
            if (dateString == EmailModule.Res.Strings.GROUP_THURSDAY)
                return DateGroups.thursday;
            if (dateString == EmailModule.Res.Strings.GROUP_WEDNESDAY)
                return DateGroups.wednesday;
            if (dateString == EmailModule.Res.Strings.GROUP_TUESDAY)
                return DateGroups.tuesday;
            if (dateString == EmailModule.Res.Strings.GROUP_MONDAY)
                return DateGroups.monday;
            if (dateString == EmailModule.Res.Strings.GROUP_SUNDAY)
                return DateGroups.sunday;
            if (dateString == EmailModule.Res.Strings.GROUP_LASTWEEK)
                return DateGroups.lastweek;
            if (dateString == EmailModule.Res.Strings.GROUP_TWOWEEKS)
                return DateGroups.last2weeks;
            if (dateString == EmailModule.Res.Strings.GROUP_THREEWEEKS)
                return DateGroups.last3weeks;

            return DateGroups.older;
        }
    }
}
