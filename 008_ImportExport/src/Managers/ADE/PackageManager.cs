/*
 * Filters UI packages down to those whose IMO matches this installation. The ship module keeps
 * only packages for the current ship's number, and the company module keeps packages that match
 * any ship in ShipFactory.ShipList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using BaseLib;
using Resources;
using UIMessager;

using ImportExport.UI;

using DBServices.UsualEntity;

using Shared;
using ImportExport.Properties;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.ADE
{
    public  static class PackageManager
    {
        /// <summary>
        /// Оставляет пакеты только для текущей компании (могут быть пакеты для суда)
        /// </summary>
        public static List<T> GetPakagesOnlyForThisCompany<T>(List<T> allPackages) where T : I_UI_Package
        {
            if (allPackages == null)
                return null;

            List<Ship> shipList;

            if (AppManager.CommonInfo.Module_IsShip)
            {
                // Packages whose IMO differs from the current ship's Number are dropped.
                allPackages = allPackages.Where(i => i.IMO == Shared.Module.CurrentShip.Number).ToList();
            }
            else
            {
                shipList = ShipFactory.ShipList;

                // When no ships are known, the method returns null rather than an empty list,
                // which is the same result as for null input. Callers must handle null in both
                // cases.
                if ((shipList == null) || (shipList.Count == 0))
                    return null;

                List<string> allShipImoList = shipList.Select(i => i.Number).ToList();

                allPackages = allPackages.Where(i => allShipImoList.Contains(i.IMO)).ToList();
            }
           
            return allPackages;
        }
    }
}
