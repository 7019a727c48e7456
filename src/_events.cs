/*
 * Stamps TimerText at the top right of each PDF page as iTextSharp finishes it; the caller sets
 * TimerText before parsing begins.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace iTextSharpExample
{
    public class _events : iTextSharp.text.pdf.PdfPageEventHelper
    {
        private string _timerText;

        public string TimerText
        {
            get { return _timerText; }
            set { _timerText = value; }
        }

        // we override the onEndPage event
        public override void OnEndPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnEndPage(writer, document);
            //Printed Date
            Rectangle pageSize = document.PageSize;
            // The text is aligned to the page's right edge, not its margin, at height minus top
            // margin, for example 842 - 40 = 802 points on A4.
            ColumnText.ShowTextAligned(writer.DirectContent, Element.ALIGN_RIGHT, new Phrase(TimerText), pageSize.Right, pageSize.Height - document.TopMargin, 0);
        }


    }
}
