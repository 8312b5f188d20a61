/*
 * Report viewer that draws its own page header and footer. The header shows the company name,
 * followed by the vessel name unless the module is of company type, and optionally today's date at
 * the right. The footer shows configured text at the left and the page number with the page total
 * at the right. The drawing handlers are attached to the print definition when the control loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ReportsHelper.Styles;
using BaseLib;
using System.IO;

namespace ReportsHelper
{
    /// <summary>
    /// Базовый отчет с рисованным загонвком
    /// </summary>
    public partial class ReportViewerStandart : TReportViewer
    {        
        #region ShowTodayDateInHeader -> отображать дату в заголовке
        /// <summary>
        /// Отображать дату в заголовке
        /// </summary>
        public Boolean ShowTodayDateInHeader { get; set; }
        #endregion

        public ReportViewerStandart()
        {
            InitializeComponent();    
            // The date is shown by default; set this to false to leave it out of the header.
            ShowTodayDateInHeader = true;                        
            this.Loaded += ReportViewerStandart_Loaded;
        }

        #region ReportViewerStandart_Loaded()
        /// <summary>
        /// The base class attaches its own Loaded handler earlier, in its constructor, so that
        /// handler runs first and creates a new Definition; these handlers then attach to that new
        /// instance. Each load creates a fresh Definition, so the handlers are never added twice to
        /// the same one.
        /// </summary>
        protected void ReportViewerStandart_Loaded(object sender, RoutedEventArgs e)
        {
           
            this.Definition.DrawHeader+=DrawStandartHeader;
            this.Definition.DrawFooter += DrawStandartFooter;            
        }
        #endregion

        #region Рисование верхнего колонтитула
        private void DrawStandartHeader(DrawingContext context, System.Windows.Rect bounds, int pageNr, int pageAll)
        {
            //Вывод название фирмы
            FormattedText textCompany = ReportStyleManager.GetFormattedTextForFooterHeader(AppManager.CommonInfo.Module_IsTypeCompany ? AppManager.CommonInfo.CompanyName : string.Format("{0} {1}",AppManager.CommonInfo.CompanyName,AppManager.CommonInfo.VesselName));
            context.DrawText(textCompany, bounds.Location);            

            if (ShowTodayDateInHeader)
            {                
                //Вывод даты                
                FormattedText textToday = ReportStyleManager.GetFormattedTextForFooterHeader(DateTime.Today.ToShortDateString());
                // Right-aligned: x is the right edge minus the text width, so a 60-pixel-wide date
                // in bounds ending at 700 starts at 640.
                context.DrawText(textToday, new Point(bounds.Right - textToday.Width, bounds.Top));
            }
        }        
        #endregion
        #region Рисование нижнего колонтитула
        private void DrawStandartFooter(DrawingContext context, System.Windows.Rect bounds, int pageNr, int pageAll)
        {                        
            //Вывод футера
            FormattedText textFooter = ReportStyleManager.GetFormattedTextForFooterHeader(AppManager.CommonInfo.ReportFooterText);
            // Placed so the text's bottom touches the bottom of the footer area.
            context.DrawText(textFooter, new Point(bounds.Left, bounds.Bottom-textFooter.Height));            

            //Вывод номера страницы            
            FormattedText textPage = ReportStyleManager.GetFormattedTextForFooterHeader(String.Format("{0} {1} {2} {3}", Properties.Resources.txtPage, (pageNr + 1).ToString(), Properties.Resources.txtFrom, pageAll.ToString()));
            // pageNr is zero-based, hence the + 1. On the first of five pages the text is the
            // txtPage resource, 1, the txtFrom resource and 5, joined by spaces.
            context.DrawText(textPage, new Point(bounds.Right - textPage.Width, bounds.Bottom - textPage.Height));
        }     
        #endregion  
        #region drawLogo() -> метод получения изображения логотипа и его отображения в шапке
        private Double drawLogo(DrawingContext context, System.Windows.Rect headerBounds, Byte[] logoBytes)
        {            
            BitmapImage image = new BitmapImage();
            using (MemoryStream stream = new MemoryStream(logoBytes))
            {
                stream.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();

            //вычисление размера логотипа
            Double imageHeight = headerBounds.Height; //делаем логотип полновысотным            
            Double imageWidth = (headerBounds.Height / image.Height) * image.Width; //подбор ширины, чтобы сохранить пропорции

            Rect rect = new Rect(headerBounds.Location, new Size(imageWidth, imageHeight));            
            context.DrawImage(image, rect);

            return imageWidth;
        }        
        #endregion
    }
}
