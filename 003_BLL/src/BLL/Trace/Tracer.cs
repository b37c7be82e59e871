namespace BLL.Trace {
	using System;

	/// <summary>
	/// The program's log: each line goes with its type and time to standard error and to System.Diagnostics.Trace.
	/// </summary>
	public static class Tracer {
		public enum MessageTypes {
			Info, Information, Message, Comment, Trace, Debug, DEBUG, Services,
			Warning, WARNING, DESIGN_VIOLATION, SILENCE,
			Error, ERROR, ERROR_MESSAGE, Exception, Bug, Failure, FailureAudit, FatalError, FATAL
		}

		private static readonly object sync = new object();

		public static void WriteLine(string message) {
			WriteLine(message, MessageTypes.Info, null);
		}

		public static void WriteLine(string message, MessageTypes type) {
			WriteLine(message, type, null);
		}

		public static void WriteLine(string message, MessageTypes type, string caption) {
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, type,
				string.IsNullOrEmpty(caption) ? "" : caption + ": ", message);
			lock (sync) {
				Console.Error.WriteLine(line);
				System.Diagnostics.Trace.WriteLine(line);
			}
		}

		/// <summary>
		/// The flag asks for the message to be shown to the user as well; a library has no window
		/// of its own, so it is logged like the others.
		/// </summary>
		public static void WriteLine(string message, MessageTypes type, bool showToUser) {
			WriteLine(message, type, null);
		}

		public static void WriteLine(Exception exception, string message, MessageTypes type) {
			WriteLine(message + Environment.NewLine + exception, type, null);
		}
	}
}
