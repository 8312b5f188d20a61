/*
 * Wraps a PMS_Requisition entity for the UI, so that most properties read and write the entity and
 * then raise change notifications. Status, type, department, destination, ship, item lists and
 * files are kept in fields of the wrapper. SetEntity makes sure InnerInfo exists, then builds the
 * wrapped item list that matches Kind and the file wrappers, once each. Add/AddJob and
 * Save/SaveJob turn the UI lists back into entity lists and pass them to the entity's complex add
 * or save calls. The indexer gives per-property validation messages, and some rules depend on
 * Kind.
 */
using DBServices;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using MVVMHelper.Validators;
using Shared;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using Kind = DBServices.PMS.Requisition.RequisitionKind;
using BaseLib;

namespace PMSModule.UI.Requisition
{
	public class UI_Requisition : UI_ChangingEntity<PMS_Requisition>
	{
		/// <summary>
		/// Holds the UI status only. SetStatus_Creating and SetStatus_Created also write the entity
		/// status, but this property's setter does not.
		/// </summary>
		private UIRequisitionStatus _Status;
		private UI_RequisitionType _Type;
		private UI_RequisitionDepartment _Department;
		private UI_RequisitionDestination _Destination;
		private Ship _Ship;

		/// <summary>
		/// Built by generateItems only when Kind is not Job. It stays null if the entity had no
		/// Items.
		/// </summary>
		private List<UI_SpareOrderItem> _Items { get; set; }
		/// <summary>
		/// Built by generateItems only when Kind is Job.
		/// </summary>
		private List<UI_JobOrderItem> _ItemsJob { get; set; }
		private List<PMS_JobPlan> _ItemsJobPlan { get; set; }

		public string Description
		{
			get { return _entity.Description; }
			set
			{
				_entity.Description = value;
				base.RaisePropertyChanged(() => Description);
			}
		}

		public string Port
		{
			get { return _entity.Port; }
			set
			{
				_entity.Port = value;
				base.RaisePropertyChanged(() => Port);
			}
		}

		public Kind Kind => _entity.Kind;

		/// <summary>
		/// A requisition created by the company takes the company-wide prefix. Any other takes the
		/// prefix of the ship given by IdShip.
		/// </summary>
		public string Prefix => CreatedByCompany ? PMSCompanySetting.CompanySetting.Prefix : ShipManager.GetShipPrefix(IdShip);

		/// <summary>
		/// Gives null while Number is null. Otherwise it joins prefix, number, a slash and the date
		/// as yyyy-MM-dd, so prefix "P" with number 42 gives "P42/" followed by the date.
		/// </summary>
		public string FullNumber => Number == null ? null : String.Format("{0}{1}/{2}", Prefix, Number.Value, Date.ToString("yyyy-MM-dd"));

		/// <summary>
		/// The local Id is shown when the side that created the requisition matches the running
		/// module, and IDOuter is shown when it doesn't. For example, a company-created requisition
		/// opened in the company module shows Id, but outside the company module it shows IDOuter.
		/// A local Id of zero or less gives null, so an unsaved requisition has no number.
		/// </summary>
		public int? Number => CreatedByCompany ? 
			!AppManager.CommonInfo.Module_IsCompany ? _entity.IDOuter : _entity.Id <= 0 ? (int?)null : _entity.Id :
			!AppManager.CommonInfo.Module_IsCompany ? _entity.Id <= 0 ? (int?)null : _entity.Id : _entity.IDOuter;

		public DateTime Date
		{
			get { return _entity.Date; }
			set
			{
				_entity.Date = value;
				base.RaisePropertyChanged(() => Date);
			}
		}

		public UIRequisitionStatus Status
		{
			get { return _Status; }
			set
			{
				_Status = value;
				base.RaisePropertyChanged(() => Status);
			}
		}

		public int? IdShip
		{
			get { return _entity.IdShip; }
			set
			{
				_entity.IdShip = value;
				base.RaisePropertyChanged(() => IdShip);
			}
		}

		public int IdRequisitionDepartment
		{
			get { return _entity.IdRequisitionDepartment; }
			set
			{
				_entity.IdRequisitionDepartment = value;
				base.RaisePropertyChanged(() => IdRequisitionDepartment);
			}
		}

		public int? IdRequisitionType
		{
			get { return _entity.IdRequisitionType; }
			set
			{
				_entity.IdRequisitionType = value;
				base.RaisePropertyChanged(() => IdRequisitionType);
			}
		}

		public int? IdRequisitionDestination
		{
			get { return _entity.IdRequisitionDestination; }
			set
			{
				_entity.IdRequisitionDestination = value;
				base.RaisePropertyChanged(() => IdRequisitionDestination);
			}
		}

		public Boolean IsUrgent
		{
			get { return _entity.IsUrgent; }
			set
			{
				_entity.IsUrgent = value;
				base.RaisePropertyChanged(() => IsUrgent);
			}
		}

		public DateTime? PerformToDate
		{
			get { return _entity.PerformToDate; }
			set
			{
				_entity.PerformToDate = value;
				base.RaisePropertyChanged(() => PerformToDate);
			}
		}

		public DateTime? ClosedDate
		{
			get { return _entity.ClosedDate; }
			set
			{
				_entity.ClosedDate = value;
				base.RaisePropertyChanged(() => ClosedDate);
			}
		}

		/// <summary>
		/// The getter gives null without InnerInfo. The setter then drops the value without
		/// notifying. Entities passed through SetEntity always get an InnerInfo, so they keep the
		/// value.
		/// </summary>
		public String SuperintendentComment
		{
			get { return _entity.InnerInfo != null ? _entity.InnerInfo.SuperintendentComment : null; }
			set
			{
				if (_entity.InnerInfo == null) return;
				_entity.InnerInfo.SuperintendentComment = value;
				base.RaisePropertyChanged(() => SuperintendentComment);
			}
		}

		public String PerformerCompanyComment
		{
			get { return _entity.InnerInfo != null ? _entity.InnerInfo.PerformerCompanyComment : null; }
			set
			{
				if (_entity.InnerInfo == null) return;
				_entity.InnerInfo.PerformerCompanyComment = value;
				base.RaisePropertyChanged(() => PerformerCompanyComment);
			}
		}

		public string ProviderComment
		{
			get { return _entity.InnerInfo != null ? _entity.InnerInfo.ProviderComment : null; }
			set
			{
				if (_entity.InnerInfo == null) return;
				_entity.InnerInfo.ProviderComment = value;
				base.RaisePropertyChanged(() => ProviderComment);
			}
		}

		public string CommentForShip
		{
			get { return _entity.CommentForShip; }
			set
			{
				_entity.CommentForShip = value;
				base.RaisePropertyChanged(() => CommentForShip);
			}
		}

		public Boolean CreatedByCompany
		{
			get
			{
				return _entity.CreatedByCompany;
			}
			set
			{
				_entity.CreatedByCompany = value;
				base.RaisePropertyChanged(() => CreatedByCompany);
			}
		}

		public override Boolean WasPropertiesValuesChanged
		{
			get
			{
				// A saved InnerInfo (Id > 0) reports its own change flag. An unsaved one counts as
				// changed only if it holds a non-blank superintendent comment, and a missing one
				// adds nothing. The result is ORed with the entity's own flag.
				bool ret = _entity.InnerInfo != null ? _entity.InnerInfo.Id > 0 ? _entity.InnerInfo.WasPropertiesValuesChanged : !String.IsNullOrWhiteSpace(_entity.InnerInfo.SuperintendentComment) : false;

				return base.WasPropertiesValuesChanged || ret;
			}
		}

		public UI_RequisitionType Type
		{
			get
			{
				// Built on first read and cached. If the entity's Type navigation isn't loaded, a
				// stub holding only the Id is wrapped instead, so the getter still returns a value
				// whenever IdRequisitionType is set.
				if (_Type == null && IdRequisitionType.HasValue)
				{
					if (_entity.Type != null)
						_Type = new UI_RequisitionType(_entity.Type);
					else
					{
						PMS_RequisitionType type = new PMS_RequisitionType() { Id = IdRequisitionType.Value };
						_Type = new UI_RequisitionType(type);
					}
				}
				return _Type;
			}
			set
			{
				_Type = value;
				// Keeps the id in step with the chosen object. Assigning null clears
				// IdRequisitionType.
				IdRequisitionType = value == null ? (int?)null : value.Id;
				base.RaisePropertyChanged(() => Type);
			}
		}

		public UI_RequisitionDepartment Department
		{
			get
			{
				// Unlike Type and Destination, there is no id-only fallback here. If the entity's
				// Department isn't loaded, this stays null.
				if (_Department == null && _entity.Department != null)
					_Department = new UI_RequisitionDepartment(_entity.Department);
				return _Department;
			}
			set
			{
				_Department = value;
				// The id is non-nullable, so clearing the department stores 0.
				IdRequisitionDepartment = value != null ? value.Id : 0;
				base.RaisePropertyChanged(() => Department);
			}
		}

		public UI_RequisitionDestination Destination
		{
			get
			{
				// Uses the same lazy pattern as Type: it wraps the loaded Destination, or a stub
				// carrying only IdRequisitionDestination.
				if (_Destination == null && IdRequisitionDestination.HasValue)
				{
					if (_entity.Destination != null)
						_Destination = new UI_RequisitionDestination(_entity.Destination);
					else
					{
						PMS_RequisitionDestination type = new PMS_RequisitionDestination() { Id = IdRequisitionDestination.Value };
						_Destination = new UI_RequisitionDestination(type);
					}
				}
				return _Destination;
			}
			set
			{
				_Destination = value;
				IdRequisitionDestination = value == null ? (int?)null : value.Id;
				base.RaisePropertyChanged(() => Destination);
			}
		}

		public Ship Ship
		{
			get
			{
				// In the ship module this is the current ship. Elsewhere it is looked up by
				// IdShip, which must then have a value, because casting a null int? throws
				// InvalidOperationException. The assignment goes through the setter, so the first
				// read raises a Ship notification.
				if (_Ship == null)
					Ship = AppManager.CommonInfo.Module_IsShip ? Shared.CurrentShipManager.CurrentShip : ShipManager.GetShip((int)IdShip);
				return _Ship;
			}
			set
			{
				_Ship = value;
				base.RaisePropertyChanged(() => Ship);
			}
		}

		public List<UI_SpareOrderItem> Items
		{
			get { return _Items; }
			set
			{
				_Items = value;
				base.RaisePropertyChanged(() => Items);
			}
		}

		public List<UI_JobOrderItem> ItemsJob
		{
			get { return _ItemsJob; }
			set
			{
				_ItemsJob = value;
				base.RaisePropertyChanged(() => ItemsJob);
			}
		}

		public List<PMS_JobPlan> ItemsJobPlan
		{
			get { return _ItemsJobPlan; }
			set
			{
				_ItemsJobPlan = value;
				base.RaisePropertyChanged(() => ItemsJobPlan);
			}
		}

		private Int32? _ItemCount { get; set; }
		public IChangeInfo ChangeInfo => _entity.ChangeInfoForViewing;

		public Int32 ItemCount
		{
			// Once a value has been set, for example by generateItems from the built list, it
			// overrides the count stored on the entity. Before that, the entity's count is
			// returned.
			get { return _ItemCount != null ? _ItemCount.Value : _entity.ItemCount; }
			set
			{
				_ItemCount = value;
				base.RaisePropertyChanged(() => ItemCount);
			}
		}

		public Int32 ConfirmedItemCount => _entity.ConfirmedItemCount;

		public Int32 DeliveriedItemCount => _entity.DeliveriedItemCount;

		public Int32 RejectedItemCount => _entity.RejectedItemCount;

		public Int32 ClosedItemCount => _entity.ClosedItemCount;

		/// <summary>Заявка изменена другой стороной и не просмотрена (по её записи об изменениях)</summary>
		public Boolean IsOldCopyNonEmpty
		{
			// Reads false when the entity has no ChangeInfo. The setter still notifies in that
			// case, even though nothing is stored.
			get { return _entity.ChangeInfo != null && _entity.ChangeInfo.IsOldCopyNonEmpty; }
			set
			{
				if (_entity.ChangeInfo != null) _entity.ChangeInfo.IsOldCopyNonEmpty = value;
				RaisePropertyChanged(() => IsOldCopyNonEmpty);
			}
		}

		public Boolean ChildrenHasChanges
		{
			get { return _entity.ChildrenHasChanges; }
			set
			{
				_entity.ChildrenHasChanges = value;
				RaisePropertyChanged(() => ChildrenHasChanges);
			}
		}

		private List<UI_FileItem<PMS_RequisitionFileInfo>> _Files { get; set; }
		public List<UI_FileItem<PMS_RequisitionFileInfo>> Files
		{
			get { return _Files; }
			set
			{
				_Files = value;
				base.RaisePropertyChanged(() => Files);
			}
		}

		private Int32 _FilesCount { get; set; }
		public Int32 FilesCount
		{
			get { return _FilesCount; }
			set
			{
				_FilesCount = value;
				// HasFiles is derived from FilesCount, so bindings to it are notified here too.
				RaisePropertyChanged(() => HasFiles);
				RaisePropertyChanged(() => FilesCount);
			}
		}

		public Boolean HasFiles => FilesCount > 0;

		#region constructor
		public UI_Requisition() { }

		public UI_Requisition(Kind requisitionKind, Ship ship)
		{
			// Ship is assigned through the property, so the getter's own lookup by IdShip is not
			// needed for a requisition built this way.
			_entity.Kind = requisitionKind;
			Ship = ship;
		}

		public UI_Requisition(PMS_Requisition entity) : base(entity) { }
		#endregion

		#region functions

		public override void SetEntity(PMS_Requisition entity)
		{
			// InnerInfo is created before base.SetEntity so that the comment properties and
			// WasPropertiesValuesChanged have an object to work with.
			if (entity.InnerInfo == null)
				entity.InnerInfo = new PMS_Requisition_InnerInfo();

			base.SetEntity(entity);

			// Lists are built after the entity is set, because both builders read _entity.
			generateItems();
			generateFiles();
		}

		private void generateItems()
		{
			// Only the list that matches Kind is built. The null check on the existing list means
			// a later SetEntity call keeps the lists already built and does not rebuild them from
			// the new entity.
			if (_entity.Kind == Kind.Job)
			{
				if (_entity.ItemsJob != null && ItemsJob == null)
				{
					ItemsJob = new List<UI_JobOrderItem>();
					foreach (PMS_JobOrderItem item in _entity.ItemsJob)
					{
						ItemsJob.Add(new UI_JobOrderItem(item));
					}
					// Overrides ItemCount with the number of wrapped items, so three job items
					// give 3 whatever the entity's stored count says.
					ItemCount = ItemsJob.Count;
				}
			}
			else
			{
				if (_entity.Items != null && Items == null)
				{
					Items = new List<UI_SpareOrderItem>();
					foreach (PMS_SpareOrderItem item in _entity.Items)
					{
						Items.Add(new UI_SpareOrderItem(item));
					}
					ItemCount = Items.Count;
				}
			}
		}

		private void generateFiles()
		{
			// Works once, like generateItems: files are wrapped only if the entity has them and no
			// list exists yet. FilesCount is then set, which also refreshes HasFiles.
			if (_entity.Files != null && Files == null)
			{
				Files = new List<UI_FileItem<PMS_RequisitionFileInfo>>();
				foreach (PMS_RequisitionFileInfo file in _entity.Files)
				{
					Files.Add(new UI_FileItem<PMS_RequisitionFileInfo>(file));
				}
				FilesCount = Files.Count;
			}
		}

		/// <summary>
		/// Writes the entity directly and raises no PerformToDate notification.
		/// </summary>
		public void SetDate(DateTime date)
		{
			_entity.PerformToDate = date;
		}

		/// <summary>
		/// Sets the entity status and the UI status together, so that both stay in agreement.
		/// </summary>
		public void SetStatus_Creating()
		{
			_entity.Status = RequisitionStatus.Creating;
			Status = UIRequisitionStatus.Creating;
		}

		public void SetStatus_Created()
		{
			_entity.Status = RequisitionStatus.Created;
			Status = UIRequisitionStatus.Created;
		}

		/// <summary>
		/// Converts the UI wrappers into their entities and calls AddComplex. Each per-item file
		/// list is paired with its item's entity, and a null itemFiles becomes an empty list rather
		/// than null.
		/// </summary>
		public void Add(List<UI_SpareOrderItem> items, List<UI_FileItem<PMS_RequisitionFileInfo>> files, List<KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>> itemFiles)
		{
			List<PMS_SpareOrderItem> 					listItems = UIEntityListConvertor.GetTEntityList<UI_SpareOrderItem, PMS_SpareOrderItem>(items);
			List<PMS_RequisitionFileInfo> 				listFiles = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(files);
			List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>> listItemFiles = new List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>>();

			if (itemFiles != null)
			{
				foreach (KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>> item in itemFiles)
				{
					List<PMS_SpareOrderItemFileInfo> listFilesForItem = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_SpareOrderItemFileInfo>, PMS_SpareOrderItemFileInfo>(item.Value);
					listItemFiles.Add(new KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>(item.Key.GetEntity(), listFilesForItem));
				}
			}

			_entity.AddComplex(listItems, listFiles, listItemFiles);
		}

		/// <summary>
		/// Does the same as Add for job items, handing the converted lists to AddComplexJob.
		/// </summary>
		public void AddJob(List<UI_JobOrderItem> items, List<UI_FileItem<PMS_RequisitionFileInfo>> files, List<KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>>> itemFiles)
		{
			List<PMS_JobOrderItem> 						listItems = UIEntityListConvertor.GetTEntityList<UI_JobOrderItem, PMS_JobOrderItem>(items);
			List<PMS_RequisitionFileInfo> 				listFiles = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(files);
			List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>> listItemFiles = new List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>>();

			if (itemFiles != null)
			{
				foreach (KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>> item in itemFiles)
				{
					List<PMS_JobOrderItemFileInfo> listFilesForItem = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_JobOrderItemFileInfo>, PMS_JobOrderItemFileInfo>(item.Value);
					listItemFiles.Add(new KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>(item.Key.GetEntity(), listFilesForItem));
				}
			}

			_entity.AddComplexJob(listItems, listFiles, listItemFiles);
		}

		/// <summary>
		/// Converts the added and deleted items, requisition files and item files into entity
		/// lists, in the same way as Add. It returns the Boolean result of SaveComplex.
		/// </summary>
		public Boolean Save(List<UI_SpareOrderItem> itemsForAdding, List<UI_SpareOrderItem> itemsForDeleting,
							List<UI_FileItem<PMS_RequisitionFileInfo>> filesForAdding, List<UI_FileItem<PMS_RequisitionFileInfo>> filesForDeleting,
							List<KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>> itemFilesForAdding, List<UI_FileItem<PMS_SpareOrderItemFileInfo>> itemFilesForDeleting)
		{
			List<PMS_SpareOrderItem> 					listItemsForAdding 		= UIEntityListConvertor.GetTEntityList<UI_SpareOrderItem, PMS_SpareOrderItem>(itemsForAdding);
			List<PMS_SpareOrderItem> 					listItemsForDeleting 	= UIEntityListConvertor.GetTEntityList<UI_SpareOrderItem, PMS_SpareOrderItem>(itemsForDeleting);
			List<PMS_RequisitionFileInfo> 				listFilesForAdding 		= UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(filesForAdding);
			List<PMS_RequisitionFileInfo> 				listFilesForDeleting 	= UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(filesForDeleting);
			List<PMS_SpareOrderItemFileInfo> 			listItemFilesForDeleting = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_SpareOrderItemFileInfo>, PMS_SpareOrderItemFileInfo>(itemFilesForDeleting);
			List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>> listItemFilesForAdding = new List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>>();

			// A null map of files to add gives an empty list, so SaveComplex always receives a
			// list.
			if (itemFilesForAdding != null)
			{
				foreach (KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>> item in itemFilesForAdding)
				{
					List<PMS_SpareOrderItemFileInfo> listFilesForItem = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_SpareOrderItemFileInfo>, PMS_SpareOrderItemFileInfo>(item.Value);
					listItemFilesForAdding.Add(new KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>(item.Key.GetEntity(), listFilesForItem));
				}
			}

			return _entity.SaveComplex(listItemsForAdding, listItemsForDeleting, listFilesForAdding, listFilesForDeleting, listItemFilesForAdding, listItemFilesForDeleting);
		}

		/// <summary>
		/// Unlike Save, this also takes items to modify. It passes the entity a delegate to
		/// PMSModuleManager.UpdateChangeInfo for updating change info during the save.
		/// </summary>
		public Boolean SaveJob(List<UI_JobOrderItem> itemsForAdding, List<UI_JobOrderItem> itemsForDeleting, List<UI_JobOrderItem> itemsForModify,
							List<UI_FileItem<PMS_RequisitionFileInfo>> filesForAdding, List<UI_FileItem<PMS_RequisitionFileInfo>> filesForDeleting,
							List<KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>>> itemFilesForAdding, List<UI_FileItem<PMS_JobOrderItemFileInfo>> itemFilesForDeleting)
		{
			List<PMS_JobOrderItem> 						listItemsForAdding 		= UIEntityListConvertor.GetTEntityList<UI_JobOrderItem, PMS_JobOrderItem>(itemsForAdding);
			List<PMS_JobOrderItem> 						listItemsForDeleting 	= UIEntityListConvertor.GetTEntityList<UI_JobOrderItem, PMS_JobOrderItem>(itemsForDeleting);
			List<PMS_JobOrderItem> 						listItemsForModify 		= UIEntityListConvertor.GetTEntityList<UI_JobOrderItem, PMS_JobOrderItem>(itemsForModify);
			List<PMS_RequisitionFileInfo> 				listFilesForAdding 		= UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(filesForAdding);
			List<PMS_RequisitionFileInfo> 				listFilesForDeleting 	= UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_RequisitionFileInfo>, PMS_RequisitionFileInfo>(filesForDeleting);
			List<PMS_JobOrderItemFileInfo> 				listItemFilesForDeleting = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_JobOrderItemFileInfo>, PMS_JobOrderItemFileInfo>(itemFilesForDeleting);
			List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>> listItemFilesForAdding = new List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>>();

			if (itemFilesForAdding != null)
			{
				foreach (KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>> item in itemFilesForAdding)
				{
					List<PMS_JobOrderItemFileInfo> listFilesForItem = UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_JobOrderItemFileInfo>, PMS_JobOrderItemFileInfo>(item.Value);
					listItemFilesForAdding.Add(new KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>(item.Key.GetEntity(), listFilesForItem));
				}
			}

			return _entity.SaveComplexJob(listItemsForAdding, listItemsForDeleting, listItemsForModify,
										listFilesForAdding, listFilesForDeleting, listItemFilesForAdding, listItemFilesForDeleting, new DBServices.PMS.PMS_ChangingEntity.UpdateChangeInfoForEntity(PMSModuleManager.UpdateChangeInfo<PMS_IChangingEntityExpansion>));
		}

		public void LoadChangeInfo()
		{
			// ChangeInfo reads ChangeInfoForViewing, so it is refreshed by notifying after the
			// load.
			_entity.LoadChangeInfoForView(true, true);
			RaisePropertyChanged(() => ChangeInfo);
		}

		public override String ToString()
		{
			return Description;
		}

		/// <summary>
		/// Gives a validation message for a column, and null means valid. Description is required,
		/// with length 1 to 1500, only for Job requisitions. PerformToDate is required for every
		/// kind except Job, and a department must be chosen for every kind.
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case nameof(Description): return Kind == Kind.Job ? ValidatorVM.String_CheckOnEmpty(Description, 1, 1500) : null;
					case nameof(IdRequisitionDepartment): return ValidatorVM.SelectedId_CheckOnEmpty(IdRequisitionDepartment);
					case nameof(PerformToDate): return Kind == Kind.Job ? (string)null : ValidatorVM.CheckOnNull(PerformToDate);
					default: return null;
				}
			}
		}

		/// <summary>
		/// Copies the header fields only; date, ship, status, number, items and files are left
		/// alone. The four comments are copied only in a company-type module and only when asked
		/// for. The comment setters drop values here if this requisition has no InnerInfo.
		/// </summary>
		public void CopyRequisition(UI_Requisition itemSource, Boolean isCopyWhithComment = false)
		{
			Description = itemSource.Description;
			IdRequisitionDepartment = itemSource.IdRequisitionDepartment;
			IdRequisitionType = itemSource.IdRequisitionType;
			IdRequisitionDestination = itemSource.IdRequisitionDestination;
			IsUrgent = itemSource.IsUrgent;
			Port = itemSource.Port;
			if (AppManager.CommonInfo.Module_IsTypeCompany && isCopyWhithComment)
			{
				SuperintendentComment = itemSource.SuperintendentComment;
				CommentForShip = itemSource.CommentForShip;
				PerformerCompanyComment = itemSource.PerformerCompanyComment;
				ProviderComment = itemSource.ProviderComment;
			}
		}
		#endregion
	}
}
