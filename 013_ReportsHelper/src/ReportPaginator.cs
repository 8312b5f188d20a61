/*
 * Builds printable pages from a flow document: the document's own paginator lays out content at
 * the content band's size, and GetPage shifts each content page below the header and has
 * PrintDefinition's events draw header and footer. RefreshProperties has to run before the
 * paginator is built, because the constructor copies ContentSize as it stands. The page count
 * comes from the caller.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ReportsHelper
{
    /// <summary>
    /// Pages of a report for printing and export: each page of the flow document, placed inside
    /// the margins below the header, with the header and footer drawn by PrintDefinition's
    /// handlers.
    /// </summary>
    public class ReportPaginator : DocumentPaginator
    {
        /// <summary>
        /// pageNr is the zero-based number GetPage receives and pageAll the count given to the
        /// constructor, so showing "page 1 of 3" means adding one to pageNr.
        /// </summary>
        public delegate void DrawHeaderFooter(DrawingContext context, Rect bounds, int pageNr, int pageAll);

        /// <summary>
        /// Sizes of the printed page in pixels; RefreshProperties works out the content and the
        /// header and footer places from them.
        /// </summary>
        public class PrintDefinition
        {
            public Thickness Margins { get; set; }
            public double HeaderHeight { get; set; }
            public double FooterHeight { get; set; }
            public Size PageSize { get; set; }

            public Size ContentSize { get; private set; }
            public Rect HeaderRect { get; private set; }
            public Rect ContentRect { get; private set; }
            public Rect FooterRect { get; private set; }

            public event DrawHeaderFooter DrawHeader;
            public event DrawHeaderFooter DrawFooter;

            public void RefreshProperties()
            {
                double width = PageSize.Width - Margins.Left - Margins.Right;
                // Example: a 793.7 x 1122.5 px page with 20 px margins and a 30 px header and
                // footer leaves 753.7 x 1022.5 px of content; if margins and bands exceed the
                // page, the Size constructor throws on the negative result.
                double contentHeight = PageSize.Height - Margins.Top - Margins.Bottom - HeaderHeight - FooterHeight;
                ContentSize = new Size(width, contentHeight);
                HeaderRect = new Rect(Margins.Left, Margins.Top, width, HeaderHeight);
                ContentRect = new Rect(new Point(Margins.Left, Margins.Top + HeaderHeight), ContentSize);
                // The footer starts where the content ends, so the three bands stack without gaps;
                // in the example their tops are at 20, 50 and 1072.5.
                FooterRect = new Rect(Margins.Left, ContentRect.Bottom, width, FooterHeight);
            }

            internal void Draw(DrawingContext context, int pageNr, int pageAll)
            {
                if (DrawHeader != null)
                    DrawHeader(context, HeaderRect, pageNr, pageAll);
                if (DrawFooter != null)
                    DrawFooter(context, FooterRect, pageNr, pageAll);
            }
        }

        readonly DocumentPaginator _contentPaginator;
        readonly PrintDefinition _definition;
        readonly int _pageCount;

        public ReportPaginator(FlowDocument document, PrintDefinition definition, int pageCount)
        {
            _definition = definition;
            _pageCount = pageCount;
            _contentPaginator = ((IDocumentPaginatorSource)document).DocumentPaginator;
            // This size makes the flow text break into pages that fit between header and footer.
            _contentPaginator.PageSize = definition.ContentSize;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage contentPage = _contentPaginator.GetPage(pageNumber);

            var page = new ContainerVisual();
            var headerFooter = new DrawingVisual();
            using (DrawingContext context = headerFooter.RenderOpen())
                _definition.Draw(context, pageNumber, _pageCount);
            page.Children.Add(headerFooter);

            // The content page is laid out from the origin, so it is moved to the content band's
            // top-left; because it is added after the header/footer visual, it is drawn over it.
            var content = new ContainerVisual { Transform = new TranslateTransform(_definition.ContentRect.Left, _definition.ContentRect.Top) };
            content.Children.Add(contentPage.Visual);
            page.Children.Add(content);

            var bounds = new Rect(_definition.PageSize);
            return new DocumentPage(page, _definition.PageSize, bounds, bounds);
        }

        public override bool IsPageCountValid { get { return true; } }

        public override int PageCount { get { return _pageCount; } }

        public override Size PageSize
        {
            get { return _definition.PageSize; }
            set
            {
                _definition.PageSize = value;
                // The rectangles are refreshed before ContentSize is copied, or the content
                // paginator would keep the old size.
                _definition.RefreshProperties();
                _contentPaginator.PageSize = _definition.ContentSize;
            }
        }

        public override IDocumentPaginatorSource Source { get { return _contentPaginator.Source; } }
    }
}
