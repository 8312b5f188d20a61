namespace Shared.SpecialUnit
{
    /// <summary>
    /// Checks of a value typed in a unit, for IDataErrorInfo: the error text, or null when right.
    /// </summary>
    public static class ValidatorVM
    {
        /// <summary>
        /// The value must be given, be a value of its unit and lie in the range, as
        /// MVVMHelper.Validators.ValidatorVM.Decimal_CheckOnInRange checks a number.
        /// </summary>
        public static string ComplexNumber_CheckOnInRange(ComplexNumber value, decimal min, decimal max, bool canBeEqualToMin)
        {
            if (value == null || !value.IsValidEnter() || value.IsNull())
                return global::Resources.Properties.Resources.txtEnterData;
            return MVVMHelper.Validators.ValidatorVM.Decimal_CheckOnInRange(value.BaseValue.Value, min, max, canBeEqualToMin);
        }
    }
}
