/*
 * Dialog window that shows ObjCounterListPanel for one object. Setting CurrentObject in the
 * constructor makes the panel load its counters at once, so callers can read WasSuccessfulLoad
 * before deciding to call ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PMSModule.Forms.SpareLibrary;
using DBServices.PMS;
using DBServices.EDM;
using Shared;
using PMSModule.Services;
using Resources;
using PMSModule.Forms.Fleet.Panels;
using Shared.Forms.ChangeInfo;


namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
	public partial class ObjectCounterListForm : Window
    {
        public bool WasSuccessfulLoad 
        { get { return this.ObjCounterListPanel.WasSuccessfulLoad; } }


        public ObjectCounterListForm(PMS_Object obj, SelectCounterForObjForm.OnSavingChanges methodToRefreshObjJobsPeriods)
        {
            InitializeComponent();
            // The panel loads its counters here, through its CurrentObject change callback. If obj
            // is null the value does not change, nothing loads, and WasSuccessfulLoad stays false.
            this.ObjCounterListPanel.CurrentObject = obj;

            this.ObjCounterListPanel.MethodToRefreshObjJobsPeriods = methodToRefreshObjJobsPeriods;
        }
    }
}
