/*
 * Flow-document reader that builds a report from up to three data templates (top, content and end)
 * and lays it out on pages sized from ModuleSettings. On load it creates a print definition in
 * pixels and sizes the document's pages to the definition's content area. The same Document and
 * Definition go to ReportPaginator for both printing and XPS output. PDF is converted from that
 * XPS, while XAML and RTF are written from the document's text range; RTF uses a copy with
 * zero-width columns removed and page setup control words added.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using PdfSharp.Xps;
using ReportsHelper.FlowDoc;

namespace ReportsHelper
{
    public class TReportViewer : FlowDocumentReader
    {
        #region Dependency
        #region ReportTop -> данные для вывода в начале отчета (один раз)
        /// <summary>
        /// Changing any of the three templates after the control has loaded rebuilds the whole
        /// document; before loading, the change generates nothing.
        /// </summary>
        private static readonly DependencyProperty ReportTopProperty =
            DependencyProperty.Register("ReportTop", typeof(DataTemplate), typeof(TReportViewer), new PropertyMetadata(new PropertyChangedCallback(OnTemplateChanged)));
        public DataTemplate ReportTop
        {
            get { return (DataTemplate)GetValue(ReportTopProperty); }
            set { SetValue(ReportTopProperty, value); }
        } 
        #endregion
        #region ReportEnd -> данные для вывода в конце отчета (один раз)
        private static readonly DependencyProperty ReportEndProperty =
            DependencyProperty.Register("ReportEnd", typeof(DataTemplate), typeof(TReportViewer), new PropertyMetadata(new PropertyChangedCallback(OnTemplateChanged)));
        public DataTemplate ReportEnd
        {
            get { return (DataTemplate)GetValue(ReportEndProperty); }
            set { SetValue(ReportEndProperty, value); }
        } 
        #endregion
        #region TReportContent -> собственно данные отчета
        private static readonly DependencyProperty TReportContentProperty =
            DependencyProperty.Register("TReportContent", typeof(DataTemplate), typeof(TReportViewer), new PropertyMetadata(new PropertyChangedCallback(OnTemplateChanged)));
        public DataTemplate TReportContent
        {
            get { return (DataTemplate)GetValue(TReportContentProperty); }
            set { SetValue(TReportContentProperty, value); }
        } 
        #endregion
        #region PageType -> ориентация отчета 
        /// <summary>
        /// Vertical selects the portrait page size and the portrait RTF setup, and other values
        /// select the landscape ones. Print sets landscape only for Horizontal.
        /// </summary>
        public PageOrientation PageType { get; set; }
        #endregion        
        #region HeaderHeight -> Высота шапки
        /// <summary>
        /// In millimetres; when null, ModuleSettings.ReportHeaderHeight is used.
        /// </summary>
        public double? HeaderHeight { get; set; }
        #endregion
        #region FooterHeight -> Высота подвала
        /// <summary>
        /// In millimetres; when null, ModuleSettings.ReportFooterHeight is used.
        /// </summary>
        public double? FooterHeight { get; set; }
        #endregion     
        #region CanExportToWorld -> может ли выгружаться в ворд
        /// <summary>
        /// Defaults to true; when false, SaveAs does not offer RTF as a file type.
        /// </summary>
        private static readonly DependencyProperty CanExportToWorldProperty =
                    DependencyProperty.Register("CanExportToWorld", typeof(Boolean), typeof(TReportViewer), new PropertyMetadata(true));

        public Boolean CanExportToWorld
        {
            get { return (Boolean)GetValue(CanExportToWorldProperty); }
            set { SetValue(CanExportToWorldProperty, value); }
        }  
        #endregion        
        #region Definition -> описание печатного документа
        /// <summary>
        /// Replaced by a new instance on every load, so handlers attached to it must be attached
        /// again after each Loaded, as ReportViewerStandart does.
        /// </summary>
        private static readonly DependencyProperty DefinitionProperty =
            DependencyProperty.Register("Definition", typeof(ReportPaginator.PrintDefinition), typeof(TReportViewer));
        public ReportPaginator.PrintDefinition Definition
        {
            get { return (ReportPaginator.PrintDefinition)GetValue(DefinitionProperty); }
            set { SetValue(DefinitionProperty, value); }
        }        
        #endregion
        #endregion

        #region NeedRecountTableColumnsWidth
        internal static bool NeedRecountTableColumnsWidth
        {
            get { return true; }
        }
        #endregion

        public TReportViewer()
        {
            this.Document = new FlowDocument();
            // The reader's print command prints the report's pages with their headers and footers.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Print, (s, e) => Print()));
            // Save as writes the report in the format of the chosen file: PDF, XPS, XAML, or RTF where
            // the report may go to Word. The context menu offers both commands.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.SaveAs, (s, e) => SaveAs()));
            this.ContextMenu = new ContextMenu();
            this.ContextMenu.Items.Add(new MenuItem { Command = System.Windows.Input.ApplicationCommands.Print });
            this.ContextMenu.Items.Add(new MenuItem { Command = System.Windows.Input.ApplicationCommands.SaveAs });
            this.Loaded += FlowDocument_Loaded;                        
        }

        #region Инициализация документа
        /// <summary>
        /// Order matters: the definition must exist before its ContentSize can size the pages.
        /// ColumnWidth at Double.MaxValue keeps the text in a single column, and zero padding makes
        /// the page content area exactly ContentSize.
        /// </summary>
        protected void FlowDocument_Loaded(object sender, RoutedEventArgs e)
        {
            DefinitionInitialize();
            this.Document.PageWidth = Definition.ContentSize.Width;
            this.Document.PageHeight = Definition.ContentSize.Height;
            this.Document.ColumnWidth = Double.MaxValue;
            this.Document.PagePadding = new Thickness(0);
        } 
        #endregion

        #region DefinitionInitialize() -> инициализация описания принтера
        /// <summary>
        /// All sizes start in millimetres and pass through PxConvertor, and RefreshProperties is
        /// called only after every size is set. Example: with HeaderHeight unset, the header height
        /// is the 15.4 mm from ModuleSettings converted to pixels.
        /// </summary>
        private void DefinitionInitialize()
        {
            Definition = new ReportPaginator.PrintDefinition();            
            Definition.Margins = ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(ModuleSettings.ReportMarginSize);
            Definition.HeaderHeight = HeaderHeight.HasValue ? ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(HeaderHeight.Value) 
                                                            : ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(ModuleSettings.ReportHeaderHeight);
            Definition.FooterHeight = FooterHeight.HasValue ? ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(FooterHeight.Value) 
                                                            : ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(ModuleSettings.ReportFooterHeight);
            Definition.PageSize = PageType == PageOrientation.Vertical ? ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(ModuleSettings.ReportVerticalPageSize) 
                                                                       : ReportsHelper.Services.PxConvertor.ConvertMillimetersInToPx(ModuleSettings.ReportHorizontalPageSize);
            
            Definition.RefreshProperties();
        }        
        #endregion
        #region GenerateContent() -> Генерация данных - вывод отчета на экран

        /// <summary>
        /// Appends blocks in the fixed order top, content, end, skipping any template that is null.
        /// Each loaded template is cast to Block, so a template whose root is not a Block throws
        /// InvalidCastException. Existing blocks are kept, which is why OnTemplateChanged clears
        /// the document first.
        /// </summary>
        internal void GenerateContent()
        {
            if (this.ReportTop != null)
            {
                var Block = ReportsHelper.FlowDoc.Helpers.LoadDataTemplate(this.ReportTop);
                this.Document.Blocks.Add((Block)Block);
            }
            if (this.TReportContent != null)
            {
                var Block = ReportsHelper.FlowDoc.Helpers.LoadDataTemplate(this.TReportContent);
                this.Document.Blocks.Add((Block)Block);               
            }
            if (this.ReportEnd != null)
            {
                var Block = ReportsHelper.FlowDoc.Helpers.LoadDataTemplate(this.ReportEnd);
                this.Document.Blocks.Add((Block)Block);
            }
        }
        #endregion        
        #region OnTemplateChanged() -> Вызывается после переопределения шаблона отчета

        /// <summary>
        /// Rebuilds from all three current templates, not only the one that changed; before the
        /// control has loaded it does nothing.
        /// </summary>
        private void OnTemplateChanged(DataTemplate newValue)
        {
            if (this.IsLoaded)
            {
                this.Document.Blocks.Clear();
                this.GenerateContent();
            }
        }

        /// <summary>
        /// Static callback shared by the three template properties; it forwards to the instance
        /// method.
        /// </summary>
        private static void OnTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TReportViewer).OnTemplateChanged((DataTemplate)e.NewValue);
        }
        #endregion

        #region Print() -> печать отчета
        /// <summary>
        /// The dialog's page range runs from 1 to the reader's PageCount, and the paper is always
        /// ISO A4. The paginator is created only after the user confirms, and it uses the same
        /// Document and Definition as the on-screen layout.
        /// </summary>
        internal void Print()
        {
            System.Windows.Controls.PrintDialog dlg = new System.Windows.Controls.PrintDialog();

            dlg.MinPage = 1;
            dlg.MaxPage = (UInt32)this.PageCount;
            dlg.UserPageRangeEnabled = true;
            dlg.PrintTicket.PageOrientation = (this.PageType == PageOrientation.Horizontal ? System.Printing.PageOrientation.Landscape : System.Printing.PageOrientation.Portrait);
            dlg.PrintTicket.PageMediaSize = new System.Printing.PageMediaSize(System.Printing.PageMediaSizeName.ISOA4);

            if (dlg.ShowDialog() == true)
            {                
                ReportPaginator paginator = new ReportPaginator(Document, Definition, this.PageCount);

                dlg.PrintDocument(paginator, "Report printing...");
            }
        }
        #endregion
        #region SaveAs() -> сохранение отчета в выбранном формате
        /// <summary>
        /// The chosen file's extension, lowercased, picks the writer: Report.XPS gives .xps and
        /// goes to SaveAsXPS, while .pdf or any unrecognized extension goes to SaveAsPDF. A
        /// cancelled dialog writes nothing.
        /// </summary>
        internal void SaveAs()
        {
            var dlg = new Microsoft.Win32.SaveFileDialog { Filter = "PDF|*.pdf|XPS|*.xps|XAML|*.xaml" + (CanExportToWorld ? "|RTF|*.rtf" : "") };
            if (dlg.ShowDialog() != true)
                return;
            switch (Path.GetExtension(dlg.FileName).ToLowerInvariant())
            {
                case ".xps": SaveAsXPS(dlg.FileName); break;
                case ".xaml": SaveAsXAML(dlg.FileName); break;
                case ".rtf": SaveAsRTF(dlg.FileName); break;
                default: SaveAsPDF(dlg.FileName); break;
            }
        }
        #endregion
        #region SaveAsRTF() -> сохранение отчета в формате RTF
        internal void SaveAsRTF(string fileName)
        {
            // Works on a copy, so removing zero-width columns for the RTF file leaves the
            // displayed report untouched.
            FlowDocument document = FlowDocumentManager.GetCopyOfFlowDocument(this.Document);
            FlowDocumentManager.DeleteUnVisibleTableColumnsFromFlowDocument(document);
            MemoryStream stream = new MemoryStream();
            TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
            range.Save(stream, DataFormats.Rtf);
            // Rewound so ChangePageOrientationInRTF reads the RTF from its start.
            stream.Position = 0;            
            ChangePageOrientationInRTF(stream);
            BaseLib.FileManager.CreateFileFromStream(fileName, stream);            
        }
        #endregion
        #region SaveAsXAML() -> сохранение отчета в формате XAML
        /// <summary>
        /// Saves the displayed document as it is, zero-width columns included.
        /// </summary>
        internal void SaveAsXAML(string fileName)
        {
            MemoryStream stream = new MemoryStream();
            TextRange range = new TextRange(Document.ContentStart, Document.ContentEnd);
            range.Save(stream, DataFormats.Xaml);
            stream.Position = 0;
            BaseLib.FileManager.CreateFileFromStream(fileName, stream);
        }
        #endregion
        #region SaveAsXPS() -> сохранение отчета в формате XPS  
        internal void SaveAsXPS(string fileName)
        {                      
            // The cast holds because ConvertToXps creates a MemoryStream; the stream is rewound so
            // the whole package is written out.
            MemoryStream stream=(MemoryStream)ConvertToXps();
            stream.Position = 0;
            BaseLib.FileManager.CreateFileFromStream(fileName, stream);
        }

        /// <summary>
        /// Builds the package in a stream held in memory. Disposing the XpsDocument and then the
        /// Package, in this nesting order, completes the package in the stream, which stays open
        /// and is returned.
        /// </summary>
        private Stream ConvertToXps()
        {
            Stream stream = new MemoryStream();
            using (Package container = Package.Open(stream, FileMode.Create))
            {
                using (XpsDocument doc = new XpsDocument(container, CompressionOption.Maximum))
                {                    
                    XpsSerializationManager rsm = new XpsSerializationManager(new XpsPackagingPolicy(doc), false);
                    ReportPaginator paginator = new ReportPaginator(Document, Definition, this.PageCount);
                    rsm.SaveAsXaml(paginator);
                }
            }
            return stream;
        }
        #endregion
        #region SaveAsPDF() -> сохранение отчета в формате PDF
        internal void SaveAsPDF(string fileName)
        {
            // PDF output is converted from the XPS package, so it has the same paginated pages as
            // the XPS file.
            XpsConverter.Convert(ConvertToXps(), fileName, 0);
        }
        #endregion
        #region ChangePageOrientationInRTF() -> Меняет индикатор почередной ориентации страниц на РТФ документе
        /// <summary>
        /// Adds RTF page setup right after every \rtf1 control word. Values are in twips (1440 per
        /// inch, about 567 per centimetre): portrait gets a left margin of 1135 and 568 on the
        /// other sides, and any other PageType also sets A4 landscape paper, 16840 wide by 11907
        /// high, with 568 on every side. Neither reader nor writer is disposed, because disposing
        /// them would close the stream the caller still writes out.
        /// </summary>
        internal void ChangePageOrientationInRTF(MemoryStream stream)
        {
            StreamReader reader = new StreamReader(stream);
            string rtfContent = reader.ReadToEnd();
            rtfContent = (PageType == PageOrientation.Vertical) ? rtfContent.Replace(@"\rtf1", @"\rtf1\margl1135\margr568\margt568\margb568") //1135=2см на левем отступе
                                                                : rtfContent.Replace(@"\rtf1", @"\rtf1\paperw16840\paperh11907\margl568\margr568\margt568\margb568");
            // The text is written back over the same stream from position 0; because the
            // replacement only adds characters, the new text covers all of the old.
            stream.Position = 0;

            StreamWriter writer = new StreamWriter(stream);
            writer.Write(rtfContent);
            writer.Flush();
            stream.Position = 0;
        }
        #endregion
    }
}
