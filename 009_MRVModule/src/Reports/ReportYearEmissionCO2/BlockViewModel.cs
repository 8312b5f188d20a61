/*
 * A single labelled row for the report blocks, holding a name with either a text value or a
 * nullable decimal value. Each setter raises Prism's change notification so bound views refresh.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace MRVModule.Reports.ReportYearEmissionCO2
{
    class BlockViewModel : NotificationObject
    {
        private string _Name;
        private string _ValueText;
        private decimal? _ValueDecimal;

        public string Name { get { return _Name; } set { _Name = value; RaisePropertyChanged(() => Name); } }
        public string ValueText { get { return _ValueText; } set { _ValueText = value; RaisePropertyChanged(() => ValueText); } }
        public decimal? ValueDecimal { get { return _ValueDecimal; } set { _ValueDecimal = value; RaisePropertyChanged(() => ValueDecimal); } }
        public BlockViewModel()
        {

        }
        public BlockViewModel(string name)
        {
            Name = name;
        }
        public BlockViewModel(string name, string value)
        {
            Name = name;
            ValueText = value;
        }
        /// <summary>
        /// Only ValueDecimal is set here and ValueText stays null, so a view has to choose which
        /// value to show.
        /// </summary>
        public BlockViewModel(string name, decimal? value)
        {
            Name = name;
            ValueDecimal = value;
        }
    }
}
