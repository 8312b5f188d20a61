/*
 * A plain data holder for one observation record: an integer Id, five string fields, and a
 * parameterless constructor. Each value is exposed through a get/set property over a private
 * backing field, with no checks or logic.
 */
namespace ImportExport.Entities.Export
{
    public class CompanyOuterObservation
    {
        private int _ObservationId;
        /// <summary>
        /// Id (an int kept in _ObservationId) and ID (a string kept in _ID) are two separate
        /// members whose names differ only in letter case.
        /// </summary>
        public int Id
        {
            get { return _ObservationId; }
            set { _ObservationId = value; }
        }

        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Observation;
        public string Observation
        {
            get { return _Observation; }
            set { _Observation = value; }
        }

        private string _ReasonOper;
        public string ReasonOper
        {
            get { return _ReasonOper; }
            set { _ReasonOper = value; }
        }

        private string _CorrectActionOper;
        public string CorrectActionOper
        {
            get { return _CorrectActionOper; }
            set { _CorrectActionOper = value; }
        }

        private string _WarningOper;
        public string WarningOper
        {
            get { return _WarningOper; }
            set { _WarningOper = value; }
        }

        public CompanyOuterObservation()
        { }
    }
}
