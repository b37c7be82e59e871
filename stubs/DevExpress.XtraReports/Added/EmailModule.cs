// Stand-in addition for 005's EmailMemo report: the designer's grid-drawing switch (design view only).
namespace DevExpress.XtraReports.UI
{
    public partial class XtraReport
    {
        public bool DrawGrid { get; set; }
    }
}
