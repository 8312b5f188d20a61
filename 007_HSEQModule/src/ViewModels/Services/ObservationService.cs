/*
 * Builds, loads and saves inspection observations and their attached files, converting between
 * HSEQ_Observation entities and UI_Observation objects. Like the other services, it shows each
 * error itself and reports failure as null or false. GetForInspection loads an inspection's
 * observations, sorts them with the nested ObservationComparerByNumber, and renumbers them from 1
 * in that order. The displayed Number therefore reflects sort position rather than the stored
 * value. The comparer groups observations by whether they have a creator user and, depending on
 * the running module, puts those without one first or last.
 */
using DBServices.HSEQ;
using HSEQModule.Services;
using HSEQModule.UI;
using MVVMHelper.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UIMessager.Services.Message;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using BaseLib;

namespace HSEQModule.ViewModels.Services
{
    public class ObservationService : TService<UI_Observation>
    {
        #region - public -

        /// <summary>
        /// Returns null when no inspection is given. Otherwise the new observation inherits the
        /// inspection's id, due date and notification, and takes its number from the caller.
        /// </summary>
        public UI_Observation CreateNew(UI_Inspection inspection, int nextObservationNumber)
        {
            if (inspection != null)
            {

                var obs = new UI_Observation();
                obs.IdInspection = inspection.Id;
                obs.PerformToDate = inspection.PerformToDate;
                obs.Notification = inspection.Notification;
                obs.Number = nextObservationNumber;

                return obs;
            }
            return null;
        }

        /// <summary>
        /// Same as CreateNew, plus IsAgreedInCompany set to true.
        /// </summary>
        public UI_Observation CreateNewByCompany(UI_Inspection inspection, int nextObservationNumber)
        {
            if (inspection != null)
            {
                var observation = new UI_Observation();
                observation.IdInspection = inspection.Id;
                observation.PerformToDate = inspection.PerformToDate;
                observation.Notification = inspection.Notification;
                observation.IsAgreedInCompany = true;
                observation.Number = nextObservationNumber;

                return observation;
            }
            return null;
        }

        public UI_Observation GetById(int id)
        {
            UI_Observation observation;

            try
            {
                var obsDB = new HSEQ_Observation(id);
                observation = new UI_Observation(obsDB);
            }
            catch (UserMsgException ex) { ex.Show(); observation = null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); observation = null; }

            return observation;
        }

        /// <summary>
        /// The entity is loaded together with its files, and useForEdit is passed straight to the
        /// database query.
        /// </summary>
        public UI_Observation GetByIdWithFiles(int id, bool useForEdit)
        {
            UI_Observation observation;

            try
            {
                var obsDB = HSEQ_Observation.GetByIdWithFiles(id, useForEdit);
                observation = new UI_Observation(obsDB);
            }
            catch (UserMsgException ex) { ex.Show(); observation = null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); observation = null; }

            return observation;
        }

        public bool AddWithFiles(UI_Observation observation, List<UI_FileItem<HSEQ_ObservationFileInfo>> files)
        {
            try
            {
                observation.Add(files);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Add, ex, true); return false; }
        }

        public bool SaveWithFiles(UI_Observation observation, List<UI_FileItem<HSEQ_ObservationFileInfo>> filesForAdding,
             List<UI_FileItem<HSEQ_ObservationFileInfo>> filesForDeleting, out bool wasChanged)
        {
            // Set before the try so the out parameter is always assigned and reads false when
            // saving throws.
            wasChanged = false;
            try
            {
                // The return value reports success, while wasChanged carries the value returned by
                // Save.
                wasChanged = observation.Save(filesForAdding, filesForDeleting);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex, true); return false; }
        }

        public bool SavePerformToDateAndNotification(
            List<UI_Observation> observationList, DateTime? performToDate, int? notification)
        {
            try
            {
                // The UI objects are reduced to their entities so that one database call can
                // update the due date and notification on all of them. Its result is returned as
                // is.
                var observationListDB = UIEntityListConvertor.
                    GetTEntityList<UI_Observation, HSEQ_Observation>(observationList);

                return HSEQ_Observation.SavePerformToDateAndNotificationForObservations(
                    observationListDB, performToDate, notification);
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex, true); return false; }
        }

        public static List<UI_Observation> GetForInspection(int inspectionId)
        {
            try
            {
                var list_DB = HSEQ_Observation.GetObservationListForInspectionWithCountFiles(inspectionId, false, true);
                var list = UIEntityListConvertor.Convert<HSEQ_Observation, UI_Observation>(list_DB);

                // The comparer is created with its default SortDirection, which is Ascending.
                list = list.OrderBy(i => i, new ObservationComparerByNumber()).ToList();
                // Each observation is numbered by its position after sorting. For example, three
                // observations sorted as C, A, B get numbers 1, 2 and 3 in that order. FindIndex
                // rescans the list for every item.
                foreach (var observation in list)
                    observation.Number = list.FindIndex(x => x == observation) + 1;

                return list;
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }

        }

        /// <summary>
        /// Deletes the observation and creates the remove command for the given ship, returning
        /// true only if the call did not throw.
        /// </summary>
        public bool DeleteAndCreateRemoveCommandForShip(UI_Observation observation, int? idShip)
        {
            try
            {
                observation.DeleteAndCreateRemoveCommandForShip(idShip);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Delete, ex, true); return false; }
        }

        #endregion

        #region - subclasses -      

        /// <summary>
        /// Orders observations for sorting. It can be used through the non-generic IComparer, the
        /// generic IComparer&lt;UI_Observation&gt; and ICustomComparer, whose SortDirection can
        /// flip the result.
        /// </summary>
        public class ObservationComparerByNumber : ICustomComparer, IComparer, IComparer<UI_Observation>
        {
            #region - properties -      

            /// <summary>
            /// Ascending keeps the computed order; any other value negates it.
            /// </summary>
            public ListSortDirection SortDirection { get; set; }

            #endregion

            #region - icomparer -       

            /// <summary>
            /// Objects that are not UI_Observation become null through the cast and then compare as
            /// equal to anything.
            /// </summary>
            public int Compare(object x, object y)
            {
                var obs1 = x as UI_Observation;
                var obs2 = y as UI_Observation;
                return CompareByNumber(obs1, obs2);
            }

            public int Compare(UI_Observation x, UI_Observation y)
            {
                return CompareByNumber(x, y);
            }

            private int CompareByNumber(UI_Observation obs1, UI_Observation obs2)
            {
                // A null on either side makes the pair compare as equal, so nulls have no fixed
                // position.
                if (obs1 == null || obs2 == null)
                    return 0;

                int compareResult;

                // An observation with no creator user is ordered before the others in the Company
                // module and after them elsewhere.
                if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                {
                    //сначала должна всегда идти та что создана в TM, вторым в том же порядке что и в ТМ
                    if (!obs1.ChangeInfo.IdUserCreator.HasValue)
                    {
                        // When both lack a creator user, they are ordered by IDOuter.
                        if (!obs2.ChangeInfo.IdUserCreator.HasValue)
                            compareResult = obs1.GetEntity().IDOuter.Value.CompareTo(obs2.GetEntity().IDOuter.Value);

                        else
                            compareResult = -1;
                    }
                    else
                    {
                        if (!obs2.ChangeInfo.IdUserCreator.HasValue)
                        {
                            compareResult = 1;
                        }
                        else
                        {
                            // When both have a creator user, they are ordered by entity Id.
                            compareResult = obs1.GetEntity().Id.CompareTo(obs2.GetEntity().Id);
                        }
                    }
                }
                else
                {
                    //сначала должна всегда идти та что создана в офисе, вторым в том же порядке что и в ТМ
                    if (!obs1.ChangeInfo.IdUserCreator.HasValue)
                    {
                        // Outside the Company module the signs are swapped, so creator-less
                        // observations sort last. Ties within each group are broken the same way
                        // as above.
                        if (!obs2.ChangeInfo.IdUserCreator.HasValue)
                            compareResult = obs1.GetEntity().IDOuter.Value.CompareTo(obs2.GetEntity().IDOuter.Value);

                        else
                            compareResult = 1;
                    }
                    else
                    {
                        if (!obs2.ChangeInfo.IdUserCreator.HasValue)
                        {
                            compareResult = -1;
                        }
                        else
                        {
                            compareResult = obs1.GetEntity().Id.CompareTo(obs2.GetEntity().Id);
                        }
                    }
                }

                // Example: in the Company module, an observation without a creator compared
                // against one with a creator gives -1. With Descending this becomes 1, and it
                // sorts after.
                return this.SortDirection == ListSortDirection.Ascending ?
                    compareResult : compareResult * -1;
            }

            #endregion
        }

        #endregion
    }
}
