using System;
using BLL.Trace;

namespace Gartarel
{
	/// <summary>
	/// Contains application startup parameters
	/// </summary>
	public class StartupArgs
	{
		/// <summary>
		/// Whether or not to allow multiple application instances
		/// </summary>
		public bool AllowMultipleInstances;

		/// <summary>
		/// Creates new StartupArgs from array of command line args
		/// </summary>
		/// <param name="args">The args</param>
		/// <returns></returns>
		internal static StartupArgs FromArgs(string[] args)
		{
			try
			{
				Tracer.WriteLine("Started with: ", Tracer.MessageTypes.Message);

				StartupArgs res = new StartupArgs();

				foreach (string s in args)
				{
					Tracer.WriteLine(string.Format("{0}\n", s), Tracer.MessageTypes.Message);

					if (s.StartsWith("-"))
					{
						// All dashes are stripped and case is ignored, so -AllowMultipleInstances,
						// --allowmultipleinstances and -allow-multiple-instances all match.
						string tmp = s.ToLower().Replace("-","").Trim();
						if (tmp == "allowmultipleinstances")
						{
							res.AllowMultipleInstances = true;
						}
					}
					else
					{
						// Any argument without a leading dash is taken as the file; if several are
						// given, the last one wins.
						res.FileToOpen = s;
					}
				}
				return res;
			}
			catch (Exception x)
			{
				// Any failure yields defaults: single instance, no file.
				Tracer.WriteLine(x.ToString(),Tracer.MessageTypes.Error);
				return new StartupArgs();
			}
		}

		/// <summary>
		/// The filename that we doubleclicked and started us with
		/// </summary>
		public string FileToOpen;
	}
}
