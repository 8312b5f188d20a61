using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    public partial class JobFiltersPanel
    {
        private JobFilterAndSearchConditionViewModel _FilterCondition;

        /// <summary>
        /// The chosen job type, responsible and partition as the filter that the planning panels'
        /// view models read; one object, brought up to date by UpdateFilterCondition.
        /// </summary>
        public JobFilterAndSearchConditionViewModel FilterCondition
        {
            get
            {
                if (_FilterCondition == null)
                    _FilterCondition = new JobFilterAndSearchConditionViewModel().SetFilters(SelectJobType, SelectResponsible, SelectPartition);
                return _FilterCondition;
            }
        }

        public void UpdateFilterCondition()
        {
            FilterCondition.SetFilters(SelectJobType, SelectResponsible, SelectPartition);
        }
    }
}
