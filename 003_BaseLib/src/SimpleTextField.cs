/*
 * Two small observable wrappers, one around a string and one around an int, that raise
 * PropertyChanged with their property name on every setter call so that bound views can refresh.
 */
using System.ComponentModel;

namespace BaseLib
{
    public class SimpleTextField : INotifyPropertyChanged
    {
        private string _Text;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e) { if (PropertyChanged != null) PropertyChanged(this, e); }

        /// <summary>
        /// The event fires on every assignment, even when the new text equals the old one.
        /// </summary>
        public string Text { get { return _Text; } set { _Text = value; OnPropertyChanged(new PropertyChangedEventArgs("Text")); } }
    }

    public class SimpleIntField : INotifyPropertyChanged
    {
        private int _value;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e) { if (PropertyChanged != null) PropertyChanged(this, e); }

        public int Value { get { return _value; } set { _value = value; OnPropertyChanged(new PropertyChangedEventArgs("Value")); } }

        public SimpleIntField(int value)
        {
            // This writes the backing field directly, so constructing the object raises no
            // PropertyChanged.
            _value = value;
        }
    }
}
