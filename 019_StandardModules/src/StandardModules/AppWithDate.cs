/*
 * Pairs one appointment item with a date as a single value.
 */
using System;
using BLL;

namespace StandardModules
{
    public struct AppWithDate
    {
        public FolderApptItem app;
        public DateTime date;
    }
}
