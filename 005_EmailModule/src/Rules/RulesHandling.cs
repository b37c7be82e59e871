/*
 * Decides which mail rule applies to a message and carries out rule actions, with parallel
 * overloads for a parsed Rebex MailMessage and for the application's Email record. checkAllRules
 * walks EmailApp.Instance.RulesList and returns the first active rule of the account whose
 * conditions pass. checkRule combines those conditions by the rule's Match mode, and
 * checkCondition sends each condition to a field-specific comparer. The action helpers then change
 * files, folder state shared through EmailApp.Instance and, in the IMAP overloads, server flags.
 * They trace their exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rebex;
using Rebex.Net;
using Rebex.Mail;
using System.Windows.Forms;
using System.IO;
using BLL.Trace;
using DevExpress.Xpo;

namespace EmailModule.Rules
{ 
    /// <summary>
    /// Every member is static and reaches shared state only through EmailApp.Instance, Utility and
    /// the objects passed in.
    /// </summary>
    public class RulesHandling
    {
        /// <summary>
        /// List order decides: when two active rules of the account both match, the earlier one is
        /// returned and the later one is never evaluated. If no active rule of this account
        /// matches, the result is null.
        /// </summary>
        public static MailRule checkAllRules(MailMessage msg, MailAccount acc)
        {
            foreach (MailRule rule in EmailApp.Instance.RulesList)
            {
                if (rule.AccountNr == acc.AccountNr && rule.Active)
                {
                    bool r = checkRule(msg, rule);
                    if (r) return rule;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match search as the MailMessage overload, but conditions are tested against
        /// the stored Email record, where CC conditions never match.
        /// </summary>
        public static MailRule checkAllRules(Email mail, MailAccount acc)
        {
            foreach (MailRule rule in EmailApp.Instance.RulesList)
            {
                if (rule.AccountNr == acc.AccountNr && rule.Active)
                {
                    bool r = checkRule(mail, rule);
                    if (r) return rule;
                }
            }
            return null;
        }

        #region Check Rule
        /// <summary>
        /// Structured needs every condition to match, Any needs at least one, and any other Match
        /// value needs none to match. With no conditions, Structured and the fallback return true
        /// and Any returns false. Example: the conditions Subject Contains "invoice" and
        /// HasAttachment Yes, checked against a message titled "Invoice 42" without attachments,
        /// give false, true and false for the three modes.
        /// </summary>
        internal static bool checkRule(MailMessage msg, MailRule rule)
        {
            bool match;
            if (rule.Match == MailRule.Matching.Structured)
            {
                match = true;
                foreach (MailRuleCondition condition in rule.Conditions)
                {                    
                        match = checkCondition(msg, condition);
                        if (!match) return false;
                    
                }
                return true;
            }
            else if (rule.Match == MailRule.Matching.Any)
            {
                match = false;
                foreach (MailRuleCondition condition in rule.Conditions)
                {
                    match = checkCondition(msg, condition);
                    if (match) return true;
                }
                return false;

            }
            else
            { 
                // In fallback mode the first matching condition rejects the rule, so the result is
                // true only when every condition fails.
                match = true;
                foreach (MailRuleCondition condition in rule.Conditions)
                {
                    match = checkCondition(msg, condition);
                    if (match) return false;
                }
                return true;
            }

        }
        #endregion

        #region ChecKRule IMAP
        /// <summary>
        /// Same combination rules as the MailMessage overload, empty-list results included, but
        /// dispatching to the Email comparers.
        /// </summary>
        internal static bool checkRule(Email mail, MailRule rule)
        {
            bool match;
            if (rule.Match == MailRule.Matching.Structured)
            {
                match = true;
                foreach (MailRuleCondition condition in rule.Conditions)
                {
                    match = checkCondition(mail, condition);
                    if (!match) return false;
                }
                return true;
            }
            else if (rule.Match == MailRule.Matching.Any)
            {
                match = false;
                foreach (MailRuleCondition condition in rule.Conditions)
                {
                    match = checkCondition(mail, condition);
                    if (match) return true;
                }
                return false;

            }
            else
            {
                match = true;
                foreach (MailRuleCondition condition in rule.Conditions)
                {
                    match = checkCondition(mail, condition);
                    if (match) return false;
                }
                return true;
            }
        }
        #endregion


        #region checkCondition (POP3)
        /// <summary>
        /// From, To and CC share one comparer that picks the address list from c.Field. Date, Size
        /// and HasAttachment receive only the operator and the raw value. A field with no case here
        /// makes the condition fail.
        /// </summary>
        private static bool checkCondition(MailMessage msg, MailRuleCondition c)
        {
            switch (c.Field)
            {
                case MailRuleCondition.Fields.Subject: return checkSubjectCondition(msg, c);
                case MailRuleCondition.Fields.From: return checkAddressCondition(msg, c);
                case MailRuleCondition.Fields.To: return checkAddressCondition(msg, c);
                case MailRuleCondition.Fields.CC: return checkAddressCondition(msg, c);
                case MailRuleCondition.Fields.Date: return checkDateCondition(msg, c.Operator, c.Value);
                case MailRuleCondition.Fields.Size: return checkSizeCondition(msg, c.Operator, c.Value);
                case MailRuleCondition.Fields.HasAttachment: return checkHasAttachmentCondition(msg, c.Operator);
               
                default: return false;
            }
        }                     

        #endregion

        #region checkCondition (IMAP)
        /// <summary>
        /// Unlike the MailMessage dispatcher, CC always fails here. A CC condition therefore never
        /// helps an Any rule, always fails a Structured rule and never blocks the fallback mode.
        /// </summary>
        private static bool checkCondition(Email mail, MailRuleCondition c)
        {
            switch (c.Field)
            {
                case MailRuleCondition.Fields.Subject: return checkSubjectCondition(mail, c);
                case MailRuleCondition.Fields.From: return checkAddressCondition(mail, c);
                case MailRuleCondition.Fields.To: return checkAddressCondition(mail, c);
                case MailRuleCondition.Fields.CC: return false;
                case MailRuleCondition.Fields.Date: return checkDateCondition(mail, c.Operator, c.Value);
                case MailRuleCondition.Fields.Size: return checkSizeCondition(mail, c.Operator, c.Value);
                case MailRuleCondition.Fields.HasAttachment: return checkHasAttachmentCondition(mail, c.Operator);
                
                default: return false;
            }
        }
        #endregion

        #region CheckSubjectCondition
        private static bool checkSubjectCondition(MailMessage msg, MailRuleCondition c)
        {
            // Both sides are lower-cased, so every operator is case-insensitive: StartsWith "re:"
            // matches the subject "RE: Meeting". A null Value makes ToString throw, and nothing in
            // the checking chain catches it, so the exception reaches the caller of checkAllRules.
            string val = c.Value.ToString().ToLower();

            // IsNot and ContainsNot are exact negations of Is and Contains. Any other operator,
            // such as a date or size operator, makes the condition fail.
            if (c.Operator == MailRuleCondition.Operators.Is)
            {
                if (msg.Subject.ToLower() == val)
                    return true;
                else return false;
            }            
            else if (c.Operator == MailRuleCondition.Operators.IsNot)
            {
                if (msg.Subject.ToLower() == val)
                    return false;
                else return true;
            }
            else if (c.Operator == MailRuleCondition.Operators.Contains)
            {
                if (msg.Subject.ToLower().Contains(val))
                    return true;
                else return false;
            }
            else if (c.Operator == MailRuleCondition.Operators.ContainsNot)
            {
                if (msg.Subject.ToLower().Contains(val))
                    return false;
                else return true;
            }
            else if (c.Operator == MailRuleCondition.Operators.StartsWith)
            {
                if (msg.Subject.ToLower().StartsWith(val))
                    return true;
                else return false;
            }

            else if (c.Operator == MailRuleCondition.Operators.EndsWith)
            {
                if (msg.Subject.ToLower().EndsWith(val))
                    return true;
                else return false;
            }
            else
                return false;
        }
        #endregion

        #region CheckSubjectCondition (IMAP)
        private static bool checkSubjectCondition(Email mail, MailRuleCondition c)
        {
            // Same comparison as the MailMessage overload, applied to the stored subject of the
            // Email.
            string val = c.Value.ToString().ToLower();

            if (c.Operator == MailRuleCondition.Operators.Is)
            {
                if (mail.Subject.ToLower() == val)
                    return true;
                else return false;
            }
            else if (c.Operator == MailRuleCondition.Operators.IsNot)
            {
                if (mail.Subject.ToLower() == val)
                    return false;
                else return true;
            }
            else if (c.Operator == MailRuleCondition.Operators.Contains)
            {
                if (mail.Subject.ToLower().Contains(val))
                    return true;
                else return false;
            }
            else if (c.Operator == MailRuleCondition.Operators.ContainsNot)
            {
                if (mail.Subject.ToLower().Contains(val))
                    return false;
                else return true;
            }
            else if (c.Operator == MailRuleCondition.Operators.StartsWith)
            {
                if (mail.Subject.ToLower().StartsWith(val))
                    return true;
                else return false;
            }

            else if (c.Operator == MailRuleCondition.Operators.EndsWith)
            {
                if (mail.Subject.ToLower().EndsWith(val))
                    return true;
                else return false;
            }
            else
                return false;
        }    
        #endregion
             
        #region CheckAddressCondition
        private static bool checkAddressCondition(MailMessage msg, MailRuleCondition c)
        {
            string val = c.Value.ToString().ToLower();
            bool r;
            Rebex.Mime.Headers.MailAddressCollection MAC;

            // Any field other than From and To falls through to the CC list.
            if (c.Field == MailRuleCondition.Fields.From)            
                MAC = msg.From;            
            else if (c.Field == MailRuleCondition.Fields.To)            
                MAC = msg.To;            
            else             
                MAC = msg.CC;

            // A missing or empty list fails every operator, the negative ones included, so IsNot
            // on an empty CC list gives false, not true.
            if (MAC == null) return false;
            if (MAC.Count == 0) return false;

            // Positive operators succeed when any single entry matches by address or by display
            // name. IsNot and ContainsNot succeed only when no entry matches. Example: if To holds
            // one entry named "Ann" and one whose address contains "bob", Contains "bob" is true
            // and ContainsNot "bob" is false, because one matching entry decides both.
            if (c.Operator == MailRuleCondition.Operators.Is)
            {
                r = false;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower() == val || ma.DisplayName.ToLower() == val)
                    {
                        r = true;
                        break;
                    }
                }
            }
            else if (c.Operator == MailRuleCondition.Operators.IsNot)
            {
                r = true;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower() == val || ma.DisplayName.ToLower() == val)
                    {
                        r = false;
                        break;
                    }
                }                
            }
            else if (c.Operator == MailRuleCondition.Operators.Contains)
            {
                r = false;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower().Contains(val) || ma.DisplayName.ToLower().Contains(val))
                    {
                        r = true;
                        break;
                    }
                }
            }
            else if (c.Operator == MailRuleCondition.Operators.ContainsNot)
            {
                r = true;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower().Contains(val) || ma.DisplayName.ToLower().Contains(val))
                    {
                        r = false;
                        break;
                    }
                }               
            }
            else if (c.Operator == MailRuleCondition.Operators.StartsWith)
            {
                r = false;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower().StartsWith(val) || ma.DisplayName.ToLower().StartsWith(val))
                    {
                        r = true;
                        break;
                    }
                }
            }
            else if (c.Operator == MailRuleCondition.Operators.EndsWith)
            {
                r = false;
                foreach (Rebex.Mime.Headers.MailAddress ma in MAC)
                {
                    if (ma.Address.ToLower().EndsWith(val) || ma.DisplayName.ToLower().EndsWith(val))
                    {
                        r = true;
                        break;
                    }
                }
            }
            else
                r = false;

            return r;
            

        }
        #endregion

        #region CheckAddressCondition (IMAP)
        /// <summary>
        /// Compares a single contact: From for a From condition and the To contact for any other
        /// field. CC conditions never reach this overload from checkCondition.
        /// </summary>
        private static bool checkAddressCondition(Email mail, MailRuleCondition c)
        {
            string val = c.Value.ToString().ToLower();
            bool r;
            EmailContact ec;
            if (c.Field == MailRuleCondition.Fields.From)
                ec = mail.From;
            else 
                ec = mail.To;            

            // A null contact fails every operator, the negative ones included.
            if (ec == null) return false;
            // A contact without a display name is compared by its address.
            if (ec.Name == null) ec = new EmailContact(ec.Address, "");

            // Replacing ec changes only the local variable, so the mail's own contact keeps its
            // null Name. With an empty name, a non-empty value can match only through the address.
            if (c.Operator == MailRuleCondition.Operators.Is)
            {
                r = false;
                if (ec.Address.ToLower() == val || ec.Name.ToLower() == val)                
                        r = true;                
            }
            else if (c.Operator == MailRuleCondition.Operators.IsNot)
            {
                r = true;
                if (ec.Address.ToLower() == val || ec.Name.ToLower() == val)             
                        r = false;                
            }
            else if (c.Operator == MailRuleCondition.Operators.Contains)
            {
                r = false;
                if (ec.Address.ToLower().Contains(val) || ec.Name.ToLower().Contains(val))
                        r = true;                
            }
            else if (c.Operator == MailRuleCondition.Operators.ContainsNot)
            {
                r = true;
                if (ec.Address.ToLower().Contains(val) || ec.Name.ToLower().Contains(val))                
                        r = false;                
            }
            else if (c.Operator == MailRuleCondition.Operators.StartsWith)
            {
                r = false;
                if (ec.Address.ToLower().StartsWith(val) || ec.Name.ToLower().StartsWith(val))                    
                        r = true;               
            }
            else if (c.Operator == MailRuleCondition.Operators.EndsWith)
            {
                r = false;
                if (ec.Address.ToLower().EndsWith(val) || ec.Name.ToLower().EndsWith(val))
                        r = true;
            }
            else
                r = false;

            return r;
        }
        #endregion

        #region CheckDateCondition
        private static bool checkDateCondition(MailMessage msg, MailRuleCondition.Operators op, object val)
        {
            DateTime dt;
            // The value names a day. Text that DateTime.TryParse cannot read in the current
            // culture falls back to today, so a malformed value is compared against the current
            // date instead of failing.
            bool s = DateTime.TryParse(val.ToString(), out dt);
            if (!s) dt = DateTime.Now;

            // The window runs from 00:00:01 to 23:59:59 of that day, both ends inclusive. A
            // message stamped at 00:00:00.5 lies outside it, so Is gives false and Before gives
            // true. A message stamped at 14:30 gives Is true, and IsNot, Before and Past false.
            DateTime start = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 1);
            DateTime end = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);

            DateTime compdate;

            // The message date is converted to local time to match the locally built window.
            // Operators other than the four below fail.
            compdate = msg.Date.LocalTime;

            if (op == MailRuleCondition.Operators.Is)
            {
                if (compdate >= start && compdate <= end)
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.IsNot)
            {
                if ((compdate < start) || (compdate > end))
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.Before)
            {
                if (compdate < start)
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.Past)
            {
                if (compdate > end)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        #endregion

        #region CheckDateCondition (IMAP)
        private static bool checkDateCondition(Email mail, MailRuleCondition.Operators op, object val)
        {
            DateTime dt;
            bool s = DateTime.TryParse(val.ToString(), out dt);
            if (!s) dt = DateTime.Now;

            DateTime start = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 1);
            DateTime end = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);

            DateTime compdate;

            // The stored date is compared as it is, without the LocalTime conversion applied to
            // MailMessage dates.
            compdate = mail.Date;

            if (op == MailRuleCondition.Operators.Is)
            {
                if (compdate >= start && compdate <= end)
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.IsNot)
            {
                if ((compdate < start) || (compdate > end))
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.Before)
            {
                if (compdate < start)
                    return true;
                else
                    return false;
            }
            else if (op == MailRuleCondition.Operators.Past)
            {
                if (compdate > end)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        #endregion

        #region CheckSizeCondition
        private static bool checkSizeCondition(MailMessage msg, MailRuleCondition.Operators op, object val)
        {
            // Size is measured by serializing the whole message to bytes and then truncating to
            // whole kilobytes by integer division: 2047 bytes gives 1.
            int cmpVal = msg.ToByteArray().Length;
            cmpVal = cmpVal / 1024;

            bool r;
            int val1;
            // A threshold that cannot be read becomes 0, so GreaterThan then matches every message
            // of 1 KB or more and SmallerThan matches none. Both comparisons are strict, so a 10
            // KB message fails both SmallerThan 10 and GreaterThan 10.
            r = int.TryParse(val.ToString(), out val1);
            if (!r) val1 = 0;

            if (op == MailRuleCondition.Operators.SmallerThan)
            {
                if (cmpVal < val1)
                    return true;
                else return false;
            }
            else if (op == MailRuleCondition.Operators.GreaterThan)
            {
                if (cmpVal > val1)
                    return true;
                else return false;
            }
            else
                return false;
        }
        #endregion

        #region CheckSizeCondition (IMAP)
        private static bool checkSizeCondition(Email mail, MailRuleCondition.Operators op, object val)
        {
            // Convert.ToInt32 throws if the stored size exceeds Int32.MaxValue.
            // Size is already in KB.
            int cmpVal = Convert.ToInt32(mail.Size);
                       
            bool r;
            int val1;
            // Same threshold parsing and strict comparisons as the MailMessage overload.
            r = int.TryParse(val.ToString(), out val1);
            if (!r) val1 = 0;

            if (op == MailRuleCondition.Operators.SmallerThan)
            {
                if (cmpVal < val1)
                    return true;
                else return false;
            }
            else if (op == MailRuleCondition.Operators.GreaterThan)
            {
                if (cmpVal > val1)
                    return true;
                else return false;
            }
            else
                return false;
        }
         
        #endregion

        #region CehckHasAttachmentCondition
        /// <summary>
        /// Yes and No test whether the attachment collection is non-empty. Any other operator
        /// fails.
        /// </summary>
        private static bool checkHasAttachmentCondition(MailMessage msg, MailRuleCondition.Operators op)
        {
            if (op == MailRuleCondition.Operators.Yes)
            {
                if (msg.Attachments.Count > 0)
                    return true;
                else return false;
            }
            else if (op == MailRuleCondition.Operators.No)
            {
                if (msg.Attachments.Count > 0)
                    return false;
                else return true;
            }
            else return false;
        }
        #endregion

        #region CehckHasAttachmentCondition (IMAP)
        /// <summary>
        /// Uses the stored HasAttachment flag instead of inspecting the message content.
        /// </summary>
        private static bool checkHasAttachmentCondition(Email mail, MailRuleCondition.Operators op)
        {
            if (op == MailRuleCondition.Operators.Yes)
            {
                if (mail.HasAttachment)
                    return true;
                else return false;
            }
            else if (op == MailRuleCondition.Operators.No)
            {
                if (mail.HasAttachment)
                    return false;
                else return true;
            }
            else return false;
        }
        #endregion

        #region Handle Rule Action
        /// <summary>
        /// The action value is taken as a folder path and resolved through EmailApp.Instance.
        /// doMoveAction returns without moving anything when the folder it receives is null.
        /// </summary>
        internal static MailFolder getTargetFolder(MailRuleAction action)
        {
            string folderPath = action.Value.ToString();
            return EmailApp.Instance.GetMailFolderByPath(folderPath);
        }

        #region doFwdAction
        /// <summary>
        /// Rewrites the passed message in place, so afterwards the caller's object has the account
        /// as sender, the forward address as its only To entry and the "FWD: " subject. The action
        /// value must be one address that Utility.IsValidEmail accepts, or nothing happens. The
        /// result is only saved as an .eml file in the outbox directory, under an AccountNr_GUID
        /// name, so repeated forwards get distinct files.
        /// </summary>
        internal static void doFwdAction(MailMessage msg, MailAccount acc, MailRuleAction action)
        {
            try
            {
                string emails = action.Value.ToString();
                //validate mail address
                if (!Utility.IsValidEmail(emails)) return;
                msg.To.Clear();
                msg.From.Clear();
                Rebex.Mime.Headers.MailAddress ma = new Rebex.Mime.Headers.MailAddress(acc.MailAddress);
                Rebex.Mime.Headers.MailAddress fwdmaAdd = new Rebex.Mime.Headers.MailAddress(emails);
                msg.From.Add(ma);
                msg.To.Add(fwdmaAdd);
                msg.Subject = "FWD: " + msg.Subject;

                string fileName = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                string outDir = EmailApp.Instance.MailDataOutbox;
                string path = Path.Combine(outDir, fileName);
                msg.Save(path);
            }
            catch (Exception ex)
            {
                // Any exception from building or saving the forward is traced and swallowed, and
                // the caller gets no signal.
                BLL.Trace.Tracer.WriteLine("MailReceiver_doFWDAction(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #region doFwdAction Imap
        /// <summary>
        /// The stored file is never edited: the message is loaded into a new MailMessage, and only
        /// the outbox copy carries the changed headers.
        /// </summary>
        internal static void doFwdAction(Email mail, string folderPath, MailAccount acc, MailRuleAction action, Rebex.Net.Imap imap)
        {
            try
            {
                string emails = action.Value.ToString();
                //validate mail address
                if (!Utility.IsValidEmail(emails)) return;
                // The message file is expected in folderPath under mail.FileName. If it is absent,
                // it is downloaded by UID over the passed connection and kept at that path, so
                // later actions find it locally.
                string path = Path.Combine(folderPath, mail.FileName);
                //then load the file
                if (!System.IO.File.Exists(path)) //if file doesnt exists, load file from server
                { imap.GetMessage(mail.Uid, path); }

                Rebex.Mail.MailMessage msg = new Rebex.Mail.MailMessage();
                msg.Load(path);
                msg.To.Clear();
                msg.From.Clear();
                Rebex.Mime.Headers.MailAddress ma = new Rebex.Mime.Headers.MailAddress(acc.MailAddress);
                Rebex.Mime.Headers.MailAddress fwdmaAdd = new Rebex.Mime.Headers.MailAddress(emails);
                msg.From.Add(ma);
                msg.To.Add(fwdmaAdd);
                msg.Subject = "FWD: " + msg.Subject;

                string path1 = EmailApp.Instance.MailDataOutbox;
                string fileName1 = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                string file1 = Path.Combine(path1, fileName1);
                msg.Save(file1);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("MailReceiver_doFWDAction(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #region doMarkread
        internal static void doMarkReadAction(Email mail)
        {
            // Clears the unread mark in the inbox folder resolved from SpecialFolderKeys. This
            // overload has no try block, so a failing lookup propagates to the caller.
            Guid folderID = EmailApp.Instance.SpecialFolderKeys["inbox"];

            if (EmailApp.Instance.MailFolderDict[folderID].UnreadHash.Contains(mail.FileName))
            {
                EmailApp.Instance.MailFolderDict[folderID].UnreadHash.Remove(mail.FileName);
            }
        }

        /// <summary>
        /// Same as the inbox overload, but for an explicit folder. Any exception, such as one from
        /// the folder lookup, is traced instead of thrown.
        /// </summary>
        internal static void doMarkReadAction(Email mail, Guid folderID)
        {
            try
            {
                if (EmailApp.Instance.MailFolderDict[folderID].UnreadHash.Contains(mail.FileName))
                {
                    EmailApp.Instance.MailFolderDict[folderID].UnreadHash.Remove(mail.FileName);
                }
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("RulesHandling_DoMarkReadAction(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Marks the given mails read both locally and on the server, and updates the unread
        /// counter stored in the folder's list.unr file. Only mails with Status 1 are touched. Each
        /// is set to Status 0, added to one UID set for a single Seen-flag call, and decrements the
        /// counter.
        /// </summary>
        internal static void doMarkReadAction(List<Email> mailsToRead, MailFolder folder, Rebex.Net.Imap myImap)
        {
            try
            {
                string unrMessages = Path.Combine(folder.PathAbsolute, "list.unr");
                int count;

                try
                {
                    // A missing or unreadable counter file counts as 0.
                    count = (int)Utility.deserializeIt(unrMessages);
                }
                catch
                {
                    count = 0;
                }

                ImapMessageSet iSet = new ImapMessageSet();

                //look for mails to set read
                foreach (Email act in mailsToRead)
                {
                    if (act.Status == 1)
                    {
                        iSet.Add(act.Uid);
                        act.Status = 0;
                        count--;
                    }
                }
                // The server update happens before saving. If it throws, the in-memory Status
                // changes stay, but neither the list nor the counter is written.
                myImap.SetMessageFlags(iSet, ImapFlagAction.Add, ImapMessageFlags.Seen);

                EmailApp.Instance.SaveList(folder.EmailList);
                // The counter can drop below zero. For example, a counter of 1 and three unread
                // mails gives -2, which is stored as 0.
                if (count < 0) count = 0;

                Utility.serializeIt(count, unrMessages);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("RulesHandling_doMarkreadAction_Imap(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #region doCategorize
        /// <summary>
        /// Reads the category number from the action value. Text that is not an Int32 gives
        /// category 0.
        /// </summary>
        internal static int getCategory(MailRuleAction action)
        {
            bool r;
            int val;
            r = int.TryParse(action.Value.ToString(), out val);
            if (!r) val = 0;

            return val;
        }

        /// <summary>
        /// Same parsing as getCategory, with the result written straight to the mail's Category.
        /// </summary>
        internal static void doCategorizeAction(Email mail, MailRuleAction action)
        {
            bool r;
            int val;
            r = int.TryParse(action.Value.ToString(), out val);
            if (!r) val = 0;
            mail.Category = val;
        }

        /// <summary>
        /// Sets the category locally on every mail. The number is added as an IMAP keyword only
        /// when the selected folder's PermanentFlags allow keywords; otherwise the category lives
        /// only in the saved list. IMAP UIDs refer to the folder currently selected on the
        /// connection, so that must be the folder these mails come from.
        /// </summary>
        internal static void doCategorizeAction(List<Email> mailsToCat, int cat, MailFolder folder, Rebex.Net.Imap myImap)
        {
            try
            {
                ImapMessageSet iSet = new ImapMessageSet();
               
                foreach (Email act in mailsToCat)
                {
                    iSet.Add(act.Uid);
                    act.Category = cat;
                }
                if ((myImap.CurrentFolder.PermanentFlags & ImapMessageFlags.Keywords) != 0)
                {
                    myImap.SetMessageFlags(iSet, ImapFlagAction.Add, ImapMessageFlags.Keywords, cat.ToString());
                }
              
                EmailApp.Instance.SaveList(folder.EmailList);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("RulesHandling_doCategorizeAction_Imap(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #region doCopyActionn
        /// <summary>
        /// Writes a new copy under a fresh AccountNr_GUID file name, so a copy never replaces an
        /// existing file, and registers it with fileSearcher. The saved file is then read back into
        /// an Email and passed, inside a one-mail EmailList, to Utility.writeListUp for the target
        /// folder.
        /// </summary>
        internal static void doCopyAction(MailMessage msg, MailAccount acc, MailFolder copyFolder)
        {
            try
            {
                string path = copyFolder.PathAbsolute;
                string fileName = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                string path1 = Path.Combine(path, fileName);
                msg.Save(path1);
                EmailApp.Instance.fileSearcher.AddFile(path, fileName);
                
                //Erstelle List.upp 
                Email em = new Email();
                em.ReadFromfile(path1);
                // The copy's original folder is recorded as the folder it was just written to.
                em.OrgFolderID = copyFolder.FolderID;
                Utility.writeListUp(new EmailList { FolderID = copyFolder.FolderID, FolderPath = path, Mails = { em } }, path);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("RulesHandling_DoCopyAction(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #region doMoveActionn
        /// <summary>
        /// Moves a stored mail's file between folders under the same file name, and updates the
        /// unread set, OrgFolderID, the search index and both folder lists. The source lookup runs
        /// before the null check, so an unknown sourceFolderID is traced even when folderTo is
        /// null.
        /// </summary>
        internal static void doMoveAction(Email mail, MailAccount acc, Guid sourceFolderID, MailFolder folderTo)
        {
            try
            {
                MailFolder folderFrom = EmailApp.Instance.MailFolderDict[sourceFolderID];

                if (folderTo == null)
                {
                    return;
                }

                EmailList moveList = new EmailList();
                moveList.FolderID = folderTo.FolderID;
                moveList.FolderPath = folderTo.Path;

                //Move file
                string path = folderFrom.PathAbsolute;
                string path1 = folderTo.PathAbsolute;
                string filePath = Path.Combine(path, mail.FileName);
                string filePath1 = Path.Combine(path1, mail.FileName);

                //move unread entry in .nrm -file too
                if (folderFrom.UnreadHash.Contains(mail.FileName))
                {

                    folderFrom.UnreadHash.Remove(mail.FileName);
                    folderTo.UnreadHash.Add(mail.FileName);

                }

                //change OrgFolder 
                if (folderTo.PathAbsolute != EmailApp.Instance.MailDataTrash)
                {
                    // A mail moved into the trash keeps OrgFolderID pointing at the folder it came
                    // from. For any other target, that target becomes its original folder.
                    mail.OrgFolderID = folderTo.FolderID;
                }

                moveList.Mails.Add(mail);
                // The unread set and OrgFolderID are already changed at this point. If File.Move
                // throws, for instance because the target already holds a file of that name, those
                // changes remain, while the file, the search index and both lists stay as they
                // were.
                File.Move(filePath, filePath1);
                //remove from searchtable
                EmailApp.Instance.fileSearcher.RemoveFile(folderFrom.PathAbsolute, mail.FileName);
                EmailApp.Instance.fileSearcher.AddFile(folderTo.PathAbsolute, mail.FileName);
                //move entry in list.upp of maila
                folderFrom.EmailList.Mails.Remove(mail);
                // The target folder receives the mail through a one-mail EmailList passed to
                // writeListUp with the target's absolute path.
                Utility.writeListUp(moveList, folderTo.PathAbsolute);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("RulesHandling_DoMoveAction(): " + ex.Message, BLL.Trace.Tracer.MessageTypes.ERROR);
            }
        }
        #endregion

        #endregion
    }   
}
