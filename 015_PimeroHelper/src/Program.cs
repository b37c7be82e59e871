/*
 * Reads one switch from the first argument and acts on it; for "restart" it registers Pimero.exe
 * as the mailto handler, picking the registry key by the Windows major version. Main strips the
 * switch prefix, getStartArg maps the text to the enum, and the switch statement dispatches.
 */
using System;
using System.Reflection;
using System.IO;
using Microsoft.Win32;

namespace PimeroHelper
{
    class Program
    {
        enum startArgs
        {
            restart = 0,
            showIcons,
            hideIcons,
            unknown
        }
        
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                return;//do nothing
            }
            
            // Drops the first character, so "-restart" and "/restart" both match; an empty first
            // argument makes Substring throw.
            startArgs startarg= getStartArg(args[0].Substring(1));
            switch(startarg)
            {
                case startArgs.restart: restart(); break;
                case startArgs.showIcons: showIcons(); break;
                case startArgs.hideIcons: hideIcons(); break;
                default: break;
            }
        }
        
        static void restart()
        {
            System.Version version = System.Environment.OSVersion.Version;
            if (version.Major == 5)//Win xp
            {
                FileInfo f = new FileInfo(Assembly.GetEntryAssembly().Location);
                // Pimero.exe must sit in the same folder as this helper; the quoted "%1" passes
                // the mailto link on to it.
                string value = "\"" + f.DirectoryName + "\\Pimero.exe\" \"%1\"";
                Registry.SetValue(@"HKEY_CLASSES_ROOT\mailto\shell\open\command", "", value);
            }
            if (version.Major == 6)//Vista, Win7, Win8
            {
                // Other major versions match neither check and write nothing.
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\MAILTO\UserChoice", "Progid", "Pimero.Url.mailto");
            }
        }
        
        static startArgs getStartArg(string arg)
        {
            // Matching is exact and case-sensitive; any other text yields unknown, which Main
            // ignores.
            if (arg == "restart")
            {
                return startArgs.restart;
            }
            else if (arg == "showIcons")
            {
                return startArgs.showIcons;
            }
            else if (arg == "hideIcons")
            {
                return startArgs.hideIcons;
            }
            else
            {
                return startArgs.unknown;   
            }
        }
        
        static void hideIcons()
        {
        }
        
        static void showIcons()
        {
        }
    }
}
