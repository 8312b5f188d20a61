/*
 * Works out, through PackageLoader, which ships have data to export and builds the UI rows for the
 * export screen. The work runs on a BackgroundWorker. The ship loops in PrepareSpareShipForExport
 * and GetShipsForExport check CancellationPending, set e.Cancel and stop, and they report progress
 * when the worker allows it. A ship module looks only at the current ship, and a company module
 * looks at every ship in ShipFactory.ShipList. HasDataForExport prepares spare data first, then
 * stops at the first ship with something to export.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.UI;
using Shared;

namespace ImportExport.Managers.MultipleImportExport
{
    public class MultipleExportManager
    {
        /// <summary>
        /// Runs only in a company module and returns at once otherwise. Progress is reported as a
        /// negative percentage, so 3 ships give -33, -66 and -100. countList cannot be 0 inside the
        /// loop. Exceptions are logged and swallowed, so HasDataForExport continues with its
        /// checks.
        /// </summary>
        public static void PrepareSpareShipForExport(BackgroundWorker bg, DoWorkEventArgs e)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                try
                {
                    var list = ShipFactory.ShipList;
                    int counter = 1;
                    int countList = list != null ? list.Count : 0;

                    if (list != null)
                    {
                        foreach (var item in list)
                        {
                            PackageLoader.PrepareSpareShipForExport(item.Id, bg, e);
                            if (bg.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (bg.WorkerReportsProgress) bg.ReportProgress(-(counter*100/countList));
                            counter++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppManager.WriteLog(ex, "Error in PrepareSpareShipForExport!");
                }
            }
        }

        /// <summary>
        /// A ship Id of 0 is passed to PackageLoader as null. The method returns a row carrying the
        /// last export date PackageLoader reports, or null when the ship has nothing to export.
        /// </summary>
        public static UI_VesselForExport CheckShip(Ship ship, DateTime currentPackagesExportDate, Action onCheckedChanged)
        {
            DateTime? lastExportDate;
            var id = ship.Id == 0 ? (int?) null : ship.Id;
            if (PackageLoader.HasDataForExport(id, currentPackagesExportDate, out lastExportDate))
                return new UI_VesselForExport(ship, lastExportDate, onCheckedChanged);
            else return null;
        }
        /// <summary>
        /// Runs the same check without building a row; both 0 and null are passed on as null.
        /// </summary>
        private static bool CheckShip(int? id, DateTime currentPackagesExportDate)
        {
            DateTime? lastExportDate;
            return PackageLoader.HasDataForExport(id == 0 || id == null ? (int?)null : id, currentPackagesExportDate, out lastExportDate);
        }

        /// <summary>
        /// In a ship module only the null id is checked. In a company module it returns true at the
        /// first ship with data, and false when ShipFactory.ShipList is null or no ship has data.
        /// Cancellation is checked once after preparation, not inside the ship loop.
        /// </summary>
        public static bool HasDataForExport(BackgroundWorker bg, DoWorkEventArgs e)
        {
            try
            {
                PrepareSpareShipForExport(bg, e);
                if (bg.CancellationPending)
                {
                    e.Cancel = true;
                    return false;
                }
                // The date is taken once, so every ship is compared against the same moment.
                var currentPackagesExportDate = DateTime.Now;
                //Если судовой модуль, то выбираем только текущее судно
                if (AppManager.CommonInfo.Module_IsShip) return CheckShip((int?)null, currentPackagesExportDate);
                var allShipList = ShipFactory.ShipList;
                if (allShipList == null) return false;

                foreach (var ship in allShipList)
                {
                    if (CheckShip(ship.Id, currentPackagesExportDate)) return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if there is data for export!");
                return false;
            }
        }        

        /// <summary>
        /// In a ship module the list holds only CurrentShipManager.CurrentShip. No onCheckedChanged
        /// callback is attached to the rows.
        /// </summary>
        public static ObservableCollection<UI_VesselForExport> GetShipsForExport(DateTime exportDate, BackgroundWorker bg, DoWorkEventArgs e)
        {
            List<Ship> list;
            //Если судовой модуль, то выбираем только текущее судно
            if (AppManager.CommonInfo.Module_IsShip) list = new List<Ship> {CurrentShipManager.CurrentShip};
            else list = ShipFactory.ShipList;
            return GetShipsForExport(list, exportDate, null, bg, e);
        }
        /// <summary>
        /// Returns rows for ships with data, or an empty collection when no ship has any. It
        /// returns null when the list is null, the work is cancelled or an exception is thrown.
        /// </summary>
        public static ObservableCollection<UI_VesselForExport> GetShipsForExport(List<Ship> allShipList, DateTime exportDate, Action onCheckedChanged, BackgroundWorker bg, DoWorkEventArgs e)
        {
            ObservableCollection<UI_VesselForExport> result = new ObservableCollection<UI_VesselForExport>();
            if (allShipList != null)
            {
                var count = allShipList.Count();
                var i = 0;
                try
                {
                    UI_VesselForExport vesselInfo;
                    foreach (var ship in allShipList)
                    {
                        if (bg.CancellationPending)
                        {
                            e.Cancel = true;
                            return null;
                        }
                        vesselInfo = CheckShip(ship, exportDate, onCheckedChanged);
                        if (vesselInfo != null) result.Add(vesselInfo);
                        i++;
                        // Reports the number of ships checked, capped at 100, rather than a
                        // percentage; with 250 ships the value stays at 100 from the 100th ship
                        // on.
                        if (bg.WorkerReportsProgress) bg.ReportProgress(Math.Min(i, 100));
                    }
                }
                catch (Exception ex)
                {
                    AppManager.WriteLog(ex, "Error in prepare data for multi export!");
                    return null;
                }
                return result;
            }
            return null;
        }
    }
}
