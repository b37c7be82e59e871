/*
 * Holds one sync run's credentials, date scope and folder choices, which the page fills from
 * request data, and tracks a running progress percentage. The divpercent_ counters split 100
 * percent into equal shares, and each performPercentStep call adds one share to currentpercent.
 */
using System;
using System.Runtime.CompilerServices;

namespace GoogleSyncService {
    public class GSyncServiceSettings {
        public String googleUsername;
        public String googlePassword;
        public String pimeroUserId;
        public String pimeroUsername;
        public String pimeroPassword;
        public DateTime scopeStartDate;
        public DateTime scopeEndDate;
        public bool noScopeStart;
        public bool noScopeEnd;
        public String googleCalendarFolder;
        public String googleContactFolder;
        public String pimeroCalendarFolder;
        public String pimeroContactFolder;

        public int divpercent_methods = 1;
        public int divpercent_folders = 1;
        public int divpercent_entries = 1;
        public int divpercent_appt_contact = 0;
        public double currentpercent = 0;

        /// <summary>
        /// Divides 100 by each counter in turn. For example, 2 enabled types, 1 method, 2 folders
        /// and 5 entries give 100/2/1/2/5 = 5 percent per step.
        /// </summary>
        private double getDivPercent() {
            return 100.0 / divpercent_appt_contact / divpercent_methods / divpercent_folders / divpercent_entries;
        }

        public String getCurrentPercent() {
            // Math.Round with no mode rounds halves to even, so 12.5 becomes "12" and 13.5 becomes
            // "14". Concatenating with the empty string turns the number into text.
            return ""+Math.Round(currentpercent, 0);
        }

        public void performPercentStep() {
            currentpercent += getDivPercent();
        }
    }
}
