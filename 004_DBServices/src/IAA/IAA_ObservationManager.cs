/*
 * Chooses the observation implementation that matches an inspection category and forwards
 * category-specific queries to it. The constructors either create a fresh observation for a
 * category or derive the category from an existing observation's exact type and copy or wrap it,
 * while the static methods ask IAA_InspectionManager for an inspection's category and dispatch to
 * the matching observation type's static method. Unknown categories give a null observation, a
 * count of -1 or a null collection.
 */
using System.Collections.ObjectModel;
using DBServices.IAA.PlannedInspections;

namespace DBServices.IAA
{
    public class IAA_ObservationManager
    {
        IAA_IObservation _observation;
        public IAA_IObservation Observation
        {
            get { return _observation; }
        }
        InspectionCategory _category;
        public InspectionCategory Category
        {
            get { return _category; }
        }

        /// <summary>
        /// Starts an empty observation of the category's type; InspectionCategory.None or any
        /// unlisted value leaves Observation null.
        /// </summary>
        public IAA_ObservationManager(InspectionCategory category)
        {
            this._category = category;
            switch (_category)
            {
                case InspectionCategory.Company:
                    _observation = new IAA_AnswerObservCompany();
                    break;
                case InspectionCategory.FlotInner:
                    _observation = new IAA_AnswerObservFlotInner();
                    break;
                case InspectionCategory.FlotOuter:
                    _observation = new IAA_AnswerObservFlotOuter();
                    break;
                default:
                    _observation = null;
                    break;
            }
        }

        /// <summary>
        /// With DoCopy true, a new observation of the same category is built from the source's Id
        /// only, plus IdShip for FlotOuter; with DoCopy false the source object itself is kept, so
        /// both holders share one instance. A null source throws NullReferenceException in
        /// getCategory before either branch runs.
        /// </summary>
        public IAA_ObservationManager(IAA_IObservation observationCopyFrom, bool DoCopy = true)
        {
            this._category = getCategory(observationCopyFrom);
            if (DoCopy)
            {
                switch (_category)
                {
                    case InspectionCategory.Company:
                        _observation = new IAA_AnswerObservCompany(observationCopyFrom.Id);
                        break;
                    case InspectionCategory.FlotInner:
                        _observation = new IAA_AnswerObservFlotInner(observationCopyFrom.Id);
                        break;
                    case InspectionCategory.FlotOuter:
                        // The as-cast cannot yield null here, because getCategory returns
                        // FlotOuter only when the runtime type is exactly
                        // IAA_AnswerObservFlotOuter.
                        _observation = new IAA_AnswerObservFlotOuter(observationCopyFrom.Id, (observationCopyFrom as IAA_AnswerObservFlotOuter).IdShip);
                        break;
                    default:
                        _observation = null;
                        break;
                }
            }
            else
                _observation = observationCopyFrom;
        }

        /// <summary>
        /// Returns -1 when the inspection's category matches none of the three, which callers must
        /// tell apart from a real count of 0.
        /// </summary>
        public static int GetActualCountForInsp(IAA_IPlannedInspection insp)
        {
            switch (IAA_InspectionManager.GetInspCategory(insp))
            {
                case InspectionCategory.Company:
                    return IAA_AnswerObservCompany.GetActualCountForInsp(insp);
                case InspectionCategory.FlotInner:
                    return IAA_AnswerObservFlotInner.GetActualCountForInsp(insp);
                case InspectionCategory.FlotOuter:
                    return IAA_AnswerObservFlotOuter.GetActualCountForInsp(insp);
                default:
                    return -1;
            }
        }
        public static int GetCountForInsp(IAA_IPlannedInspection insp)
        {
            switch (IAA_InspectionManager.GetInspCategory(insp))
            {
                case InspectionCategory.Company:
                    return IAA_AnswerObservCompany.GetCountForInsp(insp);
                case InspectionCategory.FlotInner:
                    return IAA_AnswerObservFlotInner.GetCountForInsp(insp);
                case InspectionCategory.FlotOuter:
                    return IAA_AnswerObservFlotOuter.GetCountForInsp(insp);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns null, not an empty collection, for an unmatched category.
        /// </summary>
        public static ObservableCollection<IAA_IObservation> GetForInspection(IAA_IPlannedInspection insp)
        {
            switch (IAA_InspectionManager.GetInspCategory(insp))
            {
                case InspectionCategory.Company:
                    return IAA_AnswerObservCompany.GetObservationsForInspection(insp);
                case InspectionCategory.FlotInner:
                    return IAA_AnswerObservFlotInner.GetObservationsForInspection(insp);
                case InspectionCategory.FlotOuter:
                    return IAA_AnswerObservFlotOuter.GetObservationsForInspection(insp);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a class derived from one of the three observation types
        /// maps to None; such a subclass passed to the copying constructor gives a null Observation
        /// while Category is None.
        /// </summary>
        private static InspectionCategory getCategory(IAA_IObservation observation)
        {
            if (observation.GetType() == typeof(IAA_AnswerObservCompany))
                return InspectionCategory.Company;
            else if (observation.GetType() == typeof(IAA_AnswerObservFlotInner))
                return InspectionCategory.FlotInner;
            else if (observation.GetType() == typeof(IAA_AnswerObservFlotOuter))
                return InspectionCategory.FlotOuter;
            else
                return InspectionCategory.None;
        }
    }
}
