/*
 * Wraps each constant of an enum in an item with a nullable value so the constants can be listed
 * in the UI. GetValues builds one item per constant and returns them sorted by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI
{
    public class UI_EnumItem<TEnum, TConverter> where TEnum : struct where TConverter : System.Windows.Data.IValueConverter, new()
    {

        public Nullable<TEnum> Value { get; set; }

        public UI_EnumItem(Nullable<TEnum> val)
        {
            Value = val;
        }


        public static List<UI_EnumItem<TEnum, TConverter>> GetValues()
        {
            List<UI_EnumItem<TEnum, TConverter>> items = new List<UI_EnumItem<TEnum, TConverter>>();

            foreach (TEnum constant in Enum.GetValues(typeof(TEnum)))
            {
                UI_EnumItem<TEnum, TConverter> i = new UI_EnumItem<TEnum, TConverter>(constant);
                items.Add(i);
            }

            // Sorting by the constants' values keeps the list order independent of the order in
            // which the constants are declared.
            List<UI_EnumItem<TEnum, TConverter>> resultItems = items.OrderBy(i => i.Value).ToList();

            return resultItems;
        }
    }
}
