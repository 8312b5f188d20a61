using ImportExport.Managers.Initialization;
namespace ImportExport.Managers.Import
{
    /// <summary>
    /// One progress entry: an import step and its count.
    /// </summary>
    public class ImportStep
    {
        #region ВЛАСТИВОСТІ
        private ImportStepEnum step;
        public ImportStepEnum Step
        {
            get { return step; }
            private set { step = value; }        // the property is used to set the value and return it with a call to get
            // set can be private or public
        }
        /// <summary>
        /// The step as an int, for bindings or comparisons that need a number.
        /// </summary>
        public int StepInt
        {
            get
            {
                return (int)Step;
            }
        }
        private int count;
        public int Count
        {
            get { return count; }
            private set { count = value; }        // the property is used to set the value and return it with a call to get
            // set can be private or public
        }
        #endregion

        /// <summary>
        /// Both values are fixed at construction because the setters are private.
        /// </summary>
        public ImportStep(ImportStepEnum step, int count)
        {
            Step = step;
            Count = count;
        }
    }
}
