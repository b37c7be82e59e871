/*
 * Sets up and maintains a local Windows installation. It registers the service through InstallUtil
 * and edits its registry entry, opens firewall ports with netsh, and finds, closes or kills
 * companion desktop programs by process name. It also copies folders, builds a fresh Firebird
 * database with users, role, XPO schema and server logging, and imports tables from an older
 * database. InstallService runs UninstallService, InstallUtil /I and AddFirebirdServiceDependency,
 * then cycles the service while switching its registry Type between the Disable and Enable desktop
 * methods. CreateNewData rewrites global App and XpoDefault settings, and the import methods copy
 * into whatever database App.Instance.DataLayer points at.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using DAL;
using BLL.Config;
using BLL.Trace;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.ServiceProcess;
using DevExpress.Xpo.Helpers;
using LowLevelTools;

namespace BLL.Utilities {
	/// <summary>
	/// All members are static and nothing keeps per-call state. The only shared values are the name
	/// and path fields below, which nothing here reassigns, plus the global App and XpoDefault
	/// settings touched by CreateNewData. Long-running steps call Application.DoEvents, so these
	/// methods are written for callers on a Windows Forms UI thread.
	/// </summary>
	public class Install {

		#region installation constants and helpers

		// location of the .Net utility differs on Windows platforms
		private static string installUtilPath = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "InstallUtil.exe");

		/// <summary>
		/// These are the process names compared against ProgramName in the running, close and kill
		/// helpers below. The comparison is an exact, case-sensitive string equality, so each value
		/// must match the executable's file name without its .exe extension. For example, a process
		/// started from ServerAdmin.exe reports ServerAdmin.
		/// </summary>
		private static string gartarelAppName = "Pimero";
        private static string serverAdminAppName = "ServerAdmin";
        private static string gartarel_setup_wizardAppName = "SetupWizard";
		/// <summary>
		/// This is the service's key under HKEY_LOCAL_MACHINE, opened for writing by
		/// DisableServiceDesktopCommunication and EnableServiceDesktopCommunication.
		/// AddFirebirdServiceDependency spells the same path with a lowercase services segment.
		/// Registry key names are case-insensitive, so both reach the same key.
		/// </summary>
		private static string gartarel_service_reg_key = @"SYSTEM\CurrentControlSet\Services\PimeroService";

		/// <summary>
		/// Treats the service as present when its Status can be read. Reading Status throws for a
		/// service name the system does not know, so that exception becomes a false result. The
		/// status text itself is discarded.
		/// </summary>
		private static bool ServiceInstalled(ServiceController serviceController) {
			try {
				string status = serviceController.Status.ToString();
				return true;
			}
			catch ( Exception ) {
				return false;
			}
		}

		#endregion

		#region service handling
		
		/// <summary>
		/// Removes the registered service by running InstallUtil with /U against the executable
		/// path stored in the service's registry entry. It returns nothing and sends every
		/// exception only to the trace log, so callers such as InstallService cannot tell whether
		/// removal happened. A service that is not registered is the normal, quiet case.
		/// </summary>
		public static void UninstallService() {
		
			try {

				// Lets pending window messages run before the registry lookup and the child
				// process start, which keeps a calling form responsive.
				Application.DoEvents();

				// get the service image path to determine the correct folder
				string pService = GetImagePath(Constants.pimeroServiceName);
				// GetImagePath returns null when the service key does not exist, which here means
				// there is nothing to uninstall.
				if ( pService == null ) {
					return;
				}
				Tracer.WriteLine("Uninstall Service, path: " + pService, Tracer.MessageTypes.Information);

				// create new process and watch out for the ExitCode of the task
				System.Diagnostics.Process process = new System.Diagnostics.Process();
				process.StartInfo.FileName = installUtilPath;
				process.StartInfo.UseShellExecute = false;
				// The path goes in exactly as read from ImagePath and expanded, followed by /U for
				// uninstall. No quotes are added here, unlike the /I call in InstallService.
				process.StartInfo.Arguments = pService + " /U";
				process.StartInfo.ErrorDialog = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.RedirectStandardOutput  = false;
				process.StartInfo.RedirectStandardError   = false;
				process.Start();

				// Polls instead of blocking, so the UI thread keeps pumping messages while
				// InstallUtil runs. The loop ends only when the child process has exited.
				while ( process.HasExited == false ) {
					Application.DoEvents();
				}
				
				// Exit code 0 counts as success. Any other value is only logged together with the
				// full command line, and the method still returns normally.
				if ( process.ExitCode == 0 ) {
					// install succeeded
					Tracer.WriteLine("Uninstall Service completed. ExitCode was "+ process.ExitCode, Tracer.MessageTypes.Information);
				} else {
					// install not succeeded
					Tracer.WriteLine("Uninstall Service NOT completed!.\r\nCommand: " + process.StartInfo.FileName + " " + process.StartInfo.Arguments + "\r\nExitCode was " + process.ExitCode, Tracer.MessageTypes.Error);
				}

			} catch ( Exception exc ) {
				Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
			}
		}
		
		/// <summary>
		/// Reads the ImagePath value under SYSTEM\CurrentControlSet\Services\ plus serviceName and
		/// returns it with %VAR% references expanded to their current values. When the key is
		/// missing it traces a FailureAudit and returns null.
		/// </summary>
		private static string GetImagePath(string serviceName) {
			
			// get the service image path to determine the correct folder
			string keyPath = @"SYSTEM\CurrentControlSet\Services\" + serviceName;
			RegistryKey	hklm = Registry.LocalMachine;
			RegistryKey	key = hklm.OpenSubKey(keyPath);
			if ( key == null ) {
				Tracer.WriteLine("Gartarel Service not installed in key '" + keyPath + "'", Tracer.MessageTypes.FailureAudit);
				return null;
			}
			// If the key exists but has no ImagePath value, GetValue returns null and ToString
			// throws. The exception goes to the caller, where UninstallService catches and logs
			// it.
			string pService = key.GetValue("ImagePath").ToString();
			key.Close();
			return System.Environment.ExpandEnvironmentVariables(pService);
		}
		
		/// <summary>
		/// Installs the service from appDir and leaves it running. The order matters: both files
		/// are checked, any existing registration is removed, InstallUtil /I registers the new one
		/// and DependOnService is written. The service is then cycled so that its registry Type
		/// ends as EnableServiceDesktopCommunication wrote it. The method returns true only when,
		/// at the end, the service exists and reports Running; every failure traces the info text
		/// and returns false instead of throwing.
		/// </summary>
		public static bool InstallService(string appDir) {

			// info holds the message for the final trace. Only the file checks and the inner catch
			// overwrite it, so later failures still log the text set at the start.
			string info = "unknown";
			try {

				info = "Error: Installation not started.";
				string pService;
				System.Diagnostics.Process process;
				try {
					pService = Path.Combine(appDir, Constants.pimeroServiceExe);
					Tracer.WriteLine("Install Service, path: " + pService, Tracer.MessageTypes.Information);
					// InstallUtil is checked before the service executable, so when both are
					// missing only the InstallUtil error is reported.
					if ( ! File.Exists(installUtilPath) ) {
						info = "Error: InstallUtil not found.";
						Tracer.WriteLine("Install::InstallService() - ERROR: " + info, Tracer.MessageTypes.Error);
						return false;
					} else if ( ! File.Exists(pService) ) {
						info = String.Format("Error: PimeroService.exe not found at {0}.", pService);
						Tracer.WriteLine("Install::InstallService() - ERROR: " + info, Tracer.MessageTypes.Error);
						return false;
					}

					// remove a possible old installation of the service
					UninstallService();

					// create new process and wait till service installation ends
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName = installUtilPath;
					process.StartInfo.UseShellExecute = false;
					// The service path is wrapped in quotes so that an appDir containing spaces
					// stays one argument.
					process.StartInfo.Arguments = "\"" + pService + "\" /I";
					process.StartInfo.ErrorDialog = true;
					process.StartInfo.CreateNoWindow = true;
					process.StartInfo.RedirectStandardOutput  = false;
					process.StartInfo.RedirectStandardError   = false;
					process.Start();
					// WaitForExit already blocks until InstallUtil ends, so the DoEvents loop
					// after it finds HasExited true and does not run. InstallUtil's exit code is
					// never read; success is judged later from the service state.
					process.WaitForExit();
					while ( process.HasExited == false ) {
						Application.DoEvents();
					}
				} catch (Exception exc) {
					// Any exception while checking files, uninstalling or running InstallUtil ends
					// the install with the general service error text. The DependOnService step
					// and the start cycle are then skipped.
					Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, BLL.Resources.Strings.ERROR_REGISTRY_READ);
					info = BLL.Resources.Strings.ERROR_SERVICE_GENERAL;
					Tracer.WriteLine("Install::InstallService() - ERROR: " + info, Tracer.MessageTypes.Error);
					return false;
				}

				// HACK: windows installutil method does not take dependencies over
				AddFirebirdServiceDependency();

				// The controller is built from the configured service name, not from anything
				// under appDir.
				ServiceController							controller	= new ServiceController(Constants.pimeroServiceName);
				// The start and stop cycle runs only when the newly registered service is Stopped.
				// A service that is already Running skips the cycle and succeeds below. Any other
				// state, such as StartPending, skips the cycle and fails the Running check, so the
				// method returns false.
				if ( ServiceInstalled(controller)  &&  controller.Status == ServiceControllerStatus.Stopped ) {
				   // must start and stop it, there must be something wrong during the first start (DCOM permissions for example)
				   try {
							// There are three starts and two stops: the first run happens as
							// registered, the second after DisableServiceDesktopCommunication, and
							// the final start after EnableServiceDesktopCommunication, which
							// leaves the service running. Each WaitForStatus call has no timeout,
							// so a service that never reaches the requested state blocks this
							// thread.
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
							controller.Stop();
					controller.WaitForStatus(ServiceControllerStatus.Stopped);
					DisableServiceDesktopCommunication();
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
							controller.Stop();
					controller.WaitForStatus(ServiceControllerStatus.Stopped);
					// EnableServiceDesktopCommunication opens a modal form when its read-back
					// check fails, so this step may wait for the user before the final start.
					EnableServiceDesktopCommunication();
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
				   } catch (Exception exc2) {
					// A failure anywhere in the cycle returns false at once. The service may then
					// be left stopped or running, depending on which step threw.
					Tracer.WriteLine(exc2.ToString(), Tracer.MessageTypes.Error);
					return false;
				   }
				}
				// Success needs both a readable status and Running. A service left Stopped or
				// pending falls through to the failure trace, which then still carries the text
				// set at the start.
				if ( ServiceInstalled(controller)  &&  controller.Status == ServiceControllerStatus.Running ) {
					info = "ok";
					Tracer.WriteLine("Install::InstallService() - DONE: " + info, Tracer.MessageTypes.Information);
					return true;
				}
			} catch (Exception exc) {
				// Catches anything thrown outside the inner try, for example by the Status reads
				// that follow ServiceInstalled, and then falls through to return false.
				Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
				Tracer.WriteLine("Install::InstallService() - ERROR: " + info, Tracer.MessageTypes.Error);
			}
			Tracer.WriteLine("Install::InstallService() - failed, ERROR: " + info, Tracer.MessageTypes.Error);
			return false;
		}
		
		/// <summary>
		/// This method is called to disable the Service access to Desktop. This 
		/// method is called at installation time and every time the DB is switched.
		/// </summary>
		public static void DisableServiceDesktopCommunication() {
			// In order to make the service to stop normally we need to disable
			// its interaction with the desktop. This is beacuse InstallUtil.exe
			// always sets the Service type to Win32OwnProcess|InteractiveProcess
			// which causes the Server Process to be created in Session 0 and 
			// the service to be shown on the desktop which can result in the 
			// Service not being able to stop normally.
			// By disbaling the interaction with Desktop the Service Type set to 
			// Win32OwnProcess which allows the Service to stop normally.
			try {
				// Opens the key writable. If the key is missing, OpenSubKey returns null and
				// SetValue throws; that lands in the catch and only produces the trace, so the
				// method never throws.
				using ( RegistryKey pimSvcKey = Registry.LocalMachine.OpenSubKey(gartarel_service_reg_key, true) ) {
					// Passing an int to SetValue stores the value as a REG_DWORD.
					pimSvcKey.SetValue("Type", 0x10);
				}				
			} catch ( Exception ) {
				Tracer.WriteLine("Could not set Service to NOT interact with desktop.", Tracer.MessageTypes.Error);
			}
		}
		/// <summary>
		/// Sets the service's registry Type to 0x100 | 0x10 and then reads it back. When the
		/// read-back does not match or cannot be done, it shows frmServiceDesktopAdvice modally.
		/// InstallService calls it while the service is stopped, just before the final start. Write
		/// failures are only traced, and the method never throws.
		/// </summary>
		public static void EnableServiceDesktopCommunication() {
			RegistryKey	pimSvc_key;
			try {
				pimSvc_key	= Registry.LocalMachine.OpenSubKey(gartarel_service_reg_key, true);
				// 0x100 | 0x10 is 0x110, which is 272 in decimal; that is the text compared in the
				// check below.
				pimSvc_key.SetValue("Type", 0x100 | 0x10);
			}

			catch ( Exception ) {
				Tracer.WriteLine("Could not set Service to interact with desktop. iPhone Sync Service will probably crash on first URL call! User must set this manually!", Tracer.MessageTypes.Error);
			}
			bool pimSvc_active_desktop = false;
			try {
				RegistryKey	pimSvc_key2;
				pimSvc_key2	= Registry.LocalMachine.OpenSubKey(gartarel_service_reg_key, false);
				// Concatenating with an empty string turns the boxed registry value into text, and
				// a missing Type value becomes an empty string instead of throwing. A missing key
				// makes GetValue throw, which goes to the catch.
				String svc_type = "" + pimSvc_key2.GetValue("Type");
				if ( svc_type == "272" ) {
					pimSvc_active_desktop = true;
				}
			}

			catch ( Exception ) {
				Tracer.WriteLine("Could not test if ServiceType is set to 272. Not ebough right to read Registry HKLM?", Tracer.MessageTypes.Error);
			}
			// Both a mismatched value and a failed read leave the flag false. Either case shows
			// the advice dialog and blocks until it is closed.
			if ( pimSvc_active_desktop == false ) {
				frmServiceDesktopAdvice	frm = new frmServiceDesktopAdvice();
				frm.ShowDialog();
			}
		}

		//See http://support.microsoft.com/kb/178948
		//To add the DependOnService string value to the Gartarel Service entry
		//1.	Click Start, type cmd, and then click OK.
		//2.	Type regedt32.exe, and then press ENTER to open Registry Editor. If you have network administration responsibilities, you may have to use Regedit.exe. Regedit.exe has fewer security restrictions than Regedt32.exe.
		//3.	In Registry Editor, locate the following registry entry:
		//	 HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\PimeroService
		//4.	On the Edit menu, click New, click String Value, and then type FirebirdServerDefaultInstance to name the new value.

		private static void AddFirebirdServiceDependency() {

			// Writes DependOnService so the service control manager starts
			// FirebirdServerDefaultInstance before this service. A missing key is skipped silently
			// and any exception is only traced, so installation continues without the dependency.
			try {

				RegistryKey pimSvcKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\PimeroService", true);

				if (pimSvcKey != null) {
					// The value is a REG_MULTI_SZ holding exactly one service name. It replaces
					// any existing DependOnService list rather than adding to it.
					pimSvcKey.SetValue("DependOnService", new String[] { "FirebirdServerDefaultInstance" }, RegistryValueKind.MultiString);
				}

			}
			catch (Exception err) {
				Tracer.WriteLine(err.ToString(), Tracer.MessageTypes.Error);
			}
		}

		/// <summary>
		/// Runs the same install sequence as InstallService(string) but reports through error
		/// instead of the trace. error carries a specific message for missing files and the general
		/// service error text for exceptions in the inner try. It is set to ok only when the
		/// service ends Running, and keeps the start text for failures after InstallUtil. Unlike
		/// the other overload, AddFirebirdServiceDependency runs inside the inner try, right after
		/// InstallUtil.
		/// </summary>
		public static bool InstallService(ref string error, string appDir) {

			try {

				error = "Error: Installation not started.";
				string pService;
				System.Diagnostics.Process process;
				try {
					pService = Path.Combine(appDir, Constants.pimeroServiceExe);
					Tracer.WriteLine("Install Service, path: " + pService, Tracer.MessageTypes.Information);
					if ( ! File.Exists(installUtilPath) ) {
						error = "Error: InstallUtil not found.";
						return  false;
					} else if ( ! File.Exists(pService) ) {
						error = String.Format("Error: PimeroService.exe not found at {0}.", pService);
						return false;
					}

					// remove a possible old installation of the service
					UninstallService();

					// create new process and wait till service installation ends
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName				= installUtilPath;
					process.StartInfo.UseShellExecute		= false;
					process.StartInfo.Arguments				= "\"" + pService + "\" /I";
					process.StartInfo.ErrorDialog			= true;
					process.StartInfo.CreateNoWindow		= true;
					process.StartInfo.RedirectStandardOutput  = false;
					process.StartInfo.RedirectStandardError   = false;
					process.Start();
					process.WaitForExit();
					while ( process.HasExited == false ) {
						Application.DoEvents();
					}

					// HACK: windows installutil method does not take dependencies over
					AddFirebirdServiceDependency();

				} catch (Exception exc) {
					Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error, BLL.Resources.Strings.ERROR_REGISTRY_READ);
					error = BLL.Resources.Strings.ERROR_SERVICE_GENERAL;
					return false;
				}

				ServiceController							controller	= new ServiceController(Constants.pimeroServiceName);
				// This is the same cycle as in the other overload. It runs only from Stopped, with
				// three starts: the desktop-interaction Type is removed before the second and
				// restored before the third.
				if ( ServiceInstalled(controller)  &&  controller.Status == ServiceControllerStatus.Stopped ) {
				   // must start and stop it, there must be something wrong during the first start (DCOM permissions for example)
				   try {
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
							controller.Stop();
					controller.WaitForStatus(ServiceControllerStatus.Stopped);
					DisableServiceDesktopCommunication();
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
							controller.Stop();
					controller.WaitForStatus(ServiceControllerStatus.Stopped);
					EnableServiceDesktopCommunication();
							controller.Start();
					controller.WaitForStatus(ServiceControllerStatus.Running);
				   } catch (Exception exc2) {
					Tracer.WriteLine(exc2.ToString(), Tracer.MessageTypes.Error);
					return false;
				   }
				}
				// Reaching this check in any other state returns false, with error still holding
				// its initial text.
				if ( ServiceInstalled(controller) &&  controller.Status == ServiceControllerStatus.Running ) {
					error = "ok";
					return true;
				}
			} catch (Exception exc) {
				// Exceptions outside the inner try are traced but do not change error.
				Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
			}
			return false;
		}
		
		/// <summary>
		/// Enumerates every service on the machine and compares each ServiceName with the
		/// configured name by exact, case-sensitive equality, so a name that differs only in case
		/// is not found. e_out is written only when enumeration throws. On a normal true or false
		/// result, e_out keeps whatever the caller passed in.
		/// </summary>
		public static bool GartarelServiceRegistered(ref Exception e_out) {
			
			ServiceController[] controllers;

			try {
				controllers			= ServiceController.GetServices();
				foreach ( ServiceController controller in controllers ) {
					if ( controller.ServiceName == Constants.pimeroServiceName ) {
						return true;
					}
				}
				return false;
			}
			catch ( Exception exc ) {
				e_out					= exc;
				return false;
			}
		}

		/// <summary>
		/// Finds the service the same way as GartarelServiceRegistered and returns true as soon as
		/// it is found. Only a Running service is stopped and waited for, with no timeout. A
		/// service already Stopped or in a pending state returns true immediately. The method
		/// returns false when nothing matches, and false with e_out set when enumeration, Stop or
		/// the wait throws.
		/// </summary>
		public static bool StopGartarelService(ref Exception e_out) {
			
			ServiceController[] controllers;

			try {
				controllers			= ServiceController.GetServices();
				foreach ( ServiceController controller in controllers ) {
					if ( controller.ServiceName == Constants.pimeroServiceName ) {
						// True means the service exists and has stopped.
						if ( controller.Status == ServiceControllerStatus.Running ) {
							controller.Stop();
							controller.WaitForStatus(ServiceControllerStatus.Stopped);
						}
						return true;
					}
				}
				return false;
			}
			catch ( Exception exc ) {
				e_out					= exc;
				return false;
			}
		}

		#endregion
		
		/// <summary>
		/// Asks the user once and, on Yes, runs netsh firewall add portopening four times, one TCP
		/// rule per port. Each netsh call is awaited, and a nonzero exit code traces a warning and
		/// shows a message for that port before moving to the next. An exception, such as netsh
		/// failing to start, is only traced and skips every port not yet handled.
		/// </summary>
		public static void CreateFirewallExceptions(int serverPort, int chatPort, int syncServicePort, int syncGoogleServicePort) {
		
			try {
				// request for required port exceptions
				DialogResult result;
				// The FIREWALL resource text receives the four ports as format arguments {0} to
				// {3}, in parameter order.
				result = MessageBox.Show(String.Format(BLL.Resources.Strings.FIREWALL, serverPort, chatPort, syncServicePort, syncGoogleServicePort), BLL.Resources.Strings.FIREWALL_HEAD, MessageBoxButtons.YesNo);
				if ( result == DialogResult.Yes ) {

					System.Diagnostics.Process process;

					// execute 'netsh' command to open firewall port for server
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName				= "netsh.exe";
					// The port number is concatenated straight from the int parameter, and
					// mode=ENABLE scope=ALL enables the rule for every address scope.
					process.StartInfo.Arguments				= "firewall add portopening protocol=TCP port=" + serverPort + " name=\"Gartarel Synchronization Server\" mode=ENABLE scope=ALL";
					process.StartInfo.ErrorDialog			= true;
					process.StartInfo.WindowStyle			= System.Diagnostics.ProcessWindowStyle.Hidden;
					process.Start();
					process.WaitForExit();
					// Exit code 0 is the only success. The error box is modal, so the next rule
					// waits until the user dismisses it.
					if ( process.ExitCode != 0 ) {
							// error: server could not add firewall port exception
							Tracer.WriteLine("Could not create firewall exception for port " + serverPort, Tracer.MessageTypes.Warning);
							MessageBox.Show(String.Format(BLL.Resources.Strings.FIREWALL_ERROR, serverPort));
					}

					// execute 'netsh' command to open firewall port for server chat
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName				= "netsh.exe";
					process.StartInfo.Arguments				= "firewall add portopening protocol=TCP port=" + chatPort + " name=\"Gartarel Chat Server\" mode=ENABLE scope=ALL";
					process.StartInfo.ErrorDialog			= true;
					process.StartInfo.WindowStyle			= System.Diagnostics.ProcessWindowStyle.Hidden;
					process.Start();
					process.WaitForExit();
					if ( process.ExitCode != 0 ) {
						// error: server could not add firewall port exception
						Tracer.WriteLine("Could not create firewall exception for port " + chatPort, Tracer.MessageTypes.Warning);
						MessageBox.Show(String.Format(BLL.Resources.Strings.FIREWALL_ERROR, chatPort));
					}

					// execute 'netsh' command to open firewall port for service
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName				= "netsh.exe";
					process.StartInfo.Arguments				= "firewall add portopening protocol=TCP port=" + syncServicePort + " name=\"Gartarel iPhone Server\" mode=ENABLE scope=ALL";
					process.StartInfo.ErrorDialog			= true;
					process.StartInfo.WindowStyle			= System.Diagnostics.ProcessWindowStyle.Hidden;
					process.Start();
					process.WaitForExit();
					if ( process.ExitCode != 0 ) {
						// error: server could not add firewall port exception
						Tracer.WriteLine("Could not create firewall exception for port " + syncServicePort, Tracer.MessageTypes.Warning);
						MessageBox.Show(String.Format(BLL.Resources.Strings.FIREWALL_ERROR, syncServicePort));
					}

					// execute 'netsh' command to open firewall port for service
					process = new System.Diagnostics.Process();
					process.StartInfo.FileName = "netsh.exe";
					process.StartInfo.Arguments = "firewall add portopening protocol=TCP port=" + syncGoogleServicePort + " name=\"Gartarel Google Server\" mode=ENABLE scope=ALL";
					process.StartInfo.ErrorDialog = true;
					process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
					process.Start();
					process.WaitForExit();
					if (process.ExitCode != 0) {
						// error: server could not add firewall port exception
						Tracer.WriteLine("Could not create firewall exception for port " + syncGoogleServicePort, Tracer.MessageTypes.Warning);
						MessageBox.Show(String.Format(BLL.Resources.Strings.FIREWALL_ERROR, syncGoogleServicePort));
					}
				}

			} catch (Exception exc) {
				// error: registry access problem occured
				Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
			}
		}

		#region Gartarel Application handling

		/// <summary>
		/// The program's name as Windows lists the process. Mono lists every program it runs as
		/// "mono…", so there the name of the .exe on the process's command line counts.
		/// </summary>
		private static string ProgramName(System.Diagnostics.Process p) {
			string name = p.ProcessName;
			// Only processes whose name starts with mono need the command-line lookup; every other
			// name is returned unchanged.
			if ( !name.StartsWith("mono") ) {
				return name;
			}
			try {
				// /proc/<pid>/cmdline holds the arguments separated by NUL characters, and the
				// first one ending in .exe, in any case, gives the name. For example, the
				// arguments mono, --debug and /opt/app/ServerAdmin.exe yield ServerAdmin. A
				// missing or unreadable entry is caught, and the raw process name is returned.
				foreach ( string arg in File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0') ) {
					if ( arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ) {
						return Path.GetFileNameWithoutExtension(arg);
					}
				}
			} catch ( IOException ) {
			} catch ( UnauthorizedAccessException ) {
			}
			return name;
		}
		
		/// <summary>
		/// Scans every process and returns true at the first one whose ProgramName equals
		/// gartarelAppName. Any exception during the scan returns false with e_out set, so callers
		/// have to check e_out before reading false as not running.
		/// </summary>
		public static bool GartarelProgramRunning(ref Exception e_out) {
			
			try {
				foreach ( System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses() ) {
					if ( ProgramName(p) == gartarelAppName ) {
						return true;
					}
				}
				return false;
			}
			catch ( Exception exc ) {
				e_out					= exc;
				return false;
			}
		}
		
		/// <summary>
		/// Sends a close request to the main window of the first matching process and returns true
		/// without waiting for it to exit. CloseMainWindow's own result is ignored, so true comes
		/// back even when there was no main window to close. Later matches are left alone.
		/// </summary>
		public static bool closeGartarel(ref Exception e_out) {
			
			try {
				foreach ( System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses() ) {
					if ( ProgramName(p) == gartarelAppName ) {
						p.CloseMainWindow();
						return true;
					}
				}
				return false;
			}
			catch ( Exception exc ) {
				e_out					= exc;
				return false;
			}
		}
        /// <summary>
        /// Uses the same scan as GartarelProgramRunning, matched against
        /// gartarel_setup_wizardAppName.
        /// </summary>
        public static bool SetupWizardRunning(ref Exception e_out)
        {

            try {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) {
                    if (ProgramName(p) == gartarel_setup_wizardAppName) {
                        return true;
                    }
                }
                return false;
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
        }

        /// <summary>
        /// Sends a close request, not a kill, to the first matching setup wizard process. Like
        /// closeGartarel, it returns true without waiting and ignores CloseMainWindow's result.
        /// </summary>
        public static bool closeGartarelSetupWizard(ref Exception e_out)
        {
            try {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) {
                    if (ProgramName(p) == gartarel_setup_wizardAppName) {
                        p.CloseMainWindow();
                        return true;
                    }
                }
                return false;
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
        }

        /// <summary>
        /// Ends the first process whose ProgramName equals gartarelAppName at once with Kill, so
        /// that process gets no chance to shut down on its own. Later matches keep running.
        /// </summary>
        public static bool killGartarel(ref Exception e_out)
        {

            try {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) {
                    if (ProgramName(p) == gartarelAppName) {
                        p.Kill();
                        return true;
                    }
                }
                return false;
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
        }
        /// <summary>
        /// Uses the same scan as GartarelProgramRunning, matched against serverAdminAppName.
        /// </summary>
        public static bool ServerAdminRunning(ref Exception e_out) {

            try {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) {
                    if (ProgramName(p) == serverAdminAppName) {
                        return true;
                    }
                }
                return false;
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
        }

        /// <summary>
        /// Ends the first matching process with Kill rather than CloseMainWindow, and returns true
        /// once Kill returns.
        /// </summary>
        public static bool closeServerAdmin(ref Exception e_out)
        {

            try {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) {
                    if (ProgramName(p) == serverAdminAppName) {
                        p.Kill();
                        return true;
                    }
                }
                return false;
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
        }
        /// <summary>
        /// Launches ServerAdmin.exe from appDir and returns true once Start returns. It neither
        /// waits for the program nor checks the file first, so a missing file shows up as the
        /// exception in e_out with a false result.
        /// </summary>
        public static bool StartServerAdmin(ref Exception e_out, string appDir)
        {

            try {
                string serverAdminExe = Path.Combine(appDir, "ServerAdmin.exe");

                System.Diagnostics.Process sadmProcess = new System.Diagnostics.Process();
                sadmProcess.EnableRaisingEvents = false;
                sadmProcess.StartInfo.FileName = serverAdminExe;

                sadmProcess.Start();
            } catch (Exception exc) {
                e_out = exc;
                return false;
            }
            return true;
        }
		#endregion
		
        /// <summary>
        /// Recursively copies Src into Dst, creating Dst and its subfolders as needed and
        /// overwriting existing files. Files ending in .FDB are skipped unless copyDatabaseFile is
        /// true. copyDatabaseFile is passed down, so the filter applies in every subfolder as well.
        /// </summary>
        public static void copyDirectory(string Src, string Dst, bool copyDatabaseFile)
        {

			// Appends one separator so that Dst plus a file name forms a path; for example, C:\x
			// becomes C:\x\ and then C:\x\a.txt. An empty Dst throws IndexOutOfRangeException
			// here.
			if(Dst[Dst.Length-1]!=Path.DirectorySeparatorChar) 
				Dst+=Path.DirectorySeparatorChar;
			if(!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
			// Returns files and folders together; Directory.Exists tells them apart below.
			String[] Files=Directory.GetFileSystemEntries(Src);
			foreach(string Element in Files) {
				// Sub directories
				if(Directory.Exists(Element)) 
					copyDirectory(Element,Dst+Path.GetFileName(Element), copyDatabaseFile);
				// Files in directory
				else {
				    string file = Path.GetFileName(Element);
				    // ToUpper makes the extension test case-insensitive, so data.fdb and DATA.FDB
				    // are both skipped when copyDatabaseFile is false.
				    if (copyDatabaseFile || !file.ToUpper().EndsWith(".FDB")) {
				        File.Copy(Element,Dst+file,true);
				    }
				}
				// Runs after every entry, including after each recursive subfolder copy, so large
				// trees keep the UI responsive.
				Application.DoEvents();
			}
		}
		/// <summary>
		/// Creates data for a new gartarel installation
		/// </summary>
		/// <param name="dataDir">directory where the data files are installed to</param>
		/// <param name="adminPassword">admin password</param>
		/// <param name="serverAddress">server address required for client installation only</param>
		/// <param name="isPwdEncrypted">defines whether the admin password is already encrypted</param>
		/// <param name="installationType">type of installation</param>
		/// <returns>false if the database could not be created</returns>
        public static bool CreateNewData(GartarelInstallationTypes installationType, string dataDir, string adminPassword, bool isPwdEncrypted, int serverPort, int serverChatPort, string serverAddress, int serverSyncServicePort, bool enableSyncService, int serverGoogleSyncServicePort, bool enableGoogleSyncService) {

			// mode and dirs must be set before accessing the config file
			App.DisconnectDatabase();
            // Every installation type uses the Firebird server mode.
            App.DatabaseMode = App.DatabaseModes.FirebirdServerDB;

			// Server uses DataDirModes.CommonUser, while Client and Standalone use WindowsUser.
			// The empty-dataDir fallback below reads App.DataDir after this is set, so its result
			// depends on this choice.
			if ( installationType == GartarelInstallationTypes.Server ) {
				App.DataDirMode = App.DataDirModes.CommonUser;
			} else {
				App.DataDirMode = App.DataDirModes.WindowsUser;
			}

			// if dataDir is empty we are re-creating the databases
			if ( String.IsNullOrEmpty(dataDir) ) {
				dataDir = App.DataDir;
			}
						
			// build the values we'll need
			string dbPassword;
			// When isPwdEncrypted is true the password is used as passed; otherwise
			// EncryptAdminPassword turns it into the stored form. The same dbPassword then serves
			// as the database user password, the network password and the password given to
			// WriteSessionFile.
			if ( isPwdEncrypted ) {
				dbPassword = adminPassword;
			} else {
				dbPassword = EncryptionUtils.EncryptAdminPassword(adminPassword, false);
			}
			
			string userName = "";
			string databaseName = "";
			string dbUserName;
			// Server uses a fixed database user, the SF_SERVER special user and a fixed file name.
			// Client and Standalone both take the else branch. There the database user comes from
			// the Windows login name via MakeSafeUserName, and the database name is PIMUSER plus
			// that user, passed through MakeSafeDatabaseName. Both branches then add the version
			// suffix with VersionateDbName.
			if ( installationType == GartarelInstallationTypes.Server ) {
				dbUserName = "pimeroadmin";
				userName = "SF_SERVER";
				databaseName = "PIMEROSERVER.FDB";
				databaseName = VersionateDbName(databaseName);
			} else {
				dbUserName = FirebirdServerDataLayer.MakeSafeUserName(SystemInformation.UserName);
				userName = "SF_CLIENT";
				databaseName = "PIMUSER" + dbUserName;
				databaseName = FirebirdServerDataLayer.MakeSafeDatabaseName(databaseName);
				databaseName = VersionateDbName(databaseName);
			}

			string dbUserPassword = dbPassword;
			string dbName = Path.Combine(dataDir, databaseName);
			string sf_userPassword = "masterkey";

			// delete local config, should rebuild it when required
			string configName;
			try {
				// Removes Local settings\localConfig inside dataDir, and a failure here is only
				// traced. Server and Client write a new file at the end, but Standalone does not.
				configName = Path.Combine(dataDir, "Local settings\\localConfig");
				if ( File.Exists(configName) ) {
					File.Delete(configName);
				}
			} catch ( Exception e ) {
				Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error);
			}

			// enable old alias that way, new one will not be created and old files are still
			// available.
			CreateDatabaseAlias(dbName, databaseName);

			// create and save the main connection string
			string connectionString_main = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8", dbUserName, dbUserPassword, databaseName);

			// create and save the connection string for gartarel special user
            string connectionString_sf = String.Format("User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;Charset=UTF8;Connection timeout=0;Pooling=false;", userName, sf_userPassword, databaseName);
			
			// create a temporary login session, for database creation
			LoginSession loginSession = null;
			// Reaching this line means CreateDatabaseAlias did not throw; its failure escapes
			// CreateNewData as an exception, not as a false result. DbName and Sf_DbName both hold
			// the bare name passed to CreateDatabaseAlias, not the full path dbName.
			loginSession = new LoginSession();
			loginSession.AutoNetworkLogin	= true;
			loginSession.DbMode				= App.DatabaseModes.FirebirdServerDB;
			loginSession.DbName				= databaseName;
			loginSession.DbUserLogin		= dbUserName;
			loginSession.DbUserPassword		= dbUserPassword;
			loginSession.NetworkPassword	= dbPassword;
			loginSession.Sf_User			= userName;
			loginSession.Sf_Password		= sf_userPassword;
			loginSession.Sf_DbName			= databaseName;
			loginSession.DbConnectionString	= connectionString_main;

            loginSession.SfConnectionString = connectionString_sf;
            // The session file is written as session inside dataDir. ImportClientDatabase and
            // ImportServerDatabase later read a file of this same name from a source folder to
            // find an older database.
            loginSession.WriteSessionFile(new Session(), Path.Combine(dataDir, "session"), dbPassword);
			// we have to update DataDir in App still:
			App.ReloadLoginSession(dataDir);

			// create database using firebird server datalayer
			FirebirdServerDataLayer fbDB = new FirebirdServerDataLayer();
			// SYSDBA credentials drive the administrative steps that follow, and
			// SetUserCredentials ties the same layer to the new database and its owner user.
			fbDB.SetRootCredentials("SYSDBA", "masterkey");
			fbDB.SetUserCredentials(loginSession.DbName, dbUserName, dbUserPassword);

			// create the user database
			bool dbCreated = fbDB.CreateDatabase(loginSession.DbName);
			// A failed CreateDatabase is the only path that returns false. The session file and
			// alias written earlier stay in place.
			if ( ! dbCreated) { return false; }
			//and a server admin
			fbDB.CreateDatabaseUser(loginSession.DbName, dbUserName, dbUserPassword);
			// Two users get the role on the same database: dbUserName for the main XPO connection
			// string, and the special userName from connectionString_sf. The results of
			// CreateDatabaseUser and AddUserToPimeroRole are not checked.
			fbDB.AddUserToPimeroRole(loginSession.DbName, dbUserName);

			//create user (CCX user), no role needed
			fbDB.CreateDatabaseUser(loginSession.Sf_DbName, userName, sf_userPassword);
			fbDB.AddUserToPimeroRole(loginSession.Sf_DbName, userName);

			// pause the UI, we are doing to much work inside the UI Updates
			Application.DoEvents();

			// create the tables and columns required by SyncFramework and the xp objects
			// we need a run time connection string
			XpoDefault.DataLayer = null;
			// Clearing the default data layer and session before setting ConnectionString makes
			// XPO build its next default layer from the new database's connection string, instead
			// of reusing one bound to an earlier connection.
			XpoDefault.Session = null;
			XpoDefault.ConnectionString = loginSession.DbConnectionString;

			// we must set the correct datadir manually
			App.SetDataDirManually(dataDir);

			// let XPO create tables and update the schema
			App.Instance.GetAppSession().UpdateSchema();

			// pause the UI, we are doing to much work inside the UI Updates
			Application.DoEvents();

			//create the generators
			bool isClient = ( installationType == GartarelInstallationTypes.Client  ||  installationType == GartarelInstallationTypes.Standalone );
			// isClient is true for Client and Standalone and false only for Server; it selects how
			// MakeDbSyncFrameworkCompatible prepares the database. GrantAllTo runs after the XPO
			// schema update, so the tables created there are included in the grant.
			fbDB.MakeDbSyncFrameworkCompatible(isClient, loginSession.DbName);
			fbDB.GrantAllTo("PIMEROROLE", loginSession.DbName);
			
			// pause the UI, we are doing to much work inside the UI Updates
			Application.DoEvents();

			// for the server only: create the notify table and the sync queue table
			if ( installationType == GartarelInstallationTypes.Server ) {
            
                // For the server only, AddServerLogging adds the logging table and triggers before
                // the notify and sync service tables are created. It catches its own errors, so a
                // logging failure does not stop CreateNewData.
                AddServerLogging(loginSession);

                fbDB.CreateNotifyTable();
				// create server service task table - not used by client
				fbDB.CreateSyncServiceTables();
			}
			
			//Create new VERSION column that will be used if sync on ios
			fbDB.CreateVersionColumn();
			//Set Database Version
			fbDB.SetDbVersion("5.5");
            // create instances of xp objects to update database schema
            if ( installationType == GartarelInstallationTypes.Server ) {
				
				// Server and Standalone register the XPO types and create the default entries;
				// Client does neither.
				App.Instance.RegisterAllXPObjectTypes();
				App.Instance.CreateDefaultEntries();

				// it's a server: save the local config file with initial port values
				App.Instance.CurrentLocalConfig.ServerPort = serverPort;
				App.Instance.CurrentLocalConfig.ServerChatPort = serverChatPort;
				App.Instance.CurrentLocalConfig.ServerSyncServicePort = serverSyncServicePort;
				App.Instance.CurrentLocalConfig.EnableSyncService = enableSyncService;
                App.Instance.CurrentLocalConfig.ServerGoogleSyncServicePort = serverGoogleSyncServicePort;
                App.Instance.CurrentLocalConfig.EnableGoogleSyncService = enableGoogleSyncService;
				// The server config stores all four ports and both enable flags, at the same path
				// that was deleted near the start.
				App.Instance.CurrentLocalConfig.Save(Path.Combine(dataDir, "Local settings\\localConfig"));

			} else if ( installationType == GartarelInstallationTypes.Standalone ) {

				// it's a stand alone, create all required objects
				App.Instance.RegisterAllXPObjectTypes();
				App.Instance.CreateDefaultEntries();

			} else if ( installationType == GartarelInstallationTypes.Client ) {

				// it's a client, save the local config file with init plus server values, otherwise importer crashes about server address
				App.Instance.CurrentLocalConfig.SyncWithServer = true;
				// The client config turns server sync on and stores the server address and the two
				// server ports. The sync service ports and enable flags are not written for a
				// client.
				App.Instance.CurrentLocalConfig.ServerAddress = serverAddress;
				App.Instance.CurrentLocalConfig.ServerPort = serverPort;
				App.Instance.CurrentLocalConfig.ServerChatPort = serverChatPort;
				App.Instance.CurrentLocalConfig.Save(Path.Combine(dataDir, "Local settings\\localConfig"));

			}
			// true means every step ran. Data layer calls that report failure without throwing do
			// not affect this result.
			return true;
		}

        /// <summary>
        /// Adds server-side change logging to the database named in loginSession: a filled
        /// CLIENTIDHASH column, an ALLOWLOCKING flag in MAXCOUNT, LOGTABLE and five triggers that
        /// write to it. All statements run on one root connection with no explicit transaction, so
        /// statements that already ran are not undone when a later one fails. The catch only traces
        /// the error.
        /// </summary>
        public static void AddServerLogging(LoginSession loginSession) {
            DataLayer datalayer = new FirebirdServerDataLayer();
            // If the stored root credentials fail, the user is told and RootLoginForm is shown
            // repeatedly until a login succeeds or the form closes with anything other than OK. On
            // cancel the method carries on with the last credentials tried.
            if (!datalayer.IsRootAccessOk) {
                XtraMessageBox.Show("Firebird Server cannot be accessed to create or delete databases.");
                Tracer.WriteLine("Firebird Server cannot be accessed to create or delete databases.", Tracer.MessageTypes.FailureAudit);
                RootLoginForm loginForm = new RootLoginForm();
                while (loginForm.ShowDialog() == DialogResult.OK) {
                    datalayer.SetRootCredentials(loginForm.Login, loginForm.Password);
                    if (datalayer.IsRootAccessOk) {
                        break;
                    }
                }
            }
            datalayer.SetUserCredentials(loginSession.DbName, loginSession.DbUserLogin, 
                                            loginSession.DbUserPassword);
            FirebirdSql.Data.FirebirdClient.FbConnection conn = 
                new FirebirdSql.Data.FirebirdClient.FbConnection(datalayer.GetRootConnectionString_UTF8(loginSession.DbName)); 

            try {
                conn.Open();
                //check if updates where made
                string checkUpdate = "SELECT COUNT (*) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'REGISTEREDCLIENTS' AND RDB$FIELD_NAME = 'CLIENTIDHASH'";
                FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(checkUpdate, conn);
                // COUNT(*) comes back as an int (Firebird 2) or a long (Firebird 3). A result of zero means the
                // CLIENTIDHASH column is missing, so it is added only once.
                int checkUpdateResult = Convert.ToInt32(command.ExecuteScalar());

                //Not so pretty update, but replacing CLIENTID by Integer because Firebird doesn't allow Primary Keys of CHAR Type
                if (checkUpdateResult <= 0) {
                    string updateRegisteredClients = @"ALTER TABLE REGISTEREDCLIENTS ADD CLIENTIDHASH INTEGER;";
                    command = new FirebirdSql.Data.FirebirdClient.FbCommand(updateRegisteredClients, conn);
                    command.ExecuteNonQuery();
                }

                // Every existing client row gets CLIENTIDHASH set from Guid.GetHashCode of its
                // CLIENTID, the same integer the triggers below compare with NEW.SYNC_SOURCE. A
                // CLIENTID that is not a valid GUID string makes new Guid throw and ends the
                // method in the catch.
                string commandRegisteredClients = @"SELECT CLIENTID FROM REGISTEREDCLIENTS;";
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(commandRegisteredClients, conn);
                FirebirdSql.Data.FirebirdClient.FbDataReader r = command.ExecuteReader();
                while (r.Read()) {
                    Guid cli = new Guid(r["CLIENTID"].ToString());
                    string updateCommandRegisteredClients = @"UPDATE REGISTEREDCLIENTS SET CLIENTIDHASH = " + cli.GetHashCode() +
                                                                " WHERE CLIENTID = '" + cli + "';";
                    command = new FirebirdSql.Data.FirebirdClient.FbCommand(updateCommandRegisteredClients, conn);
                    command.ExecuteNonQuery();
                }

                //Create column allow locking first
                //Insert trigger for table
                string createcolumnallowlocking = "ALTER TABLE MAXCOUNT ADD ALLOWLOCKING SMALLINT;";
                // This ALTER has no column check. On a database that already has ALLOWLOCKING it
                // throws, and the catch then skips LOGTABLE, the triggers and the grant. The
                // UPDATE turns locking on for every MAXCOUNT row, and the triggers test that value
                // before they log anything.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(createcolumnallowlocking, conn);
                command.ExecuteNonQuery();
                string updatecolumn = "UPDATE MAXCOUNT SET ALLOWLOCKING = 1;";
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(updatecolumn, conn);
                command.ExecuteNonQuery();

                // create the logging table
                string createcommand = @"CREATE TABLE LOGTABLE ( " +                                
                                         "CHANGEDATE TIMESTAMP, " +
                                         "SUBJECT VARCHAR(300) CHARACTER SET UTF8 COLLATE UTF8, " +
                                         "FOLDERTYPE VARCHAR(254) CHARACTER SET UTF8 COLLATE UTF8, " + 
                                         "OID CHAR(36) CHARACTER SET UTF8 COLLATE UTF8, " +
                                         "USERNAME VARCHAR(520) CHARACTER SET UTF8 COLLATE UTF8, " + 
                                         "DOINGACTION VARCHAR(20) CHARACTER SET UTF8 COLLATE UTF8, " + 
                                         "LASTMODIFIED TIMESTAMP);";
                // Each LOGTABLE row records when (CHANGEDATE), what (SUBJECT, FOLDERTYPE, OID),
                // who (USERNAME), the action (DOINGACTION) and the item's LASTMODIFIED value.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(createcommand, conn);
                command.ExecuteNonQuery();

                // create the triggers
                string insertTrigger = @"CREATE TRIGGER LOG_SYNCRONIZABLEITEM FOR ""SyncronizableItem"" " + Environment.NewLine +
                                         "ACTIVE AFTER " +
                                         "UPDATE " + Environment.NewLine +
                                         "POSITION 1 " + Environment.NewLine +
                                         "AS " + Environment.NewLine +
                                         "DECLARE VARIABLE UTCVALUE SMALLINT; " + Environment.NewLine +
                                         "DECLARE VARIABLE UTCTIME TIMESTAMP; " + Environment.NewLine +
                                         "DECLARE VARIABLE SUBJECT VARCHAR(300); " + Environment.NewLine +
                                         "DECLARE VARIABLE USERNAME VARCHAR(520); " + Environment.NewLine +
                                         "DECLARE VARIABLE FOLDERTYPE VARCHAR(254); " + Environment.NewLine +
                                         "DECLARE VARIABLE ALLOWLOCKING SMALLINT; " + Environment.NewLine +
                                         "BEGIN " + Environment.NewLine +  
                                         "SELECT UTCVALUE FROM MAXCOUNT INTO :UTCVALUE; " + Environment.NewLine +
                                         "UTCTIME = DATEADD(HOUR, UTCVALUE, CURRENT_TIMESTAMP); " + Environment.NewLine +
                                         "SELECT CLIENTINFORMATION FROM REGISTEREDCLIENTS WHERE CLIENTIDHASH = NEW.SYNC_SOURCE " +
                                            "INTO :USERNAME; " + Environment.NewLine +
                                         "SELECT ALLOWLOCKING FROM MAXCOUNT INTO :ALLOWLOCKING; " + Environment.NewLine+
                                         "SELECT \"TypeName\" FROM \"XPObjectType\" AS A INNER JOIN \"SyncronizableItem\" AS B " +
	                                       "ON A.OID = B.\"ObjectType\" WHERE B.OID = NEW.OID INTO :FOLDERTYPE; " + Environment.NewLine +
                                         "IF(:FOLDERTYPE = 'BLL.FolderApptItem' OR :FOLDERTYPE = 'BLL.FolderTaskItem') THEN " + Environment.NewLine +
                                         "SELECT \"Subject\" FROM \"FolderItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                         "IF(:FOLDERTYPE = 'BLL.FolderContactItem') THEN " + Environment.NewLine +
                                         "SELECT \"Lastname\" FROM \"FolderContactItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                         "IF(:FOLDERTYPE = 'BLL.FolderNoteItem') THEN " + Environment.NewLine +
                                         "SELECT \"Description\" FROM \"FolderItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                         "IF(ALLOWLOCKING = 1)THEN  " + Environment.NewLine +
                                         "BEGIN " + Environment.NewLine +   
                                         "IF(UPDATING AND NEW.\"GCRecord\" IS NULL)THEN " + Environment.NewLine +
		                                 "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                 "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'UPDATE', NEW.SFLASTMODIFIED); " + Environment.NewLine +
		                                 "IF(UPDATING AND NEW.\"GCRecord\" IS NOT NULL)THEN " + Environment.NewLine
		                                 + "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                 "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'DELETE', NEW.SFLASTMODIFIED); " + Environment.NewLine +
                                         "END " + Environment.NewLine +
                                         "END;";
                // LOG_SYNCRONIZABLEITEM fires after each update of SyncronizableItem. When
                // ALLOWLOCKING is 1 it logs an UPDATE row, or a DELETE row once XPO's GCRecord
                // marker is set. CHANGEDATE is CURRENT_TIMESTAMP shifted by MAXCOUNT.UTCVALUE
                // hours; for example, UTCVALUE -2 at 14:00 gives 12:00. USERNAME comes from
                // REGISTEREDCLIENTS through CLIENTIDHASH = SYNC_SOURCE. SUBJECT is read from
                // Subject, Lastname or Description, depending on the item's XPO type name.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(insertTrigger, conn);
                command.ExecuteNonQuery();

                string insertTriggerApppt = @"CREATE TRIGGER LOG_FOLDERCONTACTITEM FOR ""FolderContactItem"" " + Environment.NewLine +
                                        "ACTIVE AFTER " +
                                        "INSERT OR UPDATE " +
                                        "POSITION 1 " + Environment.NewLine +
                                        "AS " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCVALUE SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCTIME TIMESTAMP; " + Environment.NewLine +
                                        "DECLARE VARIABLE SUBJECT VARCHAR(300); " + Environment.NewLine +
                                        "DECLARE VARIABLE USERNAME VARCHAR(520); " + Environment.NewLine +
                                        "DECLARE VARIABLE FOLDERTYPE VARCHAR(254); " + Environment.NewLine +
                                        "DECLARE VARIABLE ALLOWLOCKING SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE LASTMODIFIED TIMESTAMP; " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "SELECT UTCVALUE FROM MAXCOUNT INTO :UTCVALUE; " + Environment.NewLine +
                                        "UTCTIME = DATEADD(HOUR, UTCVALUE, CURRENT_TIMESTAMP); " + Environment.NewLine +
	                                    "SELECT CLIENTINFORMATION FROM REGISTEREDCLIENTS WHERE CLIENTIDHASH = NEW.SYNC_SOURCE " +
                                           "INTO :USERNAME; " + Environment.NewLine +
                                        "SELECT \"Lastname\" FROM \"FolderContactItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                        "SELECT ALLOWLOCKING FROM MAXCOUNT INTO :ALLOWLOCKING; " + Environment.NewLine+
                                        "SELECT \"TypeName\" FROM \"XPObjectType\" AS A INNER JOIN \"SyncronizableItem\" AS B " +
	                                        "ON A.OID = B.\"ObjectType\" WHERE B.OID = NEW.OID INTO :FOLDERTYPE; " + Environment.NewLine+
                                        "SELECT \"Created\" FROM \"SyncronizableItem\" WHERE OID = NEW.OID INTO :LASTMODIFIED; " + Environment.NewLine +
                                        "IF(ALLOWLOCKING = 1)THEN  " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +  
                                        "IF(INSERTING)THEN " + Environment.NewLine +
		                                "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'INSERT', :LASTMODIFIED); " + Environment.NewLine +
		                                "IF(UPDATING AND OLD.\"Lastname\" <> NEW.\"Lastname\") THEN " + Environment.NewLine +
		                                "UPDATE LOGTABLE SET SUBJECT = NEW.\"Lastname\" WHERE OID = NEW.OID; " + Environment.NewLine +
                                        "END " + Environment.NewLine +
                                        "END;";
                // Creates LOG_FOLDERCONTACTITEM on FolderContactItem. On insert it logs an INSERT
                // row with the contact's Lastname as SUBJECT and the SyncronizableItem's Created
                // value as LASTMODIFIED. On update it rewrites SUBJECT in every log row for that
                // OID, but only when Lastname actually changed.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(insertTriggerApppt, conn);
                command.ExecuteNonQuery();

                string insertTriggerContact = @"CREATE TRIGGER LOG_FOLDERAPPTITEM FOR ""FolderApptItem"" " + Environment.NewLine +
                                        "ACTIVE AFTER " +
                                        "INSERT OR UPDATE " +
                                        "POSITION 1 " + Environment.NewLine +
                                        "AS " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCVALUE SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCTIME TIMESTAMP; " + Environment.NewLine +
                                        "DECLARE VARIABLE SUBJECT VARCHAR(300); " + Environment.NewLine +
                                        "DECLARE VARIABLE USERNAME VARCHAR(520); " + Environment.NewLine +
                                        "DECLARE VARIABLE FOLDERTYPE VARCHAR(254); " + Environment.NewLine +
                                        "DECLARE VARIABLE ALLOWLOCKING SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE LASTMODIFIED TIMESTAMP; " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "SELECT UTCVALUE FROM MAXCOUNT INTO :UTCVALUE; " + Environment.NewLine +
                                        "UTCTIME = DATEADD(HOUR, UTCVALUE, CURRENT_TIMESTAMP); " + Environment.NewLine +
	                                    "SELECT CLIENTINFORMATION FROM REGISTEREDCLIENTS WHERE CLIENTIDHASH = NEW.SYNC_SOURCE " +
                                           "INTO :USERNAME; " + Environment.NewLine +
                                        "SELECT \"Subject\" FROM \"FolderItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                        "SELECT ALLOWLOCKING FROM MAXCOUNT INTO :ALLOWLOCKING; " + Environment.NewLine+
                                        "SELECT \"TypeName\" FROM \"XPObjectType\" AS A INNER JOIN \"SyncronizableItem\" AS B " +
	                                        "ON A.OID = B.\"ObjectType\" WHERE B.OID = NEW.OID INTO :FOLDERTYPE; " + Environment.NewLine+
                                        "SELECT \"Created\" FROM \"SyncronizableItem\" WHERE OID = NEW.OID INTO :LASTMODIFIED; " + Environment.NewLine +
                                        "IF(ALLOWLOCKING = 1)THEN  " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +  
                                        "IF(INSERTING)THEN " + Environment.NewLine +
		                                "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'INSERT', :LASTMODIFIED); " + Environment.NewLine +
		                                "IF(UPDATING) THEN " + Environment.NewLine +
		                                "UPDATE LOGTABLE SET SUBJECT = :SUBJECT WHERE OID = NEW.OID; " + Environment.NewLine +
                                        "END " + Environment.NewLine +
                                        "END; ";
                // Creates LOG_FOLDERAPPTITEM on FolderApptItem. INSERT rows take
                // FolderItem.Subject, and every update rewrites SUBJECT in that item's log rows,
                // whether or not the subject changed.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(insertTriggerContact, conn);
                command.ExecuteNonQuery();

                string insertTriggerTask = @"CREATE TRIGGER LOG_FOLDERNOTEITEM FOR ""FolderNoteItem"" " + Environment.NewLine +
                                        "ACTIVE AFTER " +
                                        "INSERT OR UPDATE " +
                                        "POSITION 1 " + Environment.NewLine +
                                        "AS " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCVALUE SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCTIME TIMESTAMP; " + Environment.NewLine +
                                        "DECLARE VARIABLE SUBJECT VARCHAR(300); " + Environment.NewLine +
                                        "DECLARE VARIABLE USERNAME VARCHAR(520); " + Environment.NewLine +
                                        "DECLARE VARIABLE FOLDERTYPE VARCHAR(254); " + Environment.NewLine +
                                        "DECLARE VARIABLE ALLOWLOCKING SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE LASTMODIFIED TIMESTAMP; " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "SELECT UTCVALUE FROM MAXCOUNT INTO :UTCVALUE; " + Environment.NewLine +
                                        "UTCTIME = DATEADD(HOUR, UTCVALUE, CURRENT_TIMESTAMP); " + Environment.NewLine +
                                        "SELECT CLIENTINFORMATION FROM REGISTEREDCLIENTS WHERE CLIENTIDHASH = NEW.SYNC_SOURCE " +
                                           "INTO :USERNAME; " + Environment.NewLine +
                                        "SELECT \"Description\" FROM \"FolderItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                        "SELECT ALLOWLOCKING FROM MAXCOUNT INTO :ALLOWLOCKING; " + Environment.NewLine +
                                        "SELECT \"TypeName\" FROM \"XPObjectType\" AS A INNER JOIN \"SyncronizableItem\" AS B " +
	                                        "ON A.OID = B.\"ObjectType\" WHERE B.OID = NEW.OID INTO :FOLDERTYPE; " + Environment.NewLine +
                                        "SELECT \"Created\" FROM \"SyncronizableItem\" WHERE OID = NEW.OID INTO :LASTMODIFIED; " + Environment.NewLine +
                                        "IF(ALLOWLOCKING = 1)THEN  " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +  
                                        "IF(INSERTING)THEN " + Environment.NewLine +
		                                "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'INSERT', :LASTMODIFIED); " + Environment.NewLine +
		                                "IF(UPDATING) THEN " + Environment.NewLine +
		                                "UPDATE LOGTABLE SET SUBJECT = :SUBJECT WHERE OID = NEW.OID; " + Environment.NewLine +
                                        "END " + Environment.NewLine +
                                        "END;";
                // Creates LOG_FOLDERNOTEITEM on FolderNoteItem, which reads the subject from
                // FolderItem.Description. Inserts and updates are handled as in the appointment
                // trigger.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(insertTriggerTask, conn);
                command.ExecuteNonQuery();

                string insertTriggerNote = @"CREATE TRIGGER LOG_FOLDERTASKITEM FOR ""FolderTaskItem"" " + Environment.NewLine +
                                        "ACTIVE AFTER " +
                                        "INSERT OR UPDATE " +
                                        "POSITION 1 " + Environment.NewLine +
                                        "AS " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCVALUE SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE UTCTIME TIMESTAMP; " + Environment.NewLine +
                                        "DECLARE VARIABLE SUBJECT VARCHAR(300); " + Environment.NewLine +
                                        "DECLARE VARIABLE USERNAME VARCHAR(520); " + Environment.NewLine +
                                        "DECLARE VARIABLE FOLDERTYPE VARCHAR(254); " + Environment.NewLine +
                                        "DECLARE VARIABLE ALLOWLOCKING SMALLINT; " + Environment.NewLine +
                                        "DECLARE VARIABLE LASTMODIFIED TIMESTAMP; " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +
                                        "SELECT UTCVALUE FROM MAXCOUNT INTO :UTCVALUE; " + Environment.NewLine +
                                        "UTCTIME = DATEADD(HOUR, UTCVALUE, CURRENT_TIMESTAMP); " + Environment.NewLine +
	                                    "SELECT CLIENTINFORMATION FROM REGISTEREDCLIENTS WHERE CLIENTIDHASH = NEW.SYNC_SOURCE " +
                                           "INTO :USERNAME; " + Environment.NewLine +
                                        "SELECT \"Subject\" FROM \"FolderItem\" WHERE OID = NEW.OID INTO :SUBJECT; " + Environment.NewLine +
                                        "SELECT ALLOWLOCKING FROM MAXCOUNT INTO :ALLOWLOCKING; " + Environment.NewLine+
                                        "SELECT \"TypeName\" FROM \"XPObjectType\" AS A INNER JOIN \"SyncronizableItem\" AS B " +
	                                        "ON A.OID = B.\"ObjectType\" WHERE B.OID = NEW.OID INTO :FOLDERTYPE; " + Environment.NewLine+
                                        "SELECT \"Created\" FROM \"SyncronizableItem\" WHERE OID = NEW.OID INTO :LASTMODIFIED; " + Environment.NewLine +
                                        "IF(ALLOWLOCKING = 1)THEN  " + Environment.NewLine +
                                        "BEGIN " + Environment.NewLine +  
                                        "IF(INSERTING)THEN " + Environment.NewLine +
		                                "INSERT INTO LOGTABLE (CHANGEDATE, SUBJECT, FOLDERTYPE, OID, USERNAME, DOINGACTION, LASTMODIFIED) " + Environment.NewLine +
		                                "VALUES (:UTCTIME, :SUBJECT, :FOLDERTYPE, NEW.OID, :USERNAME, 'INSERT', :LASTMODIFIED); " + Environment.NewLine +
		                                "IF(UPDATING) THEN " + Environment.NewLine +
		                                "UPDATE LOGTABLE SET SUBJECT = :SUBJECT WHERE OID = NEW.OID; " + Environment.NewLine +
                                        "END " + Environment.NewLine +
                                        "END;";
                // Creates LOG_FOLDERTASKITEM on FolderTaskItem, with FolderItem.Subject as the
                // subject. ImportServerDatabase switches all five LOG_ triggers off and on by
                // these exact names.
                command = new FirebirdSql.Data.FirebirdClient.FbCommand(insertTriggerNote, conn);
                command.ExecuteNonQuery();

                // grant all rights to pimerorole
                datalayer.GrantAllTo("PIMEROROLE", loginSession.DbName);
            } catch (Exception exc) {
                // Every failure from opening the connection onward ends here and is only traced,
                // so CreateNewData carries on either way.
                Tracer.WriteLine("Can not update to 4.4 - Error by adding logtablesystem \r\n" + exc.ToString(), Tracer.MessageTypes.Error);
            } finally {
                if (conn.State != System.Data.ConnectionState.Closed) {
                    conn.Close();
                }
            }
            
        }

		/// <summary>
		/// Inserts the version digits before the extension: "5.5" loses its dot to give 55, so
		/// DATA.FDB becomes DATA_55.FDB. Only the last dot counts, so A.B.FDB gives A.B_55.FDB. A
		/// name without any dot makes LastIndexOf return -1, and Substring then throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static string VersionateDbName(string newDbName) {

			string versionString = "5.5".Replace(".", "");
			
			string extension = Path.GetExtension(newDbName);
			newDbName = newDbName.Substring(0, newDbName.LastIndexOf("."));
			newDbName = newDbName + "_" + versionString;
			newDbName += extension;
			
			return newDbName;
		}

		private static void CreateDatabaseAlias(string dbFullPath, string databaseName) {

			// A positive exit code from AliasHelper is treated as failure and stops CreateNewData
			// with an exception. Zero or negative codes count as success.
			// The server reads the path as it is: the data dir's backslashes become the system's separator.
			dbFullPath = dbFullPath.Replace('\\', Path.DirectorySeparatorChar);
			// The arguments are the bare database name followed by the full path in quotes, so a
			// path containing spaces stays one argument. On Windows the separator replacement
			// above leaves the path unchanged.
			int i = ProcessHelper.StartProcess("AliasHelper", databaseName + " \"" + dbFullPath + "\"");
			if ( i > 0 ) {
				Tracer.WriteLine("Could not create database alias. Giving up.", Tracer.MessageTypes.Error);
				throw new Exception("Could not create database alias");
			}
		}

		// not used / required
		private static void FirebirdServer() {
			
			// Runs a setup file from the application's startup folder in silent mode, installing
			// into a folder under Program Files, then polls with DoEvents until it exits. A
			// missing setup file is traced and ignored, and the exit code is never read.
			try {
				string firebirdPath = Path.Combine(Application.StartupPath, "Firebird-2.0.5.13206_1_win32.exe"); 
				if ( ! File.Exists(firebirdPath) ) {
					Tracer.WriteLine("Can not install firebird server. No setup file at " + firebirdPath, Tracer.MessageTypes.FailureAudit);
					return;
				}

				string programDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				System.Diagnostics.Process process = new System.Diagnostics.Process();
				process.StartInfo.FileName = firebirdPath;
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.Arguments = @"/SILENT /NOICONS /DIR=""" + programDir + @"\Firebird\Firebird_2_0"" /COMPONENTS=""ServerComponent,ServerComponent\SuperServerComponent,DevAdminComponent,ClientComponent"" /NOGDS32";
				process.StartInfo.ErrorDialog = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.RedirectStandardOutput  = true;
				process.StartInfo.RedirectStandardError   = true;
				process.Start();
				while ( process.HasExited == false ) {
					Application.DoEvents();
				}
			} catch (Exception exc) {
				Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
			}
		}

		/// <summary>
		/// Copies all rows of a client database, located through the session file in sourceDir,
		/// into the current database of App.Instance.DataLayer. The steps run in order: open both
		/// connections, switch triggers off and commit, clear tables, check that every current
		/// table is on the import list, copy table by table, switch triggers back on, fix the
		/// MobileItem generator and commit. Any failure is traced and rethrown, and the second
		/// transaction is then never committed.
		/// </summary>
		public static void ImportClientDatabase(string sourceDir, decimal sourceVersion) {

			// get connection data from the external database
            LoginSession source = LoginSession.ReadSessionFromFile(Path.Combine(sourceDir, "session"));
			// When no branch below applies, the string stays empty and opening connOld fails.
			string sourceConnection_str = "";
			// new Decimal(46, 0, 0, false, 1) is 46 with a scale of one, so 4.6. Sources up to 4.6
			// are opened with the ISO8859_1 charset, above 4.6 up to 5.1 with UTF8, and from 5.2 on the
			// stored connection string is used as written. A version strictly between 5.1 and 5.2
			// (for example 5.15) matches no branch and leaves the connection string empty.
			if ( sourceVersion <= new Decimal(46, 0, 0, false, 1) ) {
				sourceConnection_str = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=ISO8859_1", source.DbUserLogin, source.DbUserPassword, source.DbName);
			} else if ( sourceVersion <= new Decimal(51, 0, 0, false, 1) ) {
                sourceConnection_str = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8", source.DbUserLogin, source.DbUserPassword, source.DbName);
			} else if ( sourceVersion >= new Decimal(52, 0, 0, false, 1) ) {
                sourceConnection_str = source.DbConnectionString;
			}

			FirebirdSql.Data.FirebirdClient.FbConnection connCurrent = null;
			FirebirdSql.Data.FirebirdClient.FbConnection connOld = null;
			FirebirdSql.Data.FirebirdClient.FbTransaction transCurrent = null;

			try {

				// The cast requires the app's current data layer to be a FirebirdServerDataLayer;
				// anything else throws InvalidCastException before any connection opens.
				FirebirdServerDataLayer dataLayer = (FirebirdServerDataLayer)App.Instance.DataLayer;
				connCurrent = new FirebirdSql.Data.FirebirdClient.FbConnection(dataLayer.GetUserConnectionString_UTF8()); 
				connCurrent.Open();
				// Changes to the target run in transactions on connCurrent, while the source
				// connection only reads.
				transCurrent = connCurrent.BeginTransaction();
					
				connOld  = new FirebirdSql.Data.FirebirdClient.FbConnection(sourceConnection_str); 
				connOld.Open();

				// disable triggers due to copy throug all
				FirebirdSql.Data.FirebirdClient.FbCommand commandC = null;
				// The trigger switches run in their own transaction, committed before any data
				// changes, so the deletes and inserts below run with those triggers inactive. If
				// the import fails later, that commit has already happened and the triggers stay
				// inactive.
				for ( int i = 1; i <= 34; i++ ) {
					commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER lasteditdate_insert" + i + " INACTIVE", connCurrent, transCurrent);
					commandC.ExecuteNonQuery();
				}
				// used in Datalayer
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CATEGORY INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_APPTFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_TASKFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CONTACTFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_NOTEFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				// these already existed
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_FOLDER INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_PHONENUMBERTYPE INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_SYNCRONIZABLEITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
		        commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_XPOBJECTTYPE INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
				transCurrent.Commit();

				// truncate table to get empty tables
				transCurrent = connCurrent.BeginTransaction();
				// Child rows go before root rows in Category and Folder, and the folder-type
				// tables are cleared before Folder. Tables not cleared here, such as User or
				// Group, must already be empty, or the per-table check below throws.
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Category\" where \"Category\".\"Parent\" is not null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Category\" where \"Category\".\"Parent\" is null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"ApptFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"ContactFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"NoteFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"TaskFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Folder\" where \"Folder\".\"Parent\" is not null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Folder\" where \"Folder\".\"Parent\" is null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"SyncronizableItem\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"XPObjectType\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"MAXCOUNT\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"ANCHOR\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"CLIENTBATCHTABLE\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"METAGUID\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"SYNCSTATS\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"PhoneNumberType\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();

				// copy the tables
				string[] tables = new string[] { 
                    "XPObjectType", "SyncronizableItem", "User", "Folder", "ApptFolder", "ContactFolder", "CustomField", 
                    "FolderItem", "FolderRecurItem", "FolderContactItem", "FolderApptItem", "FolderNoteItem", "FolderTaskItem", 
                    "Group", "NoteFolder", "TaskFolder", "UserReminder", "PhoneNumberType", "Category", "CustomValue", 
                    "FolderApptItemItems_Ap_DFF0F5F4", "FolderContactItemConta_FE4F38FC", "FolderContactItemItems_E07C250E", 
                    "FolderItemFolderItems__0D3753B0", "FolderRight", "GroupRight", "NoteFolderFolders_Fold_801F169E", 
                    "PhoneNumber", "TaskFolderFolders_Fold_207F1058", "UserApptReminder", "UserRight", "UserTaskReminder", 
                    "UserUsers_GroupGroups", "ContactFilter",
                    // tombstone tables added 460250
                    "A0D3753B0_TOMBSTONE", "A207F1058_TOMBSTONE", "A801F169E_TOMBSTONE", "ADFF0F5F4_TOMBSTONE", "AE07C250E_TOMBSTONE", 
                    "AFE4F38FC_TOMBSTONE", "APPTFOLDER_TOMBSTONE", "CATEGORY_TOMBSTONE", "CONTACTFILTER_TOMBSTONE", "CONTACTFOLDER_TOMBSTONE", 
                    "CUSTOMFIELD_TOMBSTONE", "CUSTOMVALUE_TOMBSTONE", "FOLDERAPPTITEM_TOMBSTONE", "FOLDERCONTACTITEM_TOMBSTONE", "FOLDERITEM_TOMBSTONE", 
                    "FOLDERNOTEITEM_TOMBSTONE", "FOLDERRECURITEM_TOMBSTONE", "FOLDERRIGHT_TOMBSTONE", "FOLDERTASKITEM_TOMBSTONE", "FOLDER_TOMBSTONE", 
                    "GROUPRIGHT_TOMBSTONE", "GROUP_TOMBSTONE", "NOTEFOLDER_TOMBSTONE", "PHONENUMBERTYPE_TOMBSTONE", "PHONENUMBER_TOMBSTONE", 
                    "SYNCRONIZABLEITEM_TOMBSTONE", "TASKFOLDER_TOMBSTONE", "USERAPPTREMINDER_TOMBSTONE", "USERREMINDER_TOMBSTONE", "USERRIGHT_TOMBSTONE", 
                    "USERTASKREMINDER_TOMBSTONE", "USERUSERS_GROUPGROUPS_TOMBSTONE", "USER_TOMBSTONE", "XPOBJECTTYPE_TOMBSTONE", 
                    // sync framework tables
                    // tables that were added in 16.05, 16.12 and 460219, 460241, 460245, 460250
                    "ANCHOR", "CLIENTBATCHTABLE", "MAXCOUNT", "METAGUID", "SYNCSTATS", 
					// mobile device management tables added in 470313
					"MobileDevice", "MobileItem"
			    };

				// make sure, that every exported table has a new table to import into
				List<string> currentTables = GetCurrentTables(connCurrent, transCurrent);
				// Every table in the current database must appear in tables, so a table added to
				// the schema makes the import throw until it is listed here. Names compare exactly
				// and case-sensitively, so a quoted mixed-case name such as XPObjectType must be
				// listed with the same case.
				List<string> exportedTables = new List<string>(tables);
				foreach ( string exTable in currentTables ) {
					if ( ! exportedTables.Contains(exTable) ) {
						throw new Exception("UPDATE ERROR: Table '" + exTable + "' will not be importetd.");
					}
				}
				
				// Tables are filled one by one in list order, all inside the one open transaction.
				foreach ( string tableName in tables ) {
					// add all values to the new table
					FirebirdSql.Data.FirebirdClient.FbDataAdapter new_adapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
					new_adapter.SelectCommand = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM \"" + tableName + "\"", connCurrent, transCurrent);
					// The command builder attaches itself to new_adapter and generates the INSERT
					// command that Update uses, so it needs no variable of its own.
					new FirebirdSql.Data.FirebirdClient.FbCommandBuilder(new_adapter);

					DataSet new_ds = new DataSet();
					new_adapter.Fill(new_ds);
					new_ds.Tables[0].TableName = tableName;
					// After the deletes above the target has to be empty. Any existing row aborts
					// the whole import, so old and imported data are never mixed.
					if ( new_ds.Tables[0].Rows.Count > 0 ) {
						Tracer.WriteLine("Import into not empty table: " + tableName, Tracer.MessageTypes.Error);
						throw new Exception("Import into not empty table: " + tableName);
					}

					// get old values
					string selectString = "SELECT * FROM \"" + tableName + "\"";
					// Folder and Category rows are read in ORDERCOL order, with Parent as the
					// tie-breaker.
					if ( tableName == "Folder" || tableName == "Category") {
						selectString += " ORDER BY ORDERCOL, \"Parent\"";
					}
					FirebirdSql.Data.FirebirdClient.FbDataAdapter old_adapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(selectString, connOld);
					DataSet old_ds = null;
					try {
						old_ds = new DataSet();
						old_adapter.Fill(old_ds, tableName);

					} catch ( Exception ) {
						old_ds = null;
						Tracer.WriteLine("Table '" + tableName + "' does not exist or can not be opened for import.", Tracer.MessageTypes.Warning);
						// A source table that cannot be read, such as one the source version never
						// had, is skipped with a warning, and its target stays empty.
						continue;
					}
					
					// When the target has ORDERCOL, the rows are taken in the repaired ORDERCOL
					// order through the DefaultView sort. This replaces the SQL ordering for
					// Folder and Category.
					if ( new_ds.Tables[0].Columns.Contains("ORDERCOL") ) {
						// ensure that ordercol values are ok
						FirebirdServerDataLayer.CheckRepairOrderColValues(old_ds);
						old_ds.Tables[0].DefaultView.Sort = "ORDERCOL";
					}

					// first copy all data
					int counter = 0;
					foreach ( DataRowView drv in old_ds.Tables[0].DefaultView ) {
						DataRow rowOld = drv.Row;
						try {
							// copy row
							DataRow rowNew = new_ds.Tables[0].NewRow();
							foreach ( DataColumn column in rowNew.Table.Columns ) {
								// Copies by column name. Target columns missing in the source keep
								// the new row's defaults, and source columns missing in the target
								// are dropped.
								if ( rowOld.Table.Columns.Contains(column.ColumnName) ) {
									rowNew[column] = rowOld[column.ColumnName];
								}
							}
							new_ds.Tables[0].Rows.Add(rowNew);
							
							// sometimes, this import rutine was to fast, so responsibility
							// of the app is broken in long running xpobjects imports... solve
							// that by giving some timie back to the app, but not to often
							// bc this is the critical import part
							counter++;
							// counter % 20 yields to the UI after rows 20, 40, 60 and so on.
							if ( (counter % 20) == 0 ) {
								Application.DoEvents();
							}
						} catch (Exception e) {
							// The failing source row is dumped to the trace, and the rethrow
							// aborts the whole import.
							Tracer.WriteLine("---> ERROR, Table: " + tableName + "DUMP:" + FirebirdServerDataLayer.DumpRow(rowOld), Tracer.MessageTypes.Error);
							throw e;
						}
					}
                    // One Update per table sends all added rows through the generated INSERT
                    // command within transCurrent.
                    new_adapter.Update(new_ds, tableName);
				}

			    // enable triggers due to copy throug all
			    // triggers enable statement
				for ( int i = 1; i <= 34; i++ ) {
					commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER lasteditdate_insert" + i + " ACTIVE", connCurrent, transCurrent);
					commandC.ExecuteNonQuery();
				}
                // used in Datalayer
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CATEGORY ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_APPTFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_TASKFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CONTACTFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_NOTEFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				// these already existed
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_FOLDER ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_PHONENUMBERTYPE ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_SYNCRONIZABLEITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_XPOBJECTTYPE ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();

				// set generator for tables added in 530240
                FirebirdServerDataLayer.SetCorrectGenerator(connCurrent, transCurrent, 
                    "MobileItem", "OID", "sq_MobileItem");
				
				// This one commit covers the deletes, every copied row, the triggers switched back
				// on and the generator fix. If any table fails, nothing from the copy phase is
				// committed.
				transCurrent.Commit();

			} catch ( Exception e ) {

				// The exception is rethrown after tracing so that the caller sees the failure, and
				// the finally closes both connections either way.
				Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error);
				throw e;

			} finally {
				if ( connCurrent != null ) {
					connCurrent.Close();
				}
				if ( connOld != null ) {
					connOld.Close();
				}
			}

			return;
		}

		/// <summary>
		/// This is the server-side counterpart of ImportClientDatabase, with the same steps and
		/// rules. It adds the five LOG_ triggers, the LOGTABLE and REGISTEREDCLIENTS tables and the
		/// extra server tables to the process. Rows are written to the database after every copied
		/// row rather than once per table, and empty RTYPE values in the sync result tables are
		/// filled in.
		/// </summary>
		public static void ImportServerDatabase(string sourceDir, decimal sourceVersion) {

            // get connection data from the external database
            LoginSession source = LoginSession.ReadSessionFromFile(Path.Combine(sourceDir, "session"));
            string sourceConnection_str = "";
            // Same version split as the client import: 4.6 or lower uses ISO8859_1, above 4.6 up to 5.1
            // uses UTF8, and 5.2 or higher reuses the session's own connection string. Any other
            // value leaves the string empty, and opening connOld will then fail.
            if (sourceVersion <= new Decimal(46, 0, 0, false, 1)) {
                sourceConnection_str = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=ISO8859_1", source.DbUserLogin, source.DbUserPassword, source.DbName);
            } else if (sourceVersion <= new Decimal(51, 0, 0, false, 1)) {
                sourceConnection_str = String.Format("XpoProvider=Firebird;User={0};Password={1};Database={2};DataSource=127.0.0.1;Role=PIMEROROLE;ServerType=0;Charset=UTF8", source.DbUserLogin, source.DbUserPassword, source.DbName);
            } else if (sourceVersion >= new Decimal(52, 0, 0, false, 1)) {
                sourceConnection_str = source.DbConnectionString;
            }

			FirebirdSql.Data.FirebirdClient.FbConnection connCurrent = null;
			FirebirdSql.Data.FirebirdClient.FbConnection connOld = null;
			FirebirdSql.Data.FirebirdClient.FbTransaction transCurrent = null;
			
			try {
			
				// As in the client import, the current data layer must be a
				// FirebirdServerDataLayer.
				FirebirdServerDataLayer dataLayer = (FirebirdServerDataLayer)App.Instance.DataLayer;
				connCurrent = new FirebirdSql.Data.FirebirdClient.FbConnection(dataLayer.GetUserConnectionString_UTF8()); 
				connCurrent.Open();
				transCurrent = connCurrent.BeginTransaction();
				
				connOld  = new FirebirdSql.Data.FirebirdClient.FbConnection(sourceConnection_str); 
				connOld.Open();

				// disable triggers due to copy throug all
				FirebirdSql.Data.FirebirdClient.FbCommand commandC = null;
				// This is the same trigger switch as in the client import, committed before the
				// deletes.
				for ( int i = 1; i <= 34; i++ ) {
					commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER lasteditdate_insert" + i + " INACTIVE", connCurrent, transCurrent);
					commandC.ExecuteNonQuery();
				}
				// used in Datalayer
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CATEGORY INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_APPTFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_TASKFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CONTACTFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_NOTEFOLDER INACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				// these already existed
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_FOLDER INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_PHONENUMBERTYPE INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_SYNCRONIZABLEITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_XPOBJECTTYPE INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
				// LogTable triggers
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERAPPTITEM INACTIVE", connCurrent, transCurrent);
		        // The LOG_ triggers from AddServerLogging are switched off too, so copying item
		        // rows writes nothing to LOGTABLE and runs none of their lookups; LOGTABLE's own
		        // rows come from the source.
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERCONTACTITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERNOTEITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERTASKITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_SYNCRONIZABLEITEM INACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
				transCurrent.Commit();
				      
				// truncate table to get empty tables
				transCurrent = connCurrent.BeginTransaction();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Category\" where \"Category\".\"Parent\" is not null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Category\" where \"Category\".\"Parent\" is null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"ApptFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"ContactFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"NoteFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"TaskFolder\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Folder\" where \"Folder\".\"Parent\" is not null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"Folder\" where \"Folder\".\"Parent\" is null", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"SyncronizableItem\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"XPObjectType\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"CLIENTBATCHTABLE\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				// Unlike the client import, LOGTABLE and REGISTEREDCLIENTS are cleared here, while
				// ANCHOR and SYNCSTATS are neither cleared nor on the import list.
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"LOGTABLE\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"REGISTEREDCLIENTS\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"MAXCOUNT\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"METAGUID\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from \"PhoneNumberType\"", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();

				// copy the tables
				string[] tables = new string[] { 
                    "XPObjectType", "SyncronizableItem", "User", "Folder", "ApptFolder", "ContactFolder", "CustomField", 
                    "FolderItem", "FolderRecurItem", "FolderContactItem", "FolderApptItem", "FolderNoteItem", "FolderTaskItem", 
                    "Group", "NoteFolder", "TaskFolder", "UserReminder", "PhoneNumberType", "Category", "CustomValue", 
                    "FolderApptItemItems_Ap_DFF0F5F4", "FolderContactItemConta_FE4F38FC", "FolderContactItemItems_E07C250E", 
                    "FolderItemFolderItems__0D3753B0", "FolderRight", "GroupRight", "NoteFolderFolders_Fold_801F169E", 
                    "PhoneNumber", "TaskFolderFolders_Fold_207F1058", "UserApptReminder", "UserRight", "UserTaskReminder", 
                    "UserUsers_GroupGroups", "ContactFilter",
                    // tombstone tables added 460250
                    "A0D3753B0_TOMBSTONE", "A207F1058_TOMBSTONE", "A801F169E_TOMBSTONE", "ADFF0F5F4_TOMBSTONE", "AE07C250E_TOMBSTONE", 
                    "AFE4F38FC_TOMBSTONE", "APPTFOLDER_TOMBSTONE", "CATEGORY_TOMBSTONE", "CONTACTFILTER_TOMBSTONE", "CONTACTFOLDER_TOMBSTONE", 
                    "CUSTOMFIELD_TOMBSTONE", "CUSTOMVALUE_TOMBSTONE", "FOLDERAPPTITEM_TOMBSTONE", "FOLDERCONTACTITEM_TOMBSTONE", "FOLDERITEM_TOMBSTONE", 
                    "FOLDERNOTEITEM_TOMBSTONE", "FOLDERRECURITEM_TOMBSTONE", "FOLDERRIGHT_TOMBSTONE", "FOLDERTASKITEM_TOMBSTONE", "FOLDER_TOMBSTONE", 
                    "GROUPRIGHT_TOMBSTONE", "GROUP_TOMBSTONE", "NOTEFOLDER_TOMBSTONE", "PHONENUMBERTYPE_TOMBSTONE", "PHONENUMBER_TOMBSTONE", 
                    "SYNCRONIZABLEITEM_TOMBSTONE", "TASKFOLDER_TOMBSTONE", "USERAPPTREMINDER_TOMBSTONE", "USERREMINDER_TOMBSTONE", "USERRIGHT_TOMBSTONE", 
                    "USERTASKREMINDER_TOMBSTONE", "USERUSERS_GROUPGROUPS_TOMBSTONE", "USER_TOMBSTONE", "XPOBJECTTYPE_TOMBSTONE", 
                    // sync framework  (server only)
                    "LOGTABLE", "REGISTEREDCLIENTS", "CLIENTBATCHTABLE", "MAXCOUNT", "METAGUID", 
					// mobile device handling added in 470313
					"MobileDevice", "MobileItem", 
					// extra server tables added in 500
					"NOTIFICATION", "SYNCRES_APPT", "SYNCRES_CONTACT"
			    };

				// make sure, that every exported table has a new table to import into
				List<string> currentTables = GetCurrentTables(connCurrent, transCurrent);
				List<string> exportedTables = new List<string>(tables);
				foreach ( string exTable in currentTables ) {
					if ( ! exportedTables.Contains(exTable) ) {
						throw new Exception("UPDATE ERROR: Table '" + exTable + "' will not be importetd.");
					}
				}
				
				foreach ( string tableName in tables ) {

					// add all values to the new table
					FirebirdSql.Data.FirebirdClient.FbDataAdapter new_adapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter();
					new_adapter.SelectCommand = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM \"" + tableName + "\"", connCurrent, transCurrent);
					new FirebirdSql.Data.FirebirdClient.FbCommandBuilder(new_adapter);

					DataSet new_ds = new DataSet();
					new_adapter.Fill(new_ds);
					new_ds.Tables[0].TableName = tableName;
					if ( new_ds.Tables[0].Rows.Count > 0 ) {
						Tracer.WriteLine("Import into not empty table: " + tableName, Tracer.MessageTypes.Error);
						throw new Exception("Import into not empty table: " + tableName);
					}

					// get old values
					string selectString = "SELECT * FROM \"" + tableName + "\"";
					if ( tableName == "Folder" || tableName == "Category") {
						selectString += " ORDER BY ORDERCOL, \"Parent\"";
					}
					FirebirdSql.Data.FirebirdClient.FbDataAdapter old_adapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(selectString, connOld);
					DataSet old_ds = null;
					try {
						old_ds = new DataSet();
						old_adapter.Fill(old_ds, tableName);

					} catch ( Exception ) {
						old_ds = null;
						Tracer.WriteLine("Table '" + tableName + "' does not exist or can not be opened for import.", Tracer.MessageTypes.Warning);
						continue;
					}
					
					if ( new_ds.Tables[0].Columns.Contains("ORDERCOL") ) {
						// ensure that ordercol values are ok
						FirebirdServerDataLayer.CheckRepairOrderColValues(old_ds);
						old_ds.Tables[0].DefaultView.Sort = "ORDERCOL";
					}

					// first copy all date
					int counter = 0;
					// Rows come from the DefaultView, so any ORDERCOL sort applies. Update is
					// called after every added row, and each call sends only the rows added since
					// the previous call, so rows reach the database one at a time inside
					// transCurrent.
					foreach ( DataRowView drv in old_ds.Tables[0].DefaultView ) {
						DataRow rowOld = drv.Row;
						try {
							// copy row
							DataRow rowNew = new_ds.Tables[0].NewRow();
							foreach ( DataColumn column in rowNew.Table.Columns ) {
								if ( rowOld.Table.Columns.Contains(column.ColumnName) ) {
									rowNew[column] = rowOld[column.ColumnName];
								}
							}
							
							// minimal data cleaning required
							if ( tableName == "SYNCRES_APPT" || tableName == "SYNCRES_CONTACT" ) {
								// add platfrom for servers previous to 4.6 (nothing in RTYPE)
								if ( rowNew["RTYPE"]  ==  DBNull.Value ) {
									// Reading and writing RTYPE need that column in the target
									// table; without it the lookup throws and the import stops
									// with a row dump.
									rowNew["RTYPE"] = "IOS";
								}
							}
							new_ds.Tables[0].Rows.Add(rowNew);
							
							// sometimes, this import rutine was to fast, so responsibility
							// of the app is broken in long running xpobjects imports... solve
							// that by giving some timie back to the app, but not to often
							// bc this is the critical import part
							counter++;
							if ( (counter % 20) == 0 ) {
								Application.DoEvents();
							}
						} catch (Exception e) {
							Tracer.WriteLine("---> ERROR, Table: " + tableName + "DUMP:" + FirebirdServerDataLayer.DumpRow(rowOld), Tracer.MessageTypes.Error);
							throw e;
						}

						// update the data table in the db
						new_adapter.Update(new_ds, tableName);
					}
				}

			    // enable triggers due to copy throug all
			    // triggers enable statement
				for ( int i = 1; i <= 34; i++ ) {
					commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER lasteditdate_insert" + i + " ACTIVE", connCurrent, transCurrent);
					commandC.ExecuteNonQuery();
				}
                // used in Datalayer
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CATEGORY ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_APPTFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_TASKFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_CONTACTFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_NOTEFOLDER ACTIVE", connCurrent, transCurrent);
				commandC.ExecuteNonQuery();
				// these already existed
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_FOLDER ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_PHONENUMBERTYPE ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_SYNCRONIZABLEITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER DELETE_XPOBJECTTYPE ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
				// LogTable triggers
				commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERAPPTITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERCONTACTITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERNOTEITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_FOLDERTASKITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
                commandC = new FirebirdSql.Data.FirebirdClient.FbCommand("ALTER TRIGGER LOG_SYNCRONIZABLEITEM ACTIVE", connCurrent, transCurrent);
		        commandC.ExecuteNonQuery();
				
				// Commits the deletes, all rows and the re-enabled triggers together. Unlike the
				// client import, there is no generator step here.
				transCurrent.Commit();

			} catch ( Exception e ) {

				Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error);
				throw e;

			} finally {
				if ( connCurrent != null ) {
					connCurrent.Close();
				}
				if ( connOld != null ) {
					connOld.Close();
				}
			}

			return;
		}
		

		/// <summary>
		/// Lists the user tables of the current database, leaving out views (rdb$view_blr set) and
		/// system relations (rdb$system_flag other than null or 0). It runs inside the given
		/// transaction, so it sees the same state as the import.
		/// </summary>
		private static List<string> GetCurrentTables(FirebirdSql.Data.FirebirdClient.FbConnection fbconCurrent, FirebirdSql.Data.FirebirdClient.FbTransaction transe) {

			DataTable tblCurrentTables = new DataTable("Tables");
			FirebirdSql.Data.FirebirdClient.FbCommand cmd = fbconCurrent.CreateCommand();
			cmd.Transaction = transe;
			cmd.CommandText = @"select rdb$relation_name as NAME
                                    from rdb$relations
                                    where rdb$view_blr is null 
                                    and (rdb$system_flag is null or rdb$system_flag = 0)";
			tblCurrentTables.Load(cmd.ExecuteReader());
			List<string> list = new List<string>(tblCurrentTables.Rows.Count);
			foreach ( DataRow row in tblCurrentTables.Rows ) {
				// RDB$RELATION_NAME is a fixed-width CHAR column padded with spaces, so each name
				// is trimmed before comparison; "USER_TOMBSTONE   " becomes USER_TOMBSTONE.
				list.Add(row["NAME"].ToString().Trim());
			}
			return list;
		}

		/// <summary>
		/// Selects CreateNewData's branches. Standalone follows Client for database naming, user
		/// name and sync compatibility. It follows Server in registering XPO types and creating
		/// default entries, and it writes no local config.
		/// </summary>
		public enum GartarelInstallationTypes {
			Standalone,
			Client,
			Server
		}
	}
}
