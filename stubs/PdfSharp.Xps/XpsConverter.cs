// Replacement for PdfSharp.Xps's XpsConverter (not served by any package registry): the pages of
// one fixed document of an XPS package are drawn as pictures onto the pages of a PDF file.
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfSharp.Xps
{
    public static class XpsConverter
    {
        const double Dpi = 300;

        /// <summary>
        /// Writes the fixed document number docIndex of the XPS package in xpsStream to the PDF
        /// file pdfFileName.
        /// </summary>
        public static void Convert(Stream xpsStream, string pdfFileName, int docIndex)
        {
            xpsStream.Position = 0;
            var packageUri = new Uri("pack://" + Guid.NewGuid().ToString("N") + ".xps");
            using (Package package = Package.Open(xpsStream, FileMode.Open, FileAccess.Read))
            using (var pdf = new PdfDocument())
            {
                PackageStore.AddPackage(packageUri, package);
                try
                {
                    using (var xps = new XpsDocument(package, CompressionOption.NotCompressed, packageUri.AbsoluteUri))
                    {
                        DocumentPaginator paginator = xps.GetFixedDocumentSequence().References[docIndex].GetDocument(false).DocumentPaginator;
                        for (int i = 0; i < paginator.PageCount; i++)
                            addPage(pdf, paginator.GetPage(i));
                    }
                }
                finally
                {
                    PackageStore.RemovePackage(packageUri);
                }
                pdf.Save(pdfFileName);
            }
        }

        static void addPage(PdfDocument pdf, DocumentPage xpsPage)
        {
            var bitmap = new RenderTargetBitmap((int)Math.Ceiling(xpsPage.Size.Width * Dpi / 96), (int)Math.Ceiling(xpsPage.Size.Height * Dpi / 96),
                                                Dpi, Dpi, PixelFormats.Pbgra32);
            var background = new DrawingVisual();
            using (DrawingContext context = background.RenderOpen())
                context.DrawRectangle(Brushes.White, null, new System.Windows.Rect(xpsPage.Size));
            bitmap.Render(background);
            bitmap.Render(xpsPage.Visual);

            var png = new PngBitmapEncoder();
            png.Frames.Add(BitmapFrame.Create(bitmap));
            using (var image = new MemoryStream())
            {
                png.Save(image);
                image.Position = 0;
                PdfPage page = pdf.AddPage();
                // WPF measures in 1/96 inch, PDF in points (1/72 inch).
                page.Width = XUnit.FromPoint(xpsPage.Size.Width * 72 / 96);
                page.Height = XUnit.FromPoint(xpsPage.Size.Height * 72 / 96);
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                using (XImage picture = XImage.FromStream(image))
                    graphics.DrawImage(picture, 0, 0, page.Width.Point, page.Height.Point);
            }
        }
    }
}
