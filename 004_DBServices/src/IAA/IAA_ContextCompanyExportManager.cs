/*
 * Gathers one ship's inner and outer fleet inspections for export and marks them as exported
 * afterwards. The constructor loads both collections through one shared context. Because of that,
 * SaveExportResultData can clear NeedExport and stamp the export date on every item, then write
 * all of those changes with a single SaveChanges call.
 */
namespace DBServices.IAA
{
    using System;
    using System.Collections.ObjectModel;
    using DBServices.UsualEntity;

    public class IAA_ContextCompanyExportManager
    {
        private ObservableCollection<IAA_InspectionFlotInner> _inspectionsFlotInner;
        private ObservableCollection<IAA_InspectionFlotOuter> _inspectionsFlotOuter;

        public ObservableCollection<IAA_InspectionFlotInner> InspectionsFlotInner { get { return _inspectionsFlotInner; } }
        public ObservableCollection<IAA_InspectionFlotOuter> IspectionsFlotOuter { get { return _inspectionsFlotOuter; } }

        private EDM.MainContext _commonContext;
        private Ship _ship;

        public IAA_ContextCompanyExportManager(Ship ship)
        {
            _commonContext = MainEntity.CreateCurrentContext();
            _ship = ship;
            _inspectionsFlotInner = IAA_InspectionFlotInner.GetForExport(_ship, _commonContext);
            _inspectionsFlotOuter = IAA_InspectionFlotOuter.GetForExport(_ship, _commonContext);
        }

        public void SaveExportResultData(DateTime exportDate)
        {
            foreach (var item in _inspectionsFlotInner)
            {
                item.NeedExport = false;
                item.ExportDate = exportDate;
            }
            foreach (var item in _inspectionsFlotOuter)
            {
                item.NeedExport = false;
                item.ExportDate = exportDate;
            }
            // One save covers both collections, since both were loaded through _commonContext.
            _commonContext.SaveChanges();
        }
    }
}
