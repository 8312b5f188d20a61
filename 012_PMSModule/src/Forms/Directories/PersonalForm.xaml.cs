using System.Windows;
using System.Windows.Controls;



namespace PMSModule.Forms.Directories
{
    /// <summary>
    /// Interaction logic for PersonalForm.xaml
    /// </summary>
    public partial class PersonalForm : Window
    {
        /// <summary>
        /// Personnel directory window; the markup defines no content.
        /// </summary>
        public PersonalForm()
        {
            InitializeComponent();
        }
    }
}
