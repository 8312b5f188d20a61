using System;
using BaseLib;
using System.Linq;
using System.Windows.Data;
using Microsoft.Practices.Prism.ViewModel;
using HSEQModule.UI.UIViewRules;
using HSEQModule.ViewModels.Services;
using Shared;
using System.Collections.Generic;
using ViewSolutions.Selection;
using HSEQModule.UI.Directories;
using HSEQModule.UI;
using ViewModelBaseSolutions;
using System.ComponentModel;
using UI;
using DBServices.UsualEntity;
using DBServices.HSEQ;

namespace HSEQModule.ViewModels.Inspections
{
    /// <summary>
    /// Класс, представляющий данные условия фильтрации осмотров
    /// </summary>
    public class InspectionFilterConditionViewModel : NotificationObject
    {
        #region Поля
        /// <summary>
        /// These hold the last selected item so CurrentChanged can ignore moves that land on an
        /// equal item.
        /// </summary>
        UI_Item<UI_InspectionName> _InspectionNameOnLastSelect = null;
        UI_Item<UI_EnumItem<InspectionType, InspectionTypeConverter>> _InspectionTypeOnLastSelect = null;
        #endregion //Поля

        #region Вызов событий у верхнего класса
        /// <summary>
        /// Делегат для вызова события для верхнего класса при изменении критериев фильтрации
        /// </summary>
        public delegate void OnPropertiesConditionChanged();
        /// <summary>
        /// Событие для верхнего класса при изменении критериев фильтрации
        /// </summary>
        public event OnPropertiesConditionChanged PropertiesConditionChanged;
        #endregion Вызов событий у верхнего класса

        #region Получение доп моделей
        /// <summary>
        /// Выбранный элемент из списка условий IInspectionName
        /// </summary>
        public UI_Item<UI_InspectionName> InspectionName
        {
            get { return InspectionNameList != null ? InspectionNameList.CurrentItem as UI_Item<UI_InspectionName> : null; }                                            
        }
        /// <summary>
        /// Выбранный элемент из списка условий InspectionType
        /// </summary>
        public UI_Item<UI_EnumItem<InspectionType, InspectionTypeConverter>> InspectionType
        {
            get { return InspectionTypeList != null ? InspectionTypeList.CurrentItem as UI_Item<UI_EnumItem<InspectionType, InspectionTypeConverter>> : null; }
        }
        #endregion Получение доп моделей

        #region Списки в условии
        ICollectionView _InspectionNameList;
        /// <summary>
        /// Список условий IInspectionName (напр, название - аудит по ТБ, тип аудита аудит работы на судне и тд)
        /// </summary>
        public ICollectionView InspectionNameList
        {
            get { return _InspectionNameList; }
            private set
            {
                _InspectionNameList = value;
                RaisePropertyChanged(() => InspectionNameList);
            }
        }
        ICollectionView _InspectionTypeList;
        /// <summary>
        /// Список условий InspectionType (Осмотр, Аудит, Проф, Инсайд)
        /// </summary>
        public ICollectionView InspectionTypeList
        {
            get { return _InspectionTypeList; }
            private set
            {
                _InspectionTypeList = value;
                RaisePropertyChanged(() => InspectionTypeList);
            }
        }
        MultiSelectPanelViewModel<Ship> _ShipFilter;
        /// <summary>
        /// Фильтр по выбору указанных теплоходов (обо множество из списка теплоходов) 
        /// </summary>
        public MultiSelectPanelViewModel<Ship> ShipFilter
        {
            get { return _ShipFilter; }
            private set
            {
                _ShipFilter = value;
                RaisePropertyChanged(() => ShipFilter);
            }
        }
        MultiSelectPanelViewModel<UI_Inspector> _InspectorFilter;
        /// <summary>
        /// Фильтр по выбранным осмотрщикам (может быть подмножеством списка осматривалщиков)
        /// </summary>
        public MultiSelectPanelViewModel<UI_Inspector> InspectorFilter
        {
            get { return _InspectorFilter; }
            private set
            {
                _InspectorFilter = value;
                RaisePropertyChanged(() => InspectorFilter);
            }
        }

        #endregion Списки в условии

        #region Свойства
        /// <summary>
        /// Параметр фильтрации по данным для медфлоат или для компании
        /// </summary>
        public bool IsForFleet { get; private set; }
        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module_IsCompany; }
        }

        bool _DoNotRaisePropertyChanged;
        #endregion Свойства

        #region Конструкторы
        /// <summary>
        /// Конструктор класса. заполнящий список для условия при фильтрации - для медфлота (для теплоходов - подставляется текущий теплоход при создании)
        /// </summary>
        /// <param name="isForFleet">для осмотров флота или для теплохода</param>
        /// <param name="selectedShipsForFilter">текущий выбранный теплоход (если null - то автоматом определится как текущий теплоход, а в компнии никак не используется) </param>
        /// <param name="propertiesConditionChanged">делгат для вызова события для верхнего класса при изменении критериев фильтрации (произойдёт фильтрация)  
        /// верхний класс еще отавит себе, чтобы при изменении свойств условия - установить активность кнопки "применить фильтр"</param>
        public InspectionFilterConditionViewModel(bool isForFleet, List<Ship> selectedShipsForFilter, OnPropertiesConditionChanged propertiesConditionChanged)
        {
            IsForFleet = isForFleet;
            PropertiesConditionChanged = propertiesConditionChanged;

            LoadFilters(selectedShipsForFilter);
        }
        /// <summary>
        /// Конструктор класса. заполнящий список для условия при фильтрации (по поравнению с объектом условия фильтрации filter)
        /// </summary>
        /// <param name="filter">заполняем по объекту, с которым сравниваем</param>
        /// <param name="propertiesConditionChanged">делгат для вызова события для верхнего класса при изменении критериев фильтрации (произойдёт фильтрация)
        ///   верхний класс еще отавит себе, чтобы при изменении свойств условия - установить активность кнопки "применить фильтр" </param>
        public InspectionFilterConditionViewModel(InspectionFilterConditionViewModel filter, OnPropertiesConditionChanged propertiesConditionChanged)
        {
            IsForFleet = filter.IsForFleet;
            PropertiesConditionChanged = propertiesConditionChanged;

            // Ships are copied only in the fleet and company case, because ShipFilter exists only
            // then. In every other case it is null and would throw here.
            LoadFilters(IsForFleet && IsCompanyModule ? filter.ShipFilter.SelectedItems : null, filter.InspectorFilter.SelectedItems, filter.InspectionName, filter.InspectionType);
        }
        #endregion Конструкторы

        #region Помощники

        #region Помощники события вызова события у верхнего класса      
        /// <summary>
        /// вызов события у верхнего класса (какие-то критерии фильтрации изменились)        
        /// </summary>
        private void OnFilterChanged()
        {
            if (PropertiesConditionChanged != null)
                PropertiesConditionChanged();
        }
        /// <summary>
        /// при изменении одного из списков критериев фильтрации - вызываем событие для верхнего класса ViewModel (свойсвто PropertiesConditionChanged)
        /// </summary>
        private void InspectionNameList_CurrentChanged(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the handler returns when there is no list, or when a
            // previous selection exists and equals the new one. Only a real change goes on to
            // notify.
            if (InspectionNameList == null || _InspectionNameOnLastSelect != null && InspectionName.Equals(_InspectionNameOnLastSelect))
                return;

            _InspectionNameOnLastSelect = InspectionName;

            RaisePropertyChanged(() => InspectionName);

            // Clear sets this flag so that moving both lists to their first item does not fire two
            // separate filter-changed events.
            if (!_DoNotRaisePropertyChanged)
                OnFilterChanged();
        }
        /// <summary>
        /// при изменении одного из списков критериев фильтрации - вызываем событие для верхнего класса ViewModel (свойсвто PropertiesConditionChanged)
        /// </summary>
        private void InspectionTypeList_CurrentChanged(object sender, System.EventArgs e)
        {
            // The same rule applies as for InspectionName: an equal re-selection does not notify.
            if (InspectionTypeList == null || _InspectionTypeOnLastSelect != null && InspectionType.Equals(_InspectionTypeOnLastSelect))
                return;

            _InspectionTypeOnLastSelect = InspectionType;

            RaisePropertyChanged(() => InspectionType);

            if (!_DoNotRaisePropertyChanged)
                OnFilterChanged();
        }
        #endregion  вызова события у верхнего класса  

        #region другое
        /// <summary>
        /// Заполнить для условия списки свойств осмотра (InspectionType, InspectionName, Inspector и Ship (на медфлоте в модуле компании))
        /// </summary>
        /// <param name="selectedShipsForFilter">список выбранных теплоходов из родительского окна для предварительной фильтрации, иначе если null - то текущий</param>
        /// <param name="selectedInspectorsForFilter">список выбранных осмотрщиков из родительского окна для предварительной фильтрации (когда условие формируется по другому условию) </param>
        /// <param name="selectInspNameItem">выбрать тип осмотра (когда условие формируется по другому условию) </param>
        /// <param name="selectInspTypeItem">выбрать вид работ, тип данных осмотра (когда условие формируется по другому условию) </param>
        private void LoadFilters(List<Ship> selectedShipsForFilter, List<UI_Inspector> selectedInspectorsForFilter = null,
            UI_Item<UI_InspectionName> selectInspNameItem = null, UI_Item<UI_EnumItem<InspectionType, InspectionTypeConverter>> selectInspTypeItem = null)
        {
            #region Ship список теплоходов для множественного выбора если список для медфлота и для компании (при условии по пропулиям)
            // The ship multi-select is built only for fleet lists in the company module.
            // Everywhere else ShipFilter stays null, and the checks below allow for that.
            if (IsForFleet && IsCompanyModule)
            {
                List<Ship> shipInitializingList = new List<Ship>(ShipManager.GetShipList(false));
                ShipFilter = new MultiSelectPanelViewModel<Ship>(shipInitializingList, selectedShipsForFilter, OnFilterChanged);
            }
            #endregion Ship список теплоходов для множественного выбора если список для медфлота и для компании (при условии по пропулиям)

            #region Inspector список осмотрщиков для множественного выбора
            List<UI_Inspector> inspectorInitializingList = new InspectorService().GetAll();            
            InspectorFilter = new MultiSelectPanelViewModel<UI_Inspector>(inspectorInitializingList, selectedInspectorsForFilter, OnFilterChanged);
            #endregion Inspector список осмотрщиков для множественного выбора

            #region Inspection name список для выбора типа осмотра
            List<UI_Item<UI_InspectionName>> inspectionNameInitializingList = new InspectionNameService().GetAllActiveByType_UIItems_WithAllItem(IsForFleet);
            InspectionNameList = new ListCollectionView(inspectionNameInitializingList);            
            // If the item to restore is null or not in the new list, the first item is selected.
            // The list is built with an all item, so the first item presumably means no
            // restriction.
            if (selectInspNameItem == null || !InspectionNameList.MoveCurrentTo(selectInspNameItem))
                InspectionNameList.MoveCurrentToFirst();
            // The baseline is recorded before subscribing, so the initial positioning never counts
            // as a user change.
            _InspectionNameOnLastSelect = InspectionNameList.CurrentItem as UI_Item<UI_InspectionName>;
            InspectionNameList.CurrentChanged += new EventHandler(InspectionNameList_CurrentChanged);
            #endregion Inspection name список для выбора типа осмотра

            #region Inspection type (инспекция, аудит, ...) список для выбора типа осмотра
            List<UI_EnumItem<InspectionType, InspectionTypeConverter>> inspectionTypeInitializingList = UI_EnumItem<InspectionType, InspectionTypeConverter>.GetValues();
            // The true flag wraps the enum values like the name list, so that only Class entries
            // restrict the filter in IsInFilter.
            UI_ItemCollection<UI_EnumItem<InspectionType, InspectionTypeConverter>> inspectionTypeTemp = new UI_ItemCollection<UI_EnumItem<InspectionType, InspectionTypeConverter>>(inspectionTypeInitializingList, true, false);
            InspectionTypeList = new ListCollectionView(inspectionTypeTemp);
            if (selectInspTypeItem == null || !InspectionTypeList.MoveCurrentTo(selectInspTypeItem))
                InspectionTypeList.MoveCurrentToFirst();
            _InspectionTypeOnLastSelect = InspectionTypeList.CurrentItem as UI_Item<UI_EnumItem<InspectionType, InspectionTypeConverter>>;      
            InspectionTypeList.CurrentChanged += new EventHandler(InspectionTypeList_CurrentChanged);
            #endregion Inspection type (инспекция, аудит, ...) список для выбора типа осмотра
                      
        }
        #endregion другое

        #region Очистка условий
        /// <summary>
        /// очистить условия
        /// </summary>
        public void Clear()
        {
            // Both list resets are silenced so that Clear raises exactly one notification, at the
            // end.
            _DoNotRaisePropertyChanged = true;
            InspectionNameList.MoveCurrentToFirst();
            InspectionTypeList.MoveCurrentToFirst();
            _DoNotRaisePropertyChanged = false;

            if (InspectorFilter != null)
                InspectorFilter.Clear();
            if (ShipFilter != null)
                ShipFilter.Clear();

            // This is raised even if nothing was selected, so the parent always re-applies the
            // filter after Clear.
            OnFilterChanged();
        }        
        #endregion Очистка условий

        #region Проверка удовлеторяет ли объект критериям фильтра?
        /// <summary>
        /// Удовлетворяет ли объект осмотра установленным условиям отбора
        /// </summary>
        internal bool IsInFilter(object obj)
        {
            UI_Inspection inspection = obj as UI_Inspection;

            if (inspection == null) return false;
          

            // Only a concrete Class item restricts; any other item type lets every inspection
            // through.
            if (InspectionName.Type == UI_TypeItem.Class)
            {
                if (inspection.IdInspectionName != InspectionName.ItemObject.Id)
                    return false;
            }

            if (InspectionType.Type == UI_TypeItem.Class)
            {
                // The type comes from the inspection's form, not from the inspection itself.
                if (inspection.InspectionName.Type != InspectionType.ItemObject.Value)
                    return false;
            }

            // An empty or null selection of inspectors means no restriction by inspector.
            if (InspectorFilter.SelectedItems != null && InspectorFilter.SelectedItems.Count > 0)
            {
                if (!InspectorFilter.SelectedItems.Any(i => i.Id == inspection.IdInspector))
                    return false;
            }

            // ShipFilter is null outside the fleet and company case, so ships are not checked
            // there.
            if (ShipFilter != null && ShipFilter.SelectedItems != null  &&  ShipFilter.SelectedItems.Count > 0 )
            {
                if (!ShipFilter.SelectedItems.Any(i => i.Id == inspection.IdShip))
                    return false;
            }

            return true;
        }
        #endregion Проверка удовлеторяет ли объект критериям фильтра?        

        #endregion Помощники
    }
}
