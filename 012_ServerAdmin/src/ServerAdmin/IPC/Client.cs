/*
 * Sends a message to the remote message server over IPC and returns its reply, or null on failure.
 * One client channel is registered on first use and kept in a static field across calls. On any
 * failure it is unregistered and cleared, so the next call registers it again, and the method then
 * waits one second before returning.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using BLL.Shared;
using System.Runtime.Remoting;
using BLL.Trace;

namespace ServerAdmin.IPC
{
    class Client
    {
		/// <summary>
		/// Null means the channel must be registered before the remote object is reached.
		/// </summary>
		static IpcChannel ipcChannel = null;

		internal static object SendMessage(BLL.Shared.MessageTypes message, string sender)
        {
			try
			{
				if (ipcChannel == null)
				{
					ipcChannel = new IpcChannel("MessageClient");
					// not secured: Mono's IPC channel is not securable, and the service asks for no impersonation
					ChannelServices.RegisterChannel(ipcChannel, false);
				}

				// Instantiate the Remote Object 
				ISharedMessage rem = (ISharedMessage)Activator.GetObject(typeof(ISharedMessage), "ipc://MessageServer/MessageServer.rem");

				if (rem == null)
				{
					Tracer.WriteLine(
						"Failed to communicate with IPC server.",
						Tracer.MessageTypes.Exception,
						"Failed to communicate with IPC server.");

					try
					{
						ChannelServices.UnregisterChannel(ipcChannel);
						ipcChannel = null;

						// Waits one second while still pumping Windows Forms messages, so the UI
						// keeps responding during the pause.
						DateTime t = DateTime.Now + new TimeSpan(0, 0, 1);
						while (DateTime.Now < t)
							Application.DoEvents();
					}
					catch (Exception)
					{
					}

					return null;
				}

                // Any exception from the remote call goes to the catch below, which resets the
                // channel the same way and returns null.
                return rem.SendMessage(message, sender);
            }
            catch (Exception)
            {
				try
				{
					ChannelServices.UnregisterChannel(ipcChannel);
					ipcChannel = null;

					DateTime t = DateTime.Now + new TimeSpan(0, 0, 1);
					while (DateTime.Now < t)
						Application.DoEvents();
				}
				catch (Exception)
				{
				}
                return null;
            }
        }
    }
}
