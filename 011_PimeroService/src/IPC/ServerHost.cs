/*
 * Publishes one SharedMessage over a named Windows IPC remoting channel and relays each client
 * message to whoever subscribes to messageReceived, returning that subscriber's result to the
 * caller. The constructor does all the setup and sets connected only when every step succeeds. A
 * failure there, or while relaying a message, clears connected, and the owning service polls that
 * flag to rebuild the host. stop tears things down in reverse order: it disconnects the object
 * first and then unregisters the channel.
 */
using System;
using System.Windows.Forms;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using BLL.Trace;

namespace PimeroService.IPC
{
    public class ServerHost : Form
    {
        private SharedMessage sm;

        public delegate object MessageReceivedDelegate(BLL.Shared.MessageTypes message, string value);
        public event MessageReceivedDelegate messageReceived;

        private IpcServerChannel ch;

        /// <summary>
        /// Read by the service's recovery timer; false means this instance should be replaced by a
        /// new one.
        /// </summary>
        public bool connected;

        public ServerHost() : base()
        {
            connected = false;

            try
            {
                Hashtable p = new Hashtable();
                p.Add("impersonationLevel", "None");

                // The authorized group is the Everyone account name, translated from its
                // well-known SID so the name matches the Windows display language.
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount ntuser = (NTAccount)everyone.Translate(typeof(NTAccount));
                p.Add("authorizedGroup", ntuser.Value);

                p["portName"] = "MessageServer";
                BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
                // The Low filter level restricts which types the binary formatter will deserialize
                // from incoming calls.
                serverFormatter.TypeFilterLevel = TypeFilterLevel.Low;

                ch = new IpcServerChannel(p, serverFormatter);

                ChannelServices.RegisterChannel(ch);

                sm = new SharedMessage();

                RemotingServices.Marshal(sm, "MessageServer.rem");

                // The handler is attached after Marshal, so a call that arrives in between gets
                // null from SendMessage.
                sm.OnMessageReceived += new OnMessageReceivedDelegate(sm_OnMessageReceived);

                connected = true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Failed to inittialize IPC Server Host.");
                connected = false;
            }
        }

        private object sm_OnMessageReceived(BLL.Shared.MessageTypes message, string value)
        {
            try
            {
                if (messageReceived != null)
                {
                    return messageReceived(message, value);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error in ServerHost::sm_OnMessageReceived().");
                // Clearing connected here makes the recovery timer replace this whole host on its
                // next tick.
                connected = false;
            }

            return null;
        }


        public void stop()
        {
            try
            {
                if (sm != null)
                {
                    RemotingServices.Disconnect(sm);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error in ServerHost::stop");
            }

            // This is a separate try so the channel is still unregistered when Disconnect throws.
            try
            {
                if (ch != null)
                {
                    ChannelServices.UnregisterChannel(ch);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error in ServerHost::stop");
            }

            connected = false;
        }
    }

}
