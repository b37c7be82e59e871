// Stand-in for EWSoftware.PDI.Parser: fills VCard and VCalendar objects from text.
using EWSoftware.PDI.Objects;

namespace EWSoftware.PDI.Parser
{
    public class VCardParser
    {
        public static void ParseFromString(string text, VCard vCard)
        {
            vCard.Read(ContentLine.Read(text));
        }
    }

    public class VCalendarParser
    {
        public VCalendar VCalendar { get; private set; }

        public void ParseString(string text)
        {
            VCalendar = new VCalendar();
            ParseFromString(text, VCalendar);
        }

        public static void ParseFromString(string text, VCalendar vCalendar)
        {
            vCalendar.Read(ContentLine.Read(text));
        }
    }
}
