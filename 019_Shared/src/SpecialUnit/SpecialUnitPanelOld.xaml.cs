using System.Windows;
using System.Windows.Controls;
using DBServices;
using Resources.Validators;

namespace Shared.SpecialUnit
{
    /// <summary>
    /// A value typed in its unit, bound to CurrentValue. A text that is no value of the unit
    /// leaves CurrentValue as it was and is marked as an error by HasErrors.
    /// </summary>
    public partial class SpecialUnitPanelOld : UserControl
    {
        public static readonly DependencyProperty CurrentValueProperty =
            DependencyProperty.Register("CurrentValue", typeof(decimal?), typeof(SpecialUnitPanelOld),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueOrUnitChanged));

        public static readonly DependencyProperty SpecialUnitTypeProperty =
            DependencyProperty.Register("SpecialUnitType", typeof(SpecialUnitValue?), typeof(SpecialUnitPanelOld),
                new FrameworkPropertyMetadata(null, OnValueOrUnitChanged));

        private bool _isTyping;

        public decimal? CurrentValue
        {
            get { return (decimal?)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public SpecialUnitValue? SpecialUnitType
        {
            get { return (SpecialUnitValue?)GetValue(SpecialUnitTypeProperty); }
            set { SetValue(SpecialUnitTypeProperty, value); }
        }

        public SpecialUnitPanelOld()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True, and the box marked, when the text is no value of the unit, or when a value is
        /// required and none is given.
        /// </summary>
        public bool HasErrors(bool checkIsRequired = true)
        {
            decimal? value;
            bool hasError = !ComplexNumber.TryParse(txtValue.Text, SpecialUnitType, out value) || (checkIsRequired && !value.HasValue);
            if (hasError)
                ValidateHelper.SetError(txtValue, global::Resources.Properties.Resources.txtEnterData);
            return hasError;
        }

        /// <summary>
        /// For ValidateHelper.HasErrorsInAllTargetElements: a hidden panel has no errors.
        /// </summary>
        public static bool HasErrorsInSpecialUnitPanel(SpecialUnitPanelOld panel, bool checkIsRequired)
        {
            return panel.Visibility == Visibility.Visible && panel.HasErrors(checkIsRequired);
        }

        private static void OnValueOrUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (SpecialUnitPanelOld)d;
            if (!panel._isTyping)
                panel.txtValue.Text = ComplexNumber.ToText(panel.CurrentValue, panel.SpecialUnitType);
        }

        private void TxtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal? value;
            if (!ComplexNumber.TryParse(txtValue.Text, SpecialUnitType, out value))
                return;
            _isTyping = true;
            CurrentValue = value;
            _isTyping = false;
        }
    }
}
