using System.Collections.Generic;
using System.Windows;
using UIMessager.Forms;

namespace UIMessager.Services.Message
{
    /// <summary>
    /// A confirmation that also asks which of several variants to take. The variants chosen in the
    /// window come back through their IsSelected.
    /// </summary>
    public static class MsgSpecialConfirm
    {
        public class ConfirmVariantType
        {
            public string Text { get; private set; }

            public bool IsSelected { get; set; }

            public ConfirmVariantType(string text, bool isSelected = false)
            {
                Text = text;
                IsSelected = isSelected;
            }
        }

        public static MessageBoxResult Show(string message, string variantsCaption, ref List<ConfirmVariantType> variants)
        {
            var form = new SpecialConfirmForm(message, variantsCaption, variants);
            return form.ShowDialog() == true ? MessageBoxResult.Yes : MessageBoxResult.No;
        }
    }
}
