// Stand-in for the mshtml interop (Internet Explorer's document object model), of which 005's
// MailView reads the selected text of a WebBrowser. Mono's WebBrowser hands out no such document,
// so these interfaces are only there for the casts; nothing implements them.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLSelectionObject selection { get; }
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        string text { get; set; }
    }
}
