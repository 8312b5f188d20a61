/*
 * A dialog view model that edits only the name and unit of a free-form spare entry and never adds
 * one. The constructor stores the starting name, unit and a callback, fills the unit list, then
 * calls Initialize_ActionEdit. The editable copy is built from the stored values, and the change
 * check compares it against them. Saving sends the edited pair back through the callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using MVVMHelper.Validators;
using DBServices;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem
{
    public class ItemOtherModifyViewModel : ModifyOnWindowTViewModel<ItemOtherModifyViewModel.ItemOtherViewModel>
    {
        #region Свойства

        /// <summary>
        /// Backing field for the unit list the view binds to; it is replaced as a whole, which
        /// raises the change notification.
        /// </summary>
        private ICollectionView _UnitList;
        public ICollectionView UnitList
        {
            get
            {
                return _UnitList;
            }
            private set
            {
                _UnitList = value;
                RaisePropertyChanged(() => UnitList);
            }
        }

        #region Приватные свойства
        /// <summary>
        /// The starting values stay untouched so that the change check can compare the edited copy
        /// against them.
        /// </summary>
        private string _spareNameSource { get; set; }
        private UnitValue? _spareUnitSource { get; set; }
        private Action<string, UnitValue> _setOtherSpare { get; set; }
        #endregion //Приватные свойства

        #endregion //Свойства

        #region Конструкторы
        public ItemOtherModifyViewModel(string spareName, UnitValue? spareUnit, Action<string, UnitValue> setOtherSpare)
            : base(null, null)
        {
            _spareNameSource = spareName;
            _spareUnitSource = spareUnit;
            _setOtherSpare = setOtherSpare;
            UnitList_Initialize();
            Initialize_ActionEdit();
        }
        #endregion // Конструкторы


        #region Методы

        // Инициализация коллекции ед.измерения.
        private void UnitList_Initialize(UnitValue? spareUnit = null)
        {
            // Wraps the values from Unit.GetValues in a ListCollectionView so the view gets a
            // collection view it can bind to.
            UnitList = new ListCollectionView((System.Collections.IList)Unit.GetValues());
        }

        #region Реализация абстрактных методов базового класса
        protected override ItemOtherViewModel GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override ItemOtherViewModel GetTModelForEditing()
        {
            ItemOtherViewModel modifyTModel = new ItemOtherViewModel();            
            modifyTModel.SpareName = _spareNameSource;
            // With no starting unit, SpareUnit keeps the default UnitValue; the change check and
            // validation treat a value whose int is 0 or below as no unit.
            if (_spareUnitSource != null) modifyTModel.SpareUnit = _spareUnitSource.Value;
            return modifyTModel;
        }

        protected override bool Add(ItemOtherViewModel obj)
        {
            throw new NotSupportedException();
        }

        protected override bool Save(ItemOtherViewModel obj, out bool changesHaveBeenMade)
        {
            // Without a callback the edit has nowhere to go, so save reports failure and no
            // changes.
            if (_setOtherSpare == null)
            {
                changesHaveBeenMade = false;
                return false;
            }
            // Any save with a callback counts as a change; the edited name and unit reach the
            // caller only through the callback.
            changesHaveBeenMade = true;
            _setOtherSpare.Invoke(obj.SpareName, obj.SpareUnit);
            return true;
        }

        protected override bool WasAddingTModelChanged()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Blank names count as equal, so blank against null is no change, while "Bolt" against
        /// "Bolt " is a change because any difference in the text counts. Units at int 0 or below
        /// count as no unit: 0 against a null source is no change, 0 against 3 is a change, and 2
        /// against 2 is no change.
        /// </summary>
        protected override bool WasEdittingTModelChanged()
        {
            if (!string.IsNullOrWhiteSpace(ModifyTModel.SpareName))
            {
                if (ModifyTModel.SpareName.CompareTo(_spareNameSource) != 0) return true;
            }
            else if (!string.IsNullOrWhiteSpace(_spareNameSource)) return true;
            if ((int)ModifyTModel.SpareUnit > 0)
            {
                if (ModifyTModel.SpareUnit.CompareTo(_spareUnitSource) != 0) return true;
            }
            else if ((_spareUnitSource != null) && ((int)_spareUnitSource.Value > 0)) return true;
            return false;
        }
        #endregion //Реализация абстрактных методов базового класса

        #endregion //Методы

        public class ItemOtherViewModel : NotificationObjectWithDataErrorInfo
        {
            #region Свойства
            private string _SpareName;
            public string SpareName
            {
                get
                {
                    return _SpareName;
                }
                set
                {
                    _SpareName = value;
                    RaisePropertyChanged(() => SpareName);
                }
            }

            private UnitValue _SpareUnit;
            public UnitValue SpareUnit
            {
                get
                {
                    return _SpareUnit;
                }
                set
                {
                    _SpareUnit = value;
                    RaisePropertyChanged(() => SpareUnit);
                }
            }
            #endregion //Свойства

            #region Проверка полей на корректность
            /// <summary>
            /// The data-error indexer returns an error message for a property, or null for
            /// properties it does not check.
            /// </summary>
            public override string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "SpareName":
                            // The name is checked with bounds 1 and 1500.
                            return ValidatorVM.String_CheckOnEmpty(SpareName, 1, 1500);
                        case "SpareUnit":
                            // The unit is checked as a selected id by its int value, so the
                            // default unit with int 0 fails the check.
                            return ValidatorVM.SelectedId_CheckOnEmpty((int)SpareUnit);
                        default:
                            return null;
                    }
                }
            }
            #endregion //Проверка полей на корректность
        }
    }
}
