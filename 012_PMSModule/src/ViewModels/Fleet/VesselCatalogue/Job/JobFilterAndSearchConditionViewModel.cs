using System;
using System.Linq;
using System.ComponentModel;
using UI;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using PMSModule.ViewModels.Services.Directories;
using EQUIPAGEModule.ViewModels.Services;
using EQUIPAGEModule.UI;
using PMSModule.UI.Directories;
using DBServices.PMS;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Collections.Generic;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job
{
   #region Section 1
      
  
    /// <summary>
    /// Holds the job filter lists and the job and object search text for a parent list view model.
    /// Each filter list is built only when its filter action was passed in, so a missing action
    /// leaves that list and its selected value null.
    /// </summary>
    public class JobFilterAndSearchConditionViewModel: NotificationObject
    {

#region Поля

      UI_Item<UI_Rank> _ResponsibleOnLastSelect = null;
      UI_Item<UI_JobType> _JobTypeOnLastSelect = null;
      UI_Item<UI_Partition> _PartitionOnLastSelect = null;
      UI_Item<JobStatus> _StatusOnLastSelect = null;
      string _JobDescription = null;
      string _JobDescriptionOnLastSearch = null;
      string _Object = null;
      string _ObjectOnLastSearch = null;
      /// <summary>
      /// Each list stays null until LoadFilters builds it, and it is built only when the matching
      /// filter action is set.
      /// </summary>
      ICollectionView _ResponsibleList = null; //null - когда метод фильтра не определен
      ICollectionView _JobTypeList = null; //null - когда метод фильтра не определен
      ICollectionView _PartitionList = null; //null - когда метод фильтра не определен
      ICollectionView _StatusList = null; //null - когда метод фильтра не определен

      bool _OneLine = false; //false - контролы поиска и фильтра будут размещены в две строки, true - в одну (фильтр в первую, контрол поиска во вторую

      #endregion

      #region Свойства

      /// <summary>
      /// Команда поиска
      /// </summary>
      public DelegateCommand SearchCommand { get; private set; }


      /// <summary>
      /// Ответственные
      /// </summary>
      public UI_Item<UI_Rank> Responsible
      {
         // The selection is read from the view's current item, so it is null both before the list
         // is loaded and when the current position is off the list.
         get { return ResponsibleList != null ? ResponsibleList.CurrentItem as UI_Item<UI_Rank> : null; }         
      }

      /// <summary>
      /// Тип работы
      /// </summary>
      public UI_Item<UI_JobType> JobType
      {
         get { return JobTypeList != null ? JobTypeList.CurrentItem as UI_Item<UI_JobType> : null; }
      }

      /// <summary>
      /// Раздел
      /// </summary>
      public UI_Item<UI_Partition> Partition
      {
         get { return PartitionList != null ? PartitionList.CurrentItem as UI_Item<UI_Partition> : null; }
      }

      /// <summary>
      /// Статус
      /// </summary>
      public UI_Item<JobStatus> Status
      {
         get { return StatusList != null ? StatusList.CurrentItem as UI_Item<JobStatus> : null; }
      }

      /// <summary>
      /// Описание работы
      /// </summary>
      public string JobDescription
      {
         get { return _JobDescription; }
         set
         {
            // An empty string is stored as null, so a cleared box and a box never filled compare
            // alike in the search change check.
            if (!string.IsNullOrEmpty(value))
               _JobDescription = value;
            else _JobDescription = null;
          
            RaisePropertyChanged(() => JobDescription);
         }
      }

      /// <summary>
      /// Описание объекта
      /// </summary>
      public string Object
      {
         get { return _Object; }
         set
         {
            if (!string.IsNullOrEmpty(value))
               _Object = value;
            else _Object = null;
          
            RaisePropertyChanged(() => Object);
         }
      }

      /// <summary>
      /// Список ответственных
      /// </summary>
      public ICollectionView ResponsibleList
      {
         get { return _ResponsibleList; }
         private set
         {
            _ResponsibleList = value;
            RaisePropertyChanged(() => ResponsibleList);
         }
      }

      /// <summary>
      /// Список типов работ
      /// </summary>
      public ICollectionView JobTypeList
      {
         get { return _JobTypeList; }
         private set
         {
            _JobTypeList = value;
            RaisePropertyChanged(() => JobTypeList);
         }
      }

      /// <summary>
      /// Список разделов
      /// </summary>
      public ICollectionView PartitionList
      {
         get { return _PartitionList; }
         private set
         {
            _PartitionList = value;
            RaisePropertyChanged(() => PartitionList);
         }
      }

      /// <summary>
      /// Список статусов
      /// </summary>
      public ICollectionView StatusList
      {
         get { return _StatusList; }
         private set
         {
            _StatusList = value;
            RaisePropertyChanged(() => StatusList);
         }
      }

      /// <summary>
      /// Размещать ли контролы поиска и фильтра в одну строку
      /// </summary>
      public bool OneLine
      {
         get { return _OneLine; }
         set { _OneLine = value; RaisePropertyChanged(() => OneLine); }
      }

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по статусу
      /// </summary>
      public bool ShowStatusFilter { get; set; }

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по разделу
      /// </summary>
      public bool ShowPartitionFilter { get; set; } 

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по ответственному
      /// </summary>
      public bool ShowResponsibleFilter { get;  set; }

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по типу работы
      /// </summary>
      public bool ShowJobTypeFilter { get; set; } 

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по имени работы (заполняется при инициализации VM)
      /// </summary>
      public bool ShowJobNameSearch { get; set; }     

      /// <summary>
      /// Отображать ли в форме (табе) фильтр по имени объекта (заполняется при инициализации VM)
      /// </summary>
      public bool ShowObjectSearch { get; set; }


      /// <summary>
      /// Статусы, которые не нужно отображать в фильтре статусов
      /// </summary>
      public List<JobStatus> ExcludeStatuses { get; set; }

      #region Действия, реализующие соответствующии фильтры
      /// <summary>
      /// Действие, реализующее фильтрацию по ответственному
      /// </summary>
      Action _filterByResponsibleMethodAction { get; set; }

      /// <summary>
      /// Действие, реализующее фильтрацию по типу работы
      /// </summary>
      Action _filterByJobTypeMethod { get; set; }

      /// <summary>
      /// Действие, реализующее фильтрацию по разделу 
      /// </summary>
      Action _filterByPartitionMethod { get; set; }

      /// <summary>
      /// Действие, реализующее фильтрацию по статусу
      /// </summary>
      Action _filterByStatusMethod { get; set; }

      /// <summary>
      /// Метод, реализующий поиск по названию работы и объекта. Переданный метод должен возвращать признак, был ли выполнен поиск
      /// </summary>
      Func<bool> _searchMethod { get; set; }
      #endregion

      #endregion

      #region Конструкторы

      /// <summary>
      /// Конструктор класса, необходимо указывать конкретные методы для фильтрации по соответствующим фильтрам
      /// </summary>
      /// <param name="filterByResponsibleMethodAction">Действие, реализующее фильтрацию по ответственному</param>
      /// <param name="filterByJobTypeMethod">Действие, реализующее фильтрацию по типу работ. </param>
      /// <param name="filterByPartitionMethod">Действие, реализующее фильтрацию по разделу</param>
      /// <param name="filterByStatusMethod">Действие, реализующее фильтрацию по статусу. </param>
      /// <param name="searchMethod">Действие, реализующее поиск по описанию работы и объекта</param>
      public JobFilterAndSearchConditionViewModel(
         Action filterByResponsibleMethodAction = null,
         Action filterByJobTypeMethod = null,
         Action filterByPartitionMethod = null,
         Action filterByStatusMethod = null,
         Func<bool> searchMethod = null)
      {
         ShowStatusFilter = true;
         ShowPartitionFilter = true;
         ShowResponsibleFilter = true;
         ShowJobTypeFilter = true;
         ShowJobNameSearch = true;
         ShowObjectSearch = true;

         _filterByResponsibleMethodAction = filterByResponsibleMethodAction;
         _filterByJobTypeMethod = filterByJobTypeMethod;
         _filterByPartitionMethod = filterByPartitionMethod;
         _filterByStatusMethod = filterByStatusMethod;
         _searchMethod = searchMethod;

         // The show flags are all set to true just above, so the search command is always created
         // here; a caller that changes the flags later gets no different command.
         if (ShowJobNameSearch || ShowObjectSearch)
            SearchCommand = new DelegateCommand(OnSearchCommand_Executed);
      }

      #endregion

      #region Методы

      /// <summary>
      /// Загрузка фильтров
      /// </summary>
      public void LoadFilters()
      {
         loadFilters();
      }

      /// <summary>
      /// Загрузка фильтров с выбором текущего значения по параметрам (обязательные параметры)
      /// </summary>
      /// <param name="selectResponsible">Ответственный</param>
      /// <param name="selectJobType">Тип работы</param>
      /// <param name="selectPartition">Раздел</param>
      /// <param name="selectStatus">Статус</param>
      public void LoadFilters(UI_Rank selectResponsible = null, UI_JobType selectJobType = null, UI_Partition selectPartition = null, JobStatus? selectStatus = null)
      {
         // The item arguments are passed as null so that each plain value is wrapped into an item
         // by the SetFilter overloads.
         loadFilters(null, selectResponsible, null, selectJobType, null, selectPartition, null, selectStatus);
      }

      /// <summary>
      /// Загрузка фильтров с выбором текущего значения по параметрам (обязательные параметры)
      /// </summary>
      /// <param name="selectResponsibleItem">Ответственный</param>
      /// <param name="selectJobTypeItem">Тип работы</param>
      /// <param name="selectPartitionItem">Раздел</param>
      /// <param name="selectStatusItem">Статус</param>
      public void LoadFilters(UI_Item<UI_Rank> selectResponsibleItem = null, UI_Item<UI_JobType> selectJobTypeItem = null, UI_Item<UI_Partition> selectPartitionItem = null, UI_Item<JobStatus> selectStatusItem = null)
      {
         loadFilters(selectResponsibleItem, null, selectJobTypeItem, null, selectPartitionItem, null, selectStatusItem);
      }

      private void loadFilters(UI_Item<UI_Rank> selectResponsibleItem = null, UI_Rank selectResponsible  = null, 
                               UI_Item<UI_JobType> selectJobTypeItem = null, UI_JobType selectJobType = null,
                               UI_Item<UI_Partition> selectPartitionItem = null, UI_Partition selectPartition = null,                               
                               UI_Item<JobStatus> selectStatusItem = null, JobStatus? selectStatus = null)
      {
         // Lists are built only for filters that have an action. Calling a SetFilter method for a
         // filter whose list was never built would dereference a null list.
         if (_filterByJobTypeMethod != null)
            loadAndGenerateJobTypeList(selectJobTypeItem, selectJobType);
         
         if (_filterByPartitionMethod != null)
            loadAndGeneratePartitionList(selectPartitionItem, selectPartition);

         if (_filterByResponsibleMethodAction != null)
            loadAndGenerateResponsibleList(selectResponsibleItem, selectResponsible);
         
         if(_filterByStatusMethod!=null)
            loadAndGenerateStatusList(selectStatusItem, selectStatus, ExcludeStatuses);
      }

      /// <summary>
      /// Загрузка и генерирование списка ответственных на основании прав доступа
      /// </summary>
      /// <param name="selectResponsibleItem">Выбранный заранее (если задан) ответственный (если не задан - выбирается "Все")</param>
      private void loadAndGenerateResponsibleList(UI_Item<UI_Rank> selectResponsibleItem, UI_Rank selectResponsible)
      {
         // The rank list includes the "all" and "not selected" items, so MoveCurrentToFirst in
         // SetFilter_Responsible lands on one of those fixed entries.
         var ranks = RankService.GetCrewRanks_UIItems_WithAllAndNonSelectItems();
         ResponsibleList = new ListCollectionView(ranks);
         if (selectResponsibleItem != null)
            SetFilter_Responsible(selectResponsibleItem);
         else if(selectResponsible!=null)
            SetFilter_Responsible(selectResponsible);
         // The starting selection is stored before the handler is attached, so setting the initial
         // value never runs the filter action. The first real change is then compared against this
         // stored value.
         _ResponsibleOnLastSelect = ResponsibleList.CurrentItem as UI_Item<UI_Rank>;
         ResponsibleList.CurrentChanged += ResponsibleList_CurrentChanged;
      }

      /// <summary>
      /// Загрузка и генерирование списка типов работ
      /// </summary>
      /// <param name="selectJobTypeItem">Выбранный заранее (если задан) тип работы (если не задан - выбирается "Все")</param>
      private void loadAndGenerateJobTypeList(UI_Item<UI_JobType> selectJobTypeItem, UI_JobType selectJobType)
      {
         var jobTypes = JobTypeService.GetJobType_UIItems_WithNonSelectAndAllItem();
         JobTypeList = new ListCollectionView(jobTypes);
         if (selectJobTypeItem != null)
            SetFilter_JobType(selectJobTypeItem);
         else if(selectJobType!=null)
            SetFilter_JobType(selectJobType);
         _JobTypeOnLastSelect = JobTypeList.CurrentItem as UI_Item<UI_JobType>;
         JobTypeList.CurrentChanged += JobTypeList_CurrentChanged;
      }

      /// <summary>
      /// Загрузка и генерирование списка разделов
      /// </summary>
      /// <param name="selectPartitionItem">Выбранный заранее (если задан) раздел (если не задан - выбирается "Все")</param>
      /// <returns></returns>
      private bool loadAndGeneratePartitionList(UI_Item<UI_Partition> selectPartitionItem, UI_Partition selectPartition)
      {
         var partitions = PartitionService.GetPartitions_UIItems_WithNonSelectAndAllItem();         
         PartitionList = new ListCollectionView(partitions);
         if (selectPartitionItem != null)
            SetFilter_Partition(selectPartitionItem);
         else if(selectPartition!=null)
            SetFilter_Partition(selectPartition);
         _PartitionOnLastSelect = PartitionList.CurrentItem as UI_Item<UI_Partition>;
         PartitionList.CurrentChanged += PartitionList_CurrentChanged;
         return true;
      }

      /// <summary>
      /// Загрузка и генерирование списка статусов
      /// </summary>
      /// <param name="selectStatusItem">Выбранный заранее (если задан) статус (если не задан - выбирается "Все")</param>
      /// <param name="excludeStatuses"></param>
      private void loadAndGenerateStatusList(UI_Item<JobStatus> selectStatusItem, JobStatus? selectStatus, List<JobStatus> excludeStatuses)
      {
         //Load Status list
         List<JobStatus> jobStatuses = ((JobStatus[])Enum.GetValues(typeof(JobStatus))).ToList();
         // First throws if the value is not in the list. NotDefined is always present here, but a
         // status listed twice in ExcludeStatuses, or NotDefined itself, would throw on its second
         // removal.
         jobStatuses.Remove(jobStatuses.Where(i => i == JobStatus.None).First());
         if (excludeStatuses != null && excludeStatuses.Count > 0)
         {
            foreach (JobStatus excludeStatus in excludeStatuses)
               jobStatuses.Remove(jobStatuses.Where(i => i == excludeStatus).First());
         }

         // The second argument is passed as true, in the same way the other lists carry an "all"
         // entry, so the first item is the one chosen when nothing is selected.
         UI_ItemCollection<JobStatus> jobStatusItemsCollection = new UI_ItemCollection<JobStatus>(jobStatuses, true);
         StatusList = new ListCollectionView(jobStatusItemsCollection);
         if (selectStatusItem != null)
            SetFilter_Status(selectStatusItem);
         else if (selectStatus.HasValue)
            SetFilter_Status(selectStatus);
         _StatusOnLastSelect = StatusList.CurrentItem as UI_Item<JobStatus>;
         StatusList.CurrentChanged += StatusList_CurrentChanged;
      }

      /// <summary>
      /// Установка фильтра по ответственному
      /// </summary>
      /// <param name="selectResponsible">Ответственный</param>
      public void SetFilter_Responsible(UI_Rank selectResponsible)
      {
         // A new item wrapping the value is matched by MoveCurrentTo, which relies on UI_Item
         // equality, not on the same reference.
         if (selectResponsible != null)
            SetFilter_Responsible(new UI_Item<UI_Rank>(selectResponsible));
         else SetFilter_Responsible((UI_Item<UI_Rank>)null);
      }

      /// <summary>
      /// Установка фильтра по ответственному
      /// </summary>
      /// <param name="selectResponsibleItem">Ответственный</param>
      public void SetFilter_Responsible(UI_Item<UI_Rank> selectResponsibleItem)
      {
         // If the item is not found, MoveCurrentTo leaves the view past the end, so the code falls
         // back to the first entry and the selection never stays empty.
         if (selectResponsibleItem == null || !ResponsibleList.MoveCurrentTo(selectResponsibleItem))
            ResponsibleList.MoveCurrentToFirst();
      }

      /// <summary>
      /// Установка фильтра по типу работы
      /// </summary>
      /// <param name="selectJobType">Тип работы</param>
      public void SetFilter_JobType(UI_JobType selectJobType)
      {
         if (selectJobType != null)
            SetFilter_JobType(new UI_Item<UI_JobType>(selectJobType));
         else  SetFilter_JobType((UI_Item<UI_JobType>)null);
      }

      /// <summary>
      /// Установка фильтра по типу работы
      /// </summary>
      /// <param name="selectJobTypeItem">Тип работы</param>
      public void SetFilter_JobType(UI_Item<UI_JobType> selectJobTypeItem)
      {
         if (selectJobTypeItem == null || !JobTypeList.MoveCurrentTo(selectJobTypeItem))
           JobTypeList.MoveCurrentToFirst();
      }

      /// <summary>
      /// Установка фильтра по разделу
      /// </summary>
      /// <param name="selectPartition">Раздел</param>
      public void SetFilter_Partition(UI_Partition selectPartition)
      {
         if (selectPartition != null)
            SetFilter_Partition(new UI_Item<UI_Partition>(selectPartition));
         else SetFilter_Partition((UI_Item<UI_Partition>)null);
      }

      /// <summary>
      /// Установка фильтра по разделу
      /// </summary>
      /// <param name="selectPartitionItem">Раздел</param>
      public void SetFilter_Partition(UI_Item<UI_Partition> selectPartitionItem)
      {
         if (selectPartitionItem == null || !PartitionList.MoveCurrentTo(selectPartitionItem))
            PartitionList.MoveCurrentToFirst();
      }

      /// <summary>
      /// Установка фильтра по статусу
      /// </summary>
      /// <param name="selectStatus">Статус</param>
      public void SetFilter_Status(JobStatus? selectStatus)
      {
         if(selectStatus.HasValue)
            SetFilter_Status(new UI_Item<JobStatus>(selectStatus.Value));
         else SetFilter_Status((UI_Item<JobStatus>)null);
      }

      /// <summary>
      /// Установка фильтра по статусу
      /// </summary>
      /// <param name="selectStatusItem">Статус</param>
      public  void SetFilter_Status(UI_Item<JobStatus> selectStatusItem)
      {
         if (selectStatusItem == null || !StatusList.MoveCurrentTo(selectStatusItem))
            StatusList.MoveCurrentToFirst();
      }


      /// <summary>
      /// Takes the choice of the older job filter panel (JobFiltersPanel) as this filter: each list
      /// holds just the chosen item. No choice counts as "all". A person stands for the rank the
      /// person holds, as plans name the responsible rank.
      /// </summary>
      public JobFilterAndSearchConditionViewModel SetFilters(DBServices.EntityItem<PMS_JobType> jobType, DBServices.EntityItem<DBServices.UsualEntity.Person> responsible, DBServices.EntityItem<PMS_Partition> partition)
      {
         JobTypeList = new ListCollectionView(new List<UI_Item<UI_JobType>> { toUIItem(jobType, item => new UI_JobType(item)) });
         ResponsibleList = new ListCollectionView(new List<UI_Item<UI_Rank>> { toUIItem(responsible, item => new UI_Rank(item.PersonRank ?? new DBServices.UsualEntity.Rank(item.IdRank))) });
         PartitionList = new ListCollectionView(new List<UI_Item<UI_Partition>> { toUIItem(partition, item => new UI_Partition(item)) });
         return this;
      }

      private static UI_Item<TUI> toUIItem<TEntity, TUI>(DBServices.EntityItem<TEntity> item, Func<TEntity, TUI> convert) where TEntity : DBServices.dbEntity
      {
         if (item == null || item.Type == DBServices.TypeItem.All)
            return new UI_Item<TUI>(UI_TypeItem.All, global::Resources.Properties.Resources.txtAll);
         if (item.Type == DBServices.TypeItem.None)
            return new UI_Item<TUI>(UI_TypeItem.None, item.NameItem);
         return new UI_Item<TUI>(convert(item.Entity));
      }

      /// <summary>
      /// Проверка, изменился ли шаблон поиска относительно последнего поиска
      /// </summary>
      private bool isSearchConditionChangedSinceLastSearch()
      {
         // For each field, a change means either non-null text that differs from the last search,
         // ignoring case, or text cleared to null after a non-null search. For example, "Pump"
         // then "pump" is not a change, but "Pump" then null is.
         if (!(JobDescription == null || JobDescription.Equals(_JobDescriptionOnLastSearch, StringComparison.OrdinalIgnoreCase)) ||
             (JobDescription == null && _JobDescriptionOnLastSearch != null))
            return true;
         else if (!(Object == null || Object.Equals(_ObjectOnLastSearch, StringComparison.OrdinalIgnoreCase)) ||
             (Object == null && _ObjectOnLastSearch != null))
            return true;
         else
            return false;
      }


      /// <summary>
      /// Сохранение последнего шаблона поиска
      /// </summary>
      private void saveCurrentSearchCondition()
      {
         _JobDescriptionOnLastSearch = JobDescription;
         _ObjectOnLastSearch = Object;
      }

      #region Методы-реакции на события
      private void ResponsibleList_CurrentChanged(object sender, EventArgs e)
      {
         // A null current item or a reselection of the same value is ignored, so the filter action
         // runs only on a real change of value.
         if (Responsible == null || _ResponsibleOnLastSelect != null && Responsible.Equals(_ResponsibleOnLastSelect))
            return;
         _ResponsibleOnLastSelect = Responsible;
         RaisePropertyChanged(() => Responsible);
         if(_filterByResponsibleMethodAction!=null)
            _filterByResponsibleMethodAction(); 
      }

      private void JobTypeList_CurrentChanged(object sender, EventArgs e)
      {
         if (JobType == null || _JobTypeOnLastSelect!=null && JobType.Equals(_JobTypeOnLastSelect))
            return;
         _JobTypeOnLastSelect = JobType;
         RaisePropertyChanged(() => JobType);
         if (_filterByJobTypeMethod != null)
            _filterByJobTypeMethod();
      }

      private void PartitionList_CurrentChanged(object sender, EventArgs e)
      {
         if (Partition == null || _PartitionOnLastSelect!=null && Partition.Equals(_PartitionOnLastSelect))
            return;
         _PartitionOnLastSelect = Partition;
         RaisePropertyChanged(() => Partition);
         if (_filterByPartitionMethod != null)
            _filterByPartitionMethod();
      }

      private void StatusList_CurrentChanged(object sender, EventArgs e)
      {
         if (Status == null || _StatusOnLastSelect!=null && Status.Equals(_StatusOnLastSelect))
            return;
         _StatusOnLastSelect = Status;
         RaisePropertyChanged(() => Status);
         if (_filterByStatusMethod != null)
            _filterByStatusMethod();
      }

      /// <summary>
      /// Установка фильтра по имени работы и имени объекта
      /// </summary>
      private void OnSearchCommand_Executed()
      {
         // When nothing has changed, no search is run and the stored condition is only refreshed.
         if(!isSearchConditionChangedSinceLastSearch())
         {
            saveCurrentSearchCondition();
         }
         else if (_searchMethod != null)
         {
            // The condition is saved only if the parent reports that the search ran, so a search
            // it declined is tried again on the next command.
            if (_searchMethod()) //если в родительской VM выполнен фильтр по имени работы
            {
               saveCurrentSearchCondition();
            }
         }
      }
      #endregion
      #endregion
   }

   #endregion
}
