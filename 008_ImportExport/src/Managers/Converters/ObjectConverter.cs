/*
 * Converts equipment objects between the database and the serializable package, where the objects
 * form a parent–child tree. Export serializes each object flat and collects every added batch in
 * one list. FinishActions then records the counts and rebuilds the tree by linking each object
 * under its parent found in the same list. Import walks that tree: roots get their parent and
 * partition ids resolved from the serialized ids, and children are created recursively and take
 * their parent's partition. Pages of the tree are served by a tree paginator. Edits go through an
 * old copy of the entity, and a field is written only when the copy's setter reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BaseLib;
using DBServices.PMS;
using DBServices.EI;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class ObjectToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_Object, SerializableObject>
	{
		/// <summary>
		/// Collects every added object across export batches in flat form; it is built into a tree
		/// only in FinishActions.
		/// </summary>
		private List<SerializableObject> _addedNotHierarchicallyBuiltObjects;

		public ObjectToSerializeConverter() { }

		public ObjectToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

		protected override void SetFields(SerializableObject serializableEntity, PMS_Object entity)
		{
			// IdParentOuter holds the source object's IdParent, and IdParent holds the parent's
			// IDOuter; the partition uses the same split. The ObjectParent and Partition
			// navigation properties are read only when the matching id has a value.
			serializableEntity.IdParentOuter = entity.IdParent;
			if (entity.IdParent.HasValue) serializableEntity.IdParent = entity.ObjectParent.IDOuter;
			serializableEntity.IdPartitionOuter = entity.IdPartition;
			if (entity.IdPartition.HasValue) serializableEntity.IdPartition = entity.Partition.IDOuter;
			serializableEntity.Name = entity.Name;
			serializableEntity.Producer = entity.Producer;
			serializableEntity.Type = entity.Type;
			serializableEntity.SerialNumber = entity.SerialNumber;
			serializableEntity.IsCritical = entity.IsCritical;
			serializableEntity.IsSystem = entity.IsSystem;
			serializableEntity.CatalogueNumber = entity.CatalogueNumber;
			serializableEntity.ProductionYear = entity.ProductionYear;
			// Starts empty so that GetHierarchicallyBuiltObjects can add child objects to it.
			serializableEntity.SubObjects = new List<SerializableObject>();
		}

		protected override List<SerializableObject> Package_ListForAdd { get { return Package.ObjectsBranchToAdd; } set { Package.ObjectsBranchToAdd = value; } }
		protected override List<SerializableObject> Package_ListForEdit { get { return Package.ObjectsToModify; } set { Package.ObjectsToModify = value; } }

		protected override void MoveAddedEntityLists(List<SerializableObject> listForAdd)
		{
			// Null or empty batches are ignored. The first non-empty batch is kept as that list
			// object rather than copied, so later batches are appended to that same list.
			if (listForAdd != null && listForAdd.Count > 0)
			{
				if (_addedNotHierarchicallyBuiltObjects == null)
				{
					_addedNotHierarchicallyBuiltObjects = listForAdd;
				}
				else
				{
					_addedNotHierarchicallyBuiltObjects.AddRange(listForAdd);
				}
			}
		}

		protected override void FinishActions()
		{
			// Counts are taken from the flat list before it becomes a tree. NumberOfObjectToAdd
			// therefore counts every object, nested ones included, while the package's add list is
			// then replaced with the roots only.
			Package.NumberOfObjectToAdd = _addedNotHierarchicallyBuiltObjects != null ? _addedNotHierarchicallyBuiltObjects.Count() : 0;
			Package.NumberOfObjectToEdit = Package_ListForEdit.Count();

			Package_ListForAdd = GetHierarchicallyBuiltObjects(_addedNotHierarchicallyBuiltObjects);
		}

		/// <summary>
		/// Each object's parent is looked up by matching its IdParentOuter against the IdOuter of
		/// the objects in the same list. A match adds the object to that parent's SubObjects;
		/// otherwise it becomes a root. Example: A (IdOuter 1, no parent), B (IdOuter 2,
		/// IdParentOuter 1) and C (IdOuter 3, IdParentOuter 9, not in the list) give roots [A, C],
		/// with B under A. Each lookup scans the whole list.
		/// </summary>
		private List<SerializableObject> GetHierarchicallyBuiltObjects(List<SerializableObject> notHierarchicallyBuiltObjects)
		{
			var res = new List<SerializableObject>();
			if (notHierarchicallyBuiltObjects == null || notHierarchicallyBuiltObjects.Count() == 0) return res;

			foreach (var obj in notHierarchicallyBuiltObjects)
			{
				SerializableObject parent = null;
				if(obj.IdParentOuter != null)
					parent = notHierarchicallyBuiltObjects.Find(item => item.IdOuter == obj.IdParentOuter);

				if (parent != null)
					parent.SubObjects.Add(obj);
				else
					res.Add(obj);
			}

			return res;
		}
	}

	public class ObjectFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableObject, PMS_Object>
	{
		/// <summary>
		/// Built in StartSkipActionsForAdded and read by GetPage_Added, so a page can only be
		/// requested after that setup has run.
		/// </summary>
		private TreeListPaginator<SerializableObject> _TreeListPaginator;

		public ObjectFromSerializeConverter() { }

		public ObjectFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }


		protected override List<SerializableObject> AddedList { get { return Package.ObjectsBranchToAdd; } }
		protected override List<SerializableObject> ModifiedList { get { return Package.ObjectsToModify; } }

		protected override void SetFieldsInNewEntity(SerializableObject serializeEntity, PMS_Object entity)
		{
			entity.Name = serializeEntity.Name;
			entity.Producer = serializeEntity.Producer;
			entity.Type = serializeEntity.Type;
			entity.IsCritical = serializeEntity.IsCritical;
			entity.IsSystem = serializeEntity.IsSystem;

			// In the Company module a new object gets only the fields set above. Other modules
			// also copy serial number, catalogue number and production year.
			switch (AppManager.CommonInfo.Module)
			{
				case CommonProgrammInfo.TypeModule.Company:
					//Ничего, так как шаблонирование работает только для наименования
					break;

				default:
					entity.SerialNumber = serializeEntity.SerialNumber;
					entity.CatalogueNumber = serializeEntity.CatalogueNumber;
					entity.ProductionYear = serializeEntity.ProductionYear;
					break;
			}
		}

		protected override PMS_Object CreateDbEntity() { return new PMS_Object(); }

		private PMS_Object FormAddedEntityWithChildren(SerializableObject serializeEntity, PMS_Object parent)
		{
			// The base FormAddedEntity builds the entity; a null result drops this object together
			// with its whole subtree.
			var entity = FormAddedEntity(serializeEntity, parent);
			if (entity == null) return null;

			// Every object in the tree gets the ship id from the import arguments and a fresh
			// children collection. Children that come back null are skipped rather than added.
			entity.IdShip = ImportArgs.ShipId;
			entity.ObjectChildren = new System.Collections.ObjectModel.ObservableCollection<PMS_Object>();
			PMS_Object child;
			foreach(SerializableObject child_serializeEntity in serializeEntity.SubObjects)
			{
				child = FormAddedEntityWithChildren(child_serializeEntity, entity);
				if (child != null) entity.ObjectChildren.Add(child);
			}

			return entity;
		}

		protected override void FormCopy(SerializableObject serializeEntity, PMS_Object entity)
		{
			// An existing old copy is cleared and reused; otherwise one is created from the
			// entity, so each import starts the change record empty. SetCopyFields, given
			// IsUseTemplate, returns the flag that marks whether the copy holds anything.
			if (entity.OldCopy == null)
				entity.OldCopy = new PMS_Object_OldCopy(entity);
			else
				entity.OldCopy.Clear();

			entity.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, entity, entity.IsUseTemplate);
		}

		#region Установка полей
		/// <summary>Установить значения полей на изменение при импортировании на судно</summary>
		protected override bool SetFieldsOnEditingByImportInShip(SerializableObject serializeEntity, PMS_Object entity)
		{
			PMS_Object_OldCopy oldCopy = entity.OldCopy as PMS_Object_OldCopy;
			bool hasChanges = false;
			
			// hasChanges is passed through both helpers. Each returns true if it, or an earlier
			// step, found a change.
			hasChanges = SetName(serializeEntity, oldCopy, entity, hasChanges);
			hasChanges = SetOtherData(serializeEntity, oldCopy, entity, hasChanges);

			// For a system object, serial number, production year and catalogue number are set to
			// null when they are not empty. These clearings are not counted in the returned flag.
			if(serializeEntity.IsSystem.HasValue && serializeEntity.IsSystem.Value)
			{
				if (!string.IsNullOrEmpty(entity.SerialNumber)) entity.SerialNumber = null;
				if (!string.IsNullOrEmpty(entity.ProductionYear)) entity.ProductionYear = null;
				if (!string.IsNullOrEmpty(entity.CatalogueNumber)) entity.CatalogueNumber = null;
			}

			return hasChanges;
		}

		/// <summary>Установить значения полей на изменение при импортировании в компанию</summary>
		protected override bool SetFieldsOnEditingByImportInCompany(SerializableObject serializeEntity, PMS_Object entity)
		{
			PMS_Object_OldCopy oldCopy = entity.OldCopy as PMS_Object_OldCopy;
			bool hasChanges = false;

			// Identification fields are imported only for objects whose IsSystem is null or false.
			// For a system object nothing is written and the method returns false.
			if (!entity.IsSystem.HasValue || !entity.IsSystem.Value)
			{
				if (oldCopy.Set_SerialNumber(serializeEntity.SerialNumber))
				{
					hasChanges = true;
					entity.SerialNumber = serializeEntity.SerialNumber;
				}

				if (oldCopy.Set_CatalogueNumber(serializeEntity.CatalogueNumber))
				{
					hasChanges = true;
					entity.CatalogueNumber = serializeEntity.CatalogueNumber;
				}

				if(oldCopy.Set_ProductionYear(serializeEntity.ProductionYear))
				{
					hasChanges = true;
					entity.ProductionYear = serializeEntity.ProductionYear;
				}
			}

			return hasChanges;
		}

		/// <summary>Установить значения полей на изменение при импортировании в компанию не над шаблонным объектом</summary>
		protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUser(SerializableObject serializeEntity, PMS_Object entity)
		{
			PMS_Object_OldCopy oldCopy = entity.OldCopy as PMS_Object_OldCopy;
			bool hasChanges = false;

			// Only the name is taken here; the not-templated variant below takes producer, type
			// and the two flags instead.
			hasChanges = SetName(serializeEntity, oldCopy, entity, hasChanges);

			return hasChanges;
		}

		/// <summary>Установить значения полей на изменение при импортировании в компанию не над шаблонным объектом</summary>
		protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(SerializableObject serializeEntity, PMS_Object entity)
		{
			PMS_Object_OldCopy oldCopy = entity.OldCopy as PMS_Object_OldCopy;
			bool hasChanges = false;

			hasChanges = SetOtherData(serializeEntity, oldCopy, entity, hasChanges);

			return hasChanges;
		}

		#endregion

		#region Установка полей и перенесение изменений в копию
		private bool SetName(SerializableObject serializeEntity, PMS_Object_OldCopy oldCopy, PMS_Object obj, bool hasChanges)
		{
			// The name is written to the object only when the old copy's setter returns true. The
			// method returns true if that happened or if hasChanges was already true.
			if(oldCopy.Set_Name(serializeEntity.Name))
			{
				hasChanges = true;
				obj.Name = serializeEntity.Name;
			}

			return hasChanges;
		}

		private bool SetOtherData(SerializableObject serializeEntity, PMS_Object_OldCopy oldCopy, PMS_Object obj, bool hasChanges)
		{
			if(oldCopy.Set_Producer(serializeEntity.Producer))
			{
				hasChanges = true;
				obj.Producer = serializeEntity.Producer;
			}
			if(oldCopy.Set_Type(serializeEntity.Type))
			{
				hasChanges = true;
				obj.Type = serializeEntity.Type;
			}
			// A null IsCritical or IsSystem is compared as false, but the nullable value itself is
			// written, so the entity can receive null.
			if(oldCopy.Set_IsCritical(serializeEntity.IsCritical.HasValue ? serializeEntity.IsCritical.Value : false))
			{
				hasChanges = true;
				obj.IsCritical = serializeEntity.IsCritical;
			}
			if(oldCopy.Set_IsSystem(serializeEntity.IsSystem.HasValue ? serializeEntity.IsSystem.Value : false))
			{
				hasChanges = true;
				obj.IsSystem = serializeEntity.IsSystem;
			}

			return hasChanges;
		}
		#endregion

		protected override bool CheckAndSetOptionalComplexProperty(SerializableObject serializeEntity, PMS_Object parent, PMS_Object entity)
		{
			var res = false;

			var complexHelper = new ComplexFieldHelper(DbImportManager);

			// Only a root object resolves its partition and parent from the serialized ids through
			// ComplexFieldHelper. Each id is assigned only when the helper reports it set, and the
			// result is true if either check returned true. A child takes its partition from its
			// parent, and its parent id is not set here.
			if (parent == null)
			{
				int? idPartition = entity.IdPartition;
				bool isPartitionSet;
				res = complexHelper.CheckComplexField<PMS_Partition>(ref idPartition, out isPartitionSet, serializeEntity.IdPartition, serializeEntity.IdPartitionOuter);
				if (isPartitionSet) entity.IdPartition = idPartition;

				int? idParent = entity.IdParent;
				bool isParentSet;
				res |= complexHelper.CheckComplexField<PMS_Object>(ref idParent, out isParentSet, serializeEntity.IdParent, serializeEntity.IdParentOuter);
				if (isParentSet) entity.IdParent = idParent;
			}
			else
				entity.IdPartition = parent.IdPartition;
			
			return res;
		}

		protected override void StartActions_Added()
		{
			// Passes the added tree, the modified list and GetChildren, so the helper can walk
			// into sub-objects.
			OldVersionConverter.OldVersionConverter<SerializableObject>.ReplaceModified(AddedList, ModifiedList, GetChildren);
		}

		/// <summary>
		/// Every entry in the added list is formed as a root with no parent, and its subtree is
		/// then formed recursively.
		/// </summary>
		protected override PMS_Object FormAddedEntityInListForAdding(SerializableObject item) { return FormAddedEntityWithChildren(item, null); }

		protected override void StartSkipActionsForAdded(List<SerializableObject> list, int skipNumber)
		{
			// Paging follows the tree: the paginator gets the root list, the page length from the
			// import arguments, the number of items to skip and GetChildren.
			_TreeListPaginator = new TreeListPaginator<SerializableObject>(list, ImportArgs.PageLength, skipNumber, GetChildren);
		}

		protected override List<SerializableObject> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
		{
			// skipNumber and number are not used here. The paginator keeps its own position and
			// reports through actualNumberInPage how many items the page holds.
			return _TreeListPaginator.GetPage(out actualNumberInPage);
		}

		private List<SerializableObject> GetChildren(SerializableObject entity)
		{
			return entity.SubObjects;
		}
	}
}
