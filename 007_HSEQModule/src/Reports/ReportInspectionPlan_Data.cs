/*
 * Holds the values a plan report binds to: the year, a window title formatted from the inspection
 * name, the supplied plan view, and the month numbers 1 to 12.
 */
using System.Collections.Generic;
using System.Windows.Data;
using BaseLib.Services;
using HSEQModule.UI.Directories;
using Prop = HSEQModule.Properties.Resources;

namespace HSEQModule.Reports
{
    class ReportInspectionPlan_Data : NotifyPropertyChanged
    {
        #region Props

        public ListCollectionView PlanList { get; set; }
        
        public string WindowName { get; set; }
        
        public List<int> MonthNumberList { get; set; }

        public int Year { get; set; }

        #endregion

        public ReportInspectionPlan_Data(int year, UI_InspectionName inspectionName, ListCollectionView planList)
        {
            Year = year;
            // txtPlanFor is used as a format string whose placeholder takes the inspection's Name,
            // so a null inspectionName throws here.
            WindowName = string.Format(Prop.txtPlanFor, inspectionName.Name);
            PlanList = planList;
            MonthNumberList = new List<int>();
            for (var i = 1; i <= 12; i++) MonthNumberList.Add(i);
        }
    }

}
