/*
 * Adds or replaces one alias entry in the Firebird server's aliases file, taking the alias name
 * and path from the first two arguments. Lines whose text before the first '=' trims to the alias
 * are dropped, "alias = path" is appended, the result is traced and then written back. Exits 0 on
 * success and 42 on any exception, including missing arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BLL.Trace;
using DAL;

namespace AliasHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string alias = args[0];
                string path = args[1];
                Tracer.WriteLine("Trying to create ALIAS: " + alias + " = " + path + " in " + FirebirdServerDataLayer.AliasesPath, Tracer.MessageTypes.Info);
                var lines = File.ReadAllLines(FirebirdServerDataLayer.AliasesPath, Encoding.Default);
                var result = new List<string>();
                foreach (string line in lines)
                {
                    int separator = line.IndexOf('=');
                    // Lines without '=' (blank or comment lines) are kept. The comparison is
                    // case-sensitive, so "db1 = a.fdb" is replaced for alias "db1" but kept for
                    // "DB1".
                    if (separator < 0 || line.Substring(0, separator).Trim() != alias) result.Add(line);
                }
                result.Add(alias + " = " + path);
                foreach (string line in result)
                    Tracer.WriteLine(line, Tracer.MessageTypes.Info);
                // The server sees a change of the file by its time in whole seconds: a write within
                // the second of the last one would go unseen, so it waits for the next second.
                long last = File.GetLastWriteTimeUtc(FirebirdServerDataLayer.AliasesPath).Ticks / TimeSpan.TicksPerSecond;
                while (DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond <= last) System.Threading.Thread.Sleep(50);
                File.WriteAllLines(FirebirdServerDataLayer.AliasesPath, result.ToArray(), Encoding.Default);
                Environment.Exit(0);
            }
            catch (Exception exception)
            {
                Tracer.WriteLine(exception.ToString(), Tracer.MessageTypes.Error);
                Environment.Exit(42);
            }
        }
    }
}
