using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace DBServices.EI.Export
{
    /// <summary>
    /// Readies records before an export. The export takes the records whose own change record was
    /// modified after their last export; a ship's spare whose library spare is in the material
    /// catalogue must also go out when only that library spare changed, so the ship spare's change
    /// record takes the library spare's modify date.
    /// </summary>
    public static class PrepareExportManager
    {
        /// <summary>
        /// Marks the ship's spares in batches of numberInBatch (at least one), each in its own
        /// context; a cancel of bg is honoured between batches (e.Cancel is then set).
        /// </summary>
        public static void PrepareSparesFromMaterialCatalogueForExport(int shipId, int numberInBatch, BackgroundWorker bg, DoWorkEventArgs e)
        {
            List<int> ids;
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                ids = context.pms_Spare_Ships
                    .Where(item => item.IdShip == shipId && item.pms_SpareLib.IdMCatalogSection != null
                                   && item.pms_SpareLib.C_ChangeInfo.ModifyDate != null
                                   && (item.C_ChangeInfo.ModifyDate == null || item.C_ChangeInfo.ModifyDate < item.pms_SpareLib.C_ChangeInfo.ModifyDate))
                    .Select(item => item.Id).ToList();
            }

            int batch = Math.Max(1, numberInBatch);
            for (int done = 0; done < ids.Count; done += batch)
            {
                if (bg != null && bg.CancellationPending)
                {
                    if (e != null) e.Cancel = true;
                    return;
                }
                List<int> part = ids.Skip(done).Take(batch).ToList();
                using (MainContext context = MainEntity.CreateCurrentContext())
                {
                    var spares = context.pms_Spare_Ships.Include(ChangeInfoRecord.EntityName)
                        .Include(string.Format("{0}.{1}", PMS_SpareLib.EntityName, ChangeInfoRecord.EntityName))
                        .Where(item => part.Contains(item.Id)).ToList();
                    foreach (var spare in spares)
                        spare.C_ChangeInfo.ModifyDate = spare.pms_SpareLib.C_ChangeInfo.ModifyDate;
                    context.SaveChanges();
                }
            }
        }
    }
}
