// Stand-in for EWSoftware.PDI: the enumerations and the Duration value.
using System;

namespace EWSoftware.PDI
{
    public enum SpecificationVersions
    {
        None, vCard21, vCard30, vCalendar10, iCalendar20,
        Specification21 = vCard21, Specification30 = vCard30
    }

    [Flags]
    public enum PhoneTypes
    {
        None = 0, TypeHome = 1, TypeWork = 2, TypeVoice = 4, TypeFax = 8, TypeCell = 16, TypePager = 32,
        TypeCar = 64, TypeMessage = 128, TypePreferred = 256, TypeVideo = 512, TypeBBS = 1024, TypeModem = 2048,
        TypeISDN = 4096, TypePCS = 8192
    }

    [Flags]
    public enum AddressTypes
    {
        NotSpecified = 0, Domestic = 1, International = 2, Postal = 4, Parcel = 8, Home = 16, Work = 32, Preferred = 64
    }

    public struct Duration
    {
        readonly TimeSpan span;

        public Duration(TimeSpan span)
        {
            this.span = span;
        }

        public TimeSpan TimeSpan { get { return span; } }

        public override string ToString()
        {
            TimeSpan t = span.Duration();
            return (span < TimeSpan.Zero ? "-" : "") + "P" + (t.Days > 0 ? t.Days + "D" : "") + "T" + t.Hours + "H" + t.Minutes + "M" + t.Seconds + "S";
        }
    }
}
