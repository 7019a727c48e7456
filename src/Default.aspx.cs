/*
 * Builds a downloadable PDF of customer orders when the button is clicked. CreatePdfReport loads
 * orders, active ordered items and per-order active totals into one DataSet linked by OrderID,
 * then binds cusDptInfo. cusDptInfo_ItemDataBound fills each order's two child repeaters from
 * those relations. The rendered repeater HTML is parsed by iTextSharp into an A4 document streamed
 * into the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web.Security;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using HTMLWorker = iTextSharp.text.html.simpleparser.HtmlWorker;

namespace iTextSharpExample
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are reassigned for every bound order row, so after binding they refer only
        /// to the last order's child repeaters.
        /// </summary>
        private Repeater rptItemList;
        private Repeater rptOrderedTotAmount;

        /// <summary>
        /// This is read once, when the type is first used; a missing CustomerOrderDetails entry
        /// makes the type fail to initialize.
        /// </summary>
        public static string strCnx = System.Configuration.ConfigurationManager.ConnectionStrings["CustomerOrderDetails"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        protected void CreatePdfReport()
        {
            OleDbConnection mCon = new OleDbConnection(strCnx);
            DataSet mDS = new DataSet();
            string strCustomer = "select * from CustomerOrder";
            OleDbCommand cmdCustomer = new OleDbCommand(strCustomer, mCon);
            OleDbDataAdapter daCustomer = new OleDbDataAdapter(cmdCustomer);
            daCustomer.Fill(mDS, "CustomerOrder");

            // This query returns one row per OrderID and sums only active items; for example,
            // active amounts 10 and 15 plus an inactive 5 give a TotalAmount of 25.
            string strOrderedTotAmount = "select OrderID,sum(Amount) As [TotalAmount] from OrderedItem where IsActive = '1' group by OrderID";
            cmdCustomer = new OleDbCommand(strOrderedTotAmount, mCon);
            OleDbDataAdapter daOrderedTotAmount = new OleDbDataAdapter(cmdCustomer);
            daOrderedTotAmount.Fill(mDS, "OrderedTotAmount");

            string strOrderedItem = "select * from OrderedItem where IsActive='1'";
            cmdCustomer = new OleDbCommand(strOrderedItem, mCon);
            OleDbDataAdapter daOrderedItem = new OleDbDataAdapter(cmdCustomer);
            daOrderedItem.Fill(mDS, "OrderedItem");

            // Adding relations also creates constraints, so duplicate OrderIDs in CustomerOrder,
            // or child OrderIDs with no matching order, make Add throw.
            DataRelation drOrderedItem = new DataRelation("CustomerOrder_OrderedItem", mDS.Tables["CustomerOrder"].Columns["OrderID"], mDS.Tables["OrderedItem"].Columns["OrderID"]);
            mDS.Relations.Add(drOrderedItem);
            mDS.Relations.Add("CustomerOrder_OrderedTotAmount", mDS.Tables["CustomerOrder"].Columns["OrderID"], mDS.Tables["OrderedTotAmount"].Columns["OrderID"]);
            // With no DataMember set, the repeater binds to the first table, CustomerOrder,
            // because it was filled first; each row raises cusDptInfo_ItemDataBound.
            cusDptInfo.DataSource = mDS;
            cusDptInfo.DataBind();

            // Clearing first keeps any buffered page output out of the PDF bytes written below.
            HttpContext.Current.Response.Clear();

            HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=iTextSharpExample.pdf");
            HttpContext.Current.Response.Charset = "";

            HttpContext.Current.Response.ContentType = "application/pdf";

            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            this.cusDptInfo.RenderControl(htmlWrite);
            StringReader reader = new StringReader(stringWrite.ToString());

            Document oDocument = new Document(iTextSharp.text.PageSize.A4, 50f, 50f, 40f, 40f);
            PdfWriter oPDFWriter = PdfWriter.GetInstance(oDocument, Response.OutputStream);
            HTMLWorker htmlparser = new HTMLWorker(oDocument);

            string strPage;

            strPage = (oPDFWriter.CurrentPageNumber - 1).ToString();

            strPage = strPage.Substring(1);


            // The header is unnumbered; the footer passes true, so iTextSharp appends the page
            // number to strPage's text.
            HeaderFooter Header = new HeaderFooter(new Phrase("My Company \n Customer Order Details"), false);
            Header.Border = 0;
            Header.Alignment = Element.ALIGN_CENTER;

            HeaderFooter Footer = new HeaderFooter(new Phrase(strPage), true);
            Footer.Border = 0;
            Footer.Alignment = Element.ALIGN_CENTER;

            oDocument.Header = Header;
            oDocument.Footer = Footer;
            oDocument.Open();
            // A report of no orders still gets its first page, which Close would otherwise refuse.
            oPDFWriter.PageEmpty = false;
            // The date is taken once, so every page shows the same month/day/year stamp.
            _events TE = new _events();
            TE.TimerText = System.DateTime.Now.ToString("MM/dd/yyyy");
            oPDFWriter.PageEvent = TE;
            htmlparser.Parse(reader);
            oDocument.NewPage();
            oDocument.Close();
            // Ending the response stops the rest of the page from being rendered into the PDF
            // download.
            Response.End();

        }

        /// <summary>
        /// Header, footer and separator items carry no data row, so only data items are bound.
        /// </summary>
        protected void cusDptInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem rptItem = e.Item;
            if (rptItem.ItemType == ListItemType.Item || rptItem.ItemType == ListItemType.AlternatingItem)
            {
                //Childrepeater
                rptItemList = (Repeater)e.Item.FindControl("rptItemList");
                DataRowView rptDataItem = (DataRowView)rptItem.DataItem;
                // The relation name must match the one added in CreatePdfReport, or CreateChildView
                // throws.
                rptItemList.DataSource = rptDataItem.CreateChildView("CustomerOrder_OrderedItem");
                rptItemList.DataBind();

                // Because the totals are grouped by OrderID, this view holds at most one total row
                // per order, or none when the order has no active items.
                rptOrderedTotAmount = (Repeater)e.Item.FindControl("rptOrderedTotAmount");
                rptOrderedTotAmount.DataSource = rptDataItem.CreateChildView("CustomerOrder_OrderedTotAmount");
                rptOrderedTotAmount.DataBind();
            }
        }

        protected void pdfReportFromDatabase_Click(object sender, EventArgs e)
        {
            CreatePdfReport();
        }


    }
}
