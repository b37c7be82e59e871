/*
 * Turns one IMAP message into a local Email record in one of two ways: from the header fields
 * already listed (online, with no body fetched), or by downloading the whole message and saving it
 * as an .eml file (offline). Both keep the first From and To address, take the status from the
 * server flags and the category from the first keyword. They then run the account's mail rules,
 * which may forward, recategorize or mark the mail read, and push that change back to the server.
 * Each result is registered with the file searcher. On any exception the method traces it and
 * returns null, and callers skip that mail. getEmailFromList finds a mail by UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Rebex.Net;
using BLL.Trace;
using EmailModule.Rules;
using Rebex.Mail;

namespace EmailModule
{
    public partial class ImapHandler
    {
        /// <summary>
        /// Builds the Email only from what info holds, so the listing must include subject, date,
        /// addresses, flags, size and attachment fields. The file name is unique per call (account
        /// number, underscore, new GUID, ".eml") and is stored on the Email and in the search
        /// index.
        /// </summary>
        internal static Email getOnlineEmail(ImapMessageInfo info, MailAccount acc, Imap imap, string folderPath)
        {
            try
            {
                string dateiname = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                string path = Path.Combine(folderPath, dateiname);
                Email m = new Email();
                m.FileName = dateiname;
                m.Uid = info.UniqueId;
                // Only the first sender is kept; an empty From list gives a contact with an empty
                // address.
                if (info.From.Count > 0)
                {
                    m.From = new EmailContact(info.From[0].Address, info.From[0].DisplayName);
                }
                else
                {
                    m.From = new EmailContact("");
                }

                if (info.To.Count > 0)
                {
                    m.To = new EmailContact(info.To[0].Address, info.To[0].DisplayName);
                }
                else
                {
                    m.To = new EmailContact("");
                }

                m.Subject = info.Subject;

                // The date is stored in local time rather than with the server's offset.
                m.Date = info.Date.LocalTime;
                m.AccountNr = acc.AccountNr;

                if (info.HasAttachment)
                {
                    m.HasAttachment = true;
                }
                else
                {
                    m.HasAttachment = false;
                }

                string flags = info.Flags.ToString();
                // The flag set is matched as text, and Answered is tested first, so a mail that is
                // both answered and seen counts as answered.
                if (flags.Contains("Answered"))
                {
                    m.Status = (int)EmailStatus.Repond;
                }
                else if (flags.Contains("Seen"))
                {
                    m.Status = (int)EmailStatus.Read;
                }
                else
                {
                    m.Status = (int)EmailStatus.NotRead;
                }

                //get categorie
                string[] keywords = info.GetKeywords();
                // Only the first keyword is used, and only if it parses as an integer: keyword "3"
                // gives category 3, while a non-numeric keyword or no keyword gives
                // MailCategory.None.
                if (keywords.Length > 0)
                {
                    int category;
                    bool parsed = int.TryParse(keywords[0], out category);
                    if (parsed)
                    {
                        m.Category = category;
                    }
                    else
                    {
                        m.Category = (int)MailCategory.None;
                    }
                }
                else
                {
                    m.Category = (int)MailCategory.None;
                }

                m.Length = info.Length;
                // Rules run only when the application has rules, and the actions of the single
                // rule returned are applied in order.
                if (EmailApp.Instance.HasRules)
                {
                    MailRule r = RulesHandling.checkAllRules(m, acc);
                    if (r != null)
                    {
                        foreach (MailRuleAction act in r.Actions)
                        {
                            if (act.Action == MailRuleAction.Actions.Fwd)
                            {
                                RulesHandling.doFwdAction(m, folderPath, acc, act, imap);
                            }
                            else if (act.Action == MailRuleAction.Actions.Categorize)
                            {
                                // The category is applied only when the selected folder accepts
                                // user-defined keywords as permanent flags; otherwise the mail
                                // keeps the keyword-derived category and the server is left
                                // unchanged.
                                if ((imap.CurrentFolder.PermanentFlags & ImapMessageFlags.UserDefined) != 0)
                                {
                                    int category = RulesHandling.getCategory(act);
                                    m.Category = category;
                                    imap.SetMessageFlags(m.Uid, ImapFlagAction.Add, ImapMessageFlags.UserDefined, category.ToString());
                                }
                            }
                            else if (act.Action == MailRuleAction.Actions.MarkRead)
                            {
                                m.Status = (int)EmailStatus.Read;
                                // Marking read changes both the local status and the server's Seen
                                // flag, so a later flag refresh reads it back as read.
                                imap.SetMessageFlags(m.Uid, ImapFlagAction.Add, ImapMessageFlags.Seen);
                            }
                        }
                    }
                }

                // Online mails are indexed from sender, recipient and subject passed in directly,
                // while the offline path indexes the saved file.
                EmailApp.Instance.fileSearcher.AddFile(folderPath, dateiname, m.From, m.To, m.Subject);
                return m;
            }
            catch (Exception er)
            {
                Tracer.WriteLine("ImapHandler_getOnlineEmail(): " + er.Message);
                return null;
            }
        }

        internal static Email getOfflineEmail(ImapMessageInfo info, MailAccount acc,
            Imap imap, string folderPath)
        {
            try
            {
                string dateiname = acc.AccountNr + "_" + Guid.NewGuid() + ".eml";
                string path = Path.Combine(folderPath, dateiname);
                // The whole message is fetched here, so addresses, subject, date and attachments
                // come from the downloaded message. Status and category still come from the listed
                // flags and keywords.
                MailMessage msg = imap.GetMailMessage(info.UniqueId);
                Email m = new Email();
                m.FileName = dateiname;
                m.Uid = info.UniqueId;
                if (msg.From.Count > 0)
                    m.From = new EmailContact(msg.From[0].Address, msg.From[0].DisplayName);
                else
                    m.From = new EmailContact("");
                if (msg.To.Count > 0)
                    m.To = new EmailContact(msg.To[0].Address, msg.To[0].DisplayName);
                else
                    m.To = new EmailContact("");
                m.Subject = msg.Subject;
                m.Date = msg.Date.LocalTime;
                m.AccountNr = acc.AccountNr;
                // HasAttachment is judged from the parsed attachment collection rather than from
                // the server's listing.
                if (msg.Attachments != null && msg.Attachments.Count > 0)
                {
                    m.HasAttachment = true;
                }
                else
                {
                    m.HasAttachment = false;
                }
                string flags = info.Flags.ToString();
                if (flags.Contains("Answered"))
                {
                    m.Status = (int)EmailStatus.Repond;
                }
                else if (flags.Contains("Seen"))
                {
                    m.Status = (int)EmailStatus.Read;
                }
                else
                {
                    m.Status = (int)EmailStatus.NotRead;
                }

                //get categorie
                string[] keywords = info.GetKeywords();
                if (keywords.Length > 0)
                {
                    int category;
                    bool parsed = int.TryParse(keywords[0], out category);
                    if (parsed)
                    {
                        m.Category = category;
                    }
                    else
                    {
                        m.Category = (int)MailCategory.None;
                    }
                }
                else
                {
                    m.Category = (int)MailCategory.None;
                }

                // Length is the byte size of the message as serialised here, not the size the
                // server reports.
                m.Length = msg.ToByteArray().Length;
                if (EmailApp.Instance.HasRules)
                {
                    MailRule r = RulesHandling.checkAllRules(m, acc);
                    if (r != null)
                    {
                        foreach (MailRuleAction act in r.Actions)
                        {
                            if (act.Action == MailRuleAction.Actions.Fwd)
                            {
                                // This forward overload takes the downloaded message itself.
                                RulesHandling.doFwdAction(msg, acc, act);
                            }
                            else if (act.Action == MailRuleAction.Actions.MarkRead)
                            {
                                m.Status = (int)EmailStatus.Read;
                                imap.SetMessageFlags(m.Uid, ImapFlagAction.Add, ImapMessageFlags.Seen);
                            }
                            else if (act.Action == MailRuleAction.Actions.Categorize)
                            {
                                // Unlike the online path, the category is set locally even when
                                // the server cannot store it; only the server update depends on
                                // the folder's permanent flags.
                                int category = RulesHandling.getCategory(act);
                                m.Category = category;
                                if ((imap.CurrentFolder.PermanentFlags & ImapMessageFlags.UserDefined) != 0)
                                {
                                    imap.SetMessageFlags(m.Uid, ImapFlagAction.Add, ImapMessageFlags.UserDefined, category.ToString());
                                }
                            }
                        }
                    }
                }
                // The file is saved after the rule actions have already run against the server. An
                // exception while saving still returns null, so the caller does not add the mail.
                msg.Save(path);
                EmailApp.Instance.fileSearcher.AddFile(folderPath, m.FileName);
                return m;
            }
            catch (Exception er)
            {
                Tracer.WriteLine("ImapHandler_getOfflineMail(): " + er.Message);
                return null;
            }
        }

        internal static Email getEmailFromList(List<Email> list, string uid)
        {
            // Returns the first mail whose Uid equals uid, or null when none matches, by scanning
            // the list in order.
            Email mail = list.Find(delegate(Email e)
                                          {
                                              if (e.Uid == uid)
                                                  return true;
                                              else
                                                  return false;
                                          });
            return mail;
        }
    }
}
