/*
 * Wraps a DMS_SmsPartition for the UI: Name_rus, Name_en and Number write straight through to the
 * entity and raise change notifications. Name is derived on each read by
 * TranslateValueMultiConverter from both names, and ToString returns it. Validation covers the two
 * names and the number, and a static check asks the entity layer whether another partition already
 * uses the number. SmsPartitionComparerByNumber orders partitions by Number, with descending
 * negating the result.
 */
using DBServices.DMS;
using DBServices.Services;
using DMSModule.UI.Convertors;
using System;
using System.Text;
using System.Windows.Data;
using ViewModelBaseSolutions.UIEntityHelper;
using MVVMHelper.Validators;

namespace DMSModule.UI.SMS
{
    public class UI_SmsPartition : UI_ChangingEntity<DMS_SmsPartition>
    {
        #region Свойства

        public string Name_rus
        {
            set
            {
                _entity.Name_rus = value;
                RaisePropertyChanged(() => Name_rus);
            }
            get
            {
                return _entity.Name_rus;
            }
        }

        public string Name_en
        {
            set
            {
                _entity.Name_en = value;
                RaisePropertyChanged(() => Name_en);
            }
            get
            {
                return _entity.Name_en;
            }
        }

        public string Name
        {
            get
            {
                // Same approach as in UI_SmsDocument: a new converter on each read, Name_rus first
                // and Name_en second, with null as the result for anything that is not a string.
                IMultiValueConverter converter = new TranslateValueMultiConverter();
                object[] values = new string[] { Name_rus, Name_en };
                return converter.Convert(values, null, null, null) as string;
            }
        }

        public string Number
        {
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
            get
            {
                return _entity.Number;
            }
        }

        #endregion

        public UI_SmsPartition() : base() { }

        public UI_SmsPartition(DMS_SmsPartition entity) : base(entity)
        {
        }
        public override void Delete()
        {
            // Deletion goes through the entity call, not the base Delete.
            _entity.DeleteAndCreateRemoveCommandsForAllShips();
        }

        public override string ToString()
        {
            return Name;
        }

        #region INotifyDataErrorInfo

        public override string this[string columnName]
        {
            get
            {
                // Number uses bounds 1 and 1500 here, where UI_SmsDocument uses 1 and 50 for its
                // own Number. All other columns report no error.
                switch (columnName)
                {
                    case "Name_rus":
                        return ValidatorVM.String_CheckOnEmpty(Name_rus, 1, 1500);

                    case "Name_en":
                        return ValidatorVM.String_CheckOnEmpty(Name_en, 1, 1500);

                    case "Number":
                        return ValidatorVM.String_CheckOnEmpty(Number, 1, 1500);

                    default:
                        return null;
                }
            }
        }
        public static bool IsExistPartitionWithSameNumber(UI_SmsPartition partition)
        {
            // The partition's own Id is passed with its number, and the partition must not be
            // null.
            return DMS_SmsPartition.IsExistPartitionWithSameNumber(partition.Number, partition.Id);
        }

        #endregion
    }

    public class SmsPartitionComparerByNumber : MVVMHelper.Extensions.ICustomComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            var _x = x as UI_SmsPartition;
            var _y = y as UI_SmsPartition;

            MultipleNumberComparer comparer = new MultipleNumberComparer();
            // Arguments that are not partitions are compared as null numbers.
            var result = comparer.Compare(_x?.Number, _y?.Number);

            return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? result : result * (-1);
        }
    }
}
