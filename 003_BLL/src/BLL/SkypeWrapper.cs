/*
 * Drives a local Skype client through the SKYPE4COMLib COM interface to focus its window, place
 * calls and open chats. Each public action first runs PrepareSkype, which starts the client if
 * needed, attaches to it and waits for the current user to be online. If that fails, the
 * SkypeErrors value is shown in a message box and the action stops. Targets are normalized first,
 * so formatted phone numbers and user IDs with a bracketed suffix are accepted. All waiting uses
 * Thread.Sleep on the caller's thread, so a call can block for several seconds.
 */
using System;
using SKYPE4COMLib;
using DevExpress.XtraEditors;
using System.Threading;
using System.Windows.Forms;

namespace BLL
{
    public class SkypeWrapper
    {
        #region Enums
        /// <summary>
        /// Failure reasons from PrepareSkype. ShowErrorMessage appends the member name itself to
        /// the user-facing error text, and None marks success.
        /// </summary>
        private enum SkypeErrors
        {
            Unknown,
            NotInstalled,
            NoReference,
            ClientNotRunning,
            ClientNotAttached,
            NoUser,
            UserOffline,
            None
        }
        #endregion

        #region Variables
        /// <summary>
        /// COM entry point created in the constructor; PrepareSkype recreates it if it is null.
        /// </summary>
        Skype skype;
        #endregion

        public SkypeWrapper()
        {
            skype = new Skype();
        }

        #region Private
        /// <summary>
        /// checks if everything is prepared to communicate with skype
        /// </summary>
        /// <param name="error">use this to give information about errors
        /// to the caller and dont annoy him with an error message immediately</param>
        /// <returns>true if everything is ready else false</returns>
        private bool PrepareSkype(out SkypeErrors error)
        {
            try
            {
                // If constructing the COM object throws here, the failure is reported as
                // NotInstalled.
                if (skype == null)
                {
                    try
                    {
                        skype = new Skype();
                    }
                    catch (Exception)
                    {
                        error = SkypeErrors.NotInstalled;
                        return false;
                    }
                }
                if (skype == null || skype.Client == null)
                {
                    error = SkypeErrors.NoReference;
                    return false;
                }
                if (!skype.Client.IsRunning)
                {
                    // A fixed one-second pause follows, before any attach attempt is made.
                    skype.Client.Start(true, true);
                    // give it some time to update
                    System.Threading.Thread.Sleep(1000);
                }
                // Only Attach calls that throw count toward the limit. With a 500 ms pause between
                // failures, giving up takes ten failed attempts and nine pauses.
                int maxTries = 10;
                int tries = 0;
                while (skype.AttachmentStatus != TAttachmentStatus.apiAttachSuccess)
                {
                    try
                    {
                        skype.Timeout = 1000;
                        skype.Attach(5, true);
                    }
                    catch (Exception e)
                    {
                        tries++;
                        if (tries >= maxTries)
                        {
                            Trace.Tracer.WriteLine("SkypeWrapper::PrepareSkype() - Giving up to attach after " + tries + " trys", Trace.Tracer.MessageTypes.FailureAudit);
                            Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error);
                            error = SkypeErrors.ClientNotAttached;
                            return false;
                        }
                        System.Threading.Thread.Sleep(500);
                    }
                }
                if (skype.CurrentUser == null)
                {
                    error = SkypeErrors.NoUser;
                    return false;
                }
                tries = 0;
                // Polls the online status at most ten times with 500 ms pauses, about 4.5 seconds
                // in all, before reporting UserOffline.
                while (skype.CurrentUser.OnlineStatus == TOnlineStatus.olsOffline || skype.CurrentUser.OnlineStatus == TOnlineStatus.olsUnknown)
                {
                    tries++;
                    if (tries >= maxTries)
                    {
                        Trace.Tracer.WriteLine("SkypeWrapper::PrepareSkype() - Giving up to get online after " + tries + " trys", Trace.Tracer.MessageTypes.FailureAudit);
                        error = SkypeErrors.UserOffline;
                        return false;
                    }
                    System.Threading.Thread.Sleep(500);
                }

                error = SkypeErrors.None;
                return true;
            }
            catch (Exception e)
            {
                // Any other exception in the sequence is logged and reported as Unknown.
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error in prepare skype.");
                error = SkypeErrors.Unknown;
                return false;
            }
        }

        /// <summary>
        /// Removes spaces. If the text looks like a phone number, starting with '+', a digit or
        /// '(', it also strips '/', '-', '(', ')' and '.', so "+49 (30) 123-45" becomes
        /// "+493012345". On an exception, such as a null target, it logs and returns target as far
        /// as it got.
        /// </summary>
        private string NormalizeTarget(string target)
        {
            try
            {
                target = target.Replace(" ", "");
                if (
                target.StartsWith("+") ||
                target.StartsWith("0") ||
                target.StartsWith("1") ||
                target.StartsWith("2") ||
                target.StartsWith("3") ||
                target.StartsWith("4") ||
                target.StartsWith("5") ||
                target.StartsWith("6") ||
                target.StartsWith("7") ||
                target.StartsWith("8") ||
                target.StartsWith("9") ||
                target.StartsWith("("))
                {
                    target = target.Replace(" ", "");
                    target = target.Replace("/", "");
                    target = target.Replace("-", "");
                    target = target.Replace("(", "");
                    target = target.Replace(")", "");
                    target = target.Replace(".", "");
                }
                // it seems like a UserID contains a [STATUS], so try to filter it out.
                // skype does not resolve names with those statuses...
                int bracketPos = target.IndexOf("[");
                // A '[' after the first character cuts off the rest, so "user1 [Away]" becomes
                // "user1". Position 0 is excluded, so a target starting with '[' is kept whole.
                if (bracketPos > 0)
                {
                    target = target.Substring(0, bracketPos);
                }
                return target;
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error in prepare NormalizeTarget().");
                return target;
            }
        }

        private void ShowErrorMessage(SkypeErrors error)
        {
            XtraMessageBox.Show(Resources.Strings.ERROR_SKYPE_CONNECT + error.ToString(), "Pimero - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Public
        /// <summary>
        /// Brings the client to the front once PrepareSkype succeeds; errors after that are only
        /// logged, not shown.
        /// </summary>
        public void OpenManager()
        {
            try
            {
                SkypeErrors error = SkypeErrors.Unknown;
                if (!PrepareSkype(out error))
                {
                    ShowErrorMessage(error);
                    return;
                }
                skype.Client.Focus();
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error in prepare OpenManager().");
            }
        }

        public void PlaceCall(string target)
        {
            try
            {
                SkypeErrors error = SkypeErrors.Unknown;
                if (!PrepareSkype(out error))
                {
                    ShowErrorMessage(error);
                    return;
                }
                // Only the first target argument is used; the other three are passed as empty
                // strings.
                skype.PlaceCall(NormalizeTarget(target), "", "", "");
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error in prepare PlaceCall().");
                // A failure after a successful prepare shows a formatted message with the
                // normalized target instead of a SkypeErrors name.
                string msg = string.Format(Resources.Strings.ERROR_SKYPE_CALL, NormalizeTarget(target));
                XtraMessageBox.Show(msg, "Pimero - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        public void StartChat(string target)
        {
            try
            {
                SkypeErrors error = SkypeErrors.Unknown;
                if (!PrepareSkype(out error))
                {
                    ShowErrorMessage(error);
                    return;
                }
                skype.CreateChatWith(NormalizeTarget(target));
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Error in StartChat().");
                // Chat failures reuse the ERROR_SKYPE_CALL text.
                string msg = string.Format(Resources.Strings.ERROR_SKYPE_CALL, NormalizeTarget(target));
                XtraMessageBox.Show(msg, "Pimero - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
