/*
 * Reads ten positional command-line arguments, passes nine of them to a server-type data creation
 * call, and reports the outcome through the process exit code.
 */
using System;
using BLL.Trace;
using BLL.Utilities;

namespace WindowsServerConfigurator
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The first argument is parsed and discarded, but it must still read "true" or
                // "false", or parsing throws and the exit code becomes 2.
                bool.Parse(args[0]);
                string connectionStringBase = args[1];
                string sqlAuthenticationPassword = args[2];
                int authenticationMode = int.Parse(args[3]);
                int sqlPort = int.Parse(args[4]);
                string encryptionPassword = args[5];
                int lcid = int.Parse(args[6]);
                bool autoUpdateDBFromDisk = bool.Parse(args[7]);
                int defaultGridTextWrapMode = int.Parse(args[8]);
                bool deleteDatabaseIfExist = bool.Parse(args[9]);
                
                bool result = Install.CreateNewData(
                    Install.GartarelInstallationTypes.Server,
                    connectionStringBase,
                    sqlAuthenticationPassword,
                    false,
                    authenticationMode,
                    sqlPort,
                    encryptionPassword,
                    lcid,
                    autoUpdateDBFromDisk,
                    defaultGridTextWrapMode,
                    deleteDatabaseIfExist);

                // Exit code 0 means the creation call returned true, and 1 means it returned
                // false.
                Environment.ExitCode = result ? 0 : 1;
            }
            catch (Exception ex)
            {
                // Fewer than ten arguments, or a malformed number or boolean, also end here with
                // exit code 2.
                Tracer.WriteLine(ex.ToString());
                Environment.ExitCode = 2;
            }
        }
    }
}
