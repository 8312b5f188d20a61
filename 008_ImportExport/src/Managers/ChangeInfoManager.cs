using System;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers
{
	/// <summary>
	/// Converts change history between database records and package form, and decides the state
	/// each record takes on the receiving side.
	/// </summary>
	public static class ChangeInfoManager
	{
		public static SerializableChangeInfo Get(IChangingEntity entity, bool transformChangeInfo, string shipName)
		{
			var serializeChangeInfo = new SerializableChangeInfo();
			if (transformChangeInfo)
			{
				// With transformChangeInfo, dates and user names come from ChangeInfoForViewing.
				// State and IsNotUsed always come from ChangeInfo.
				entity.LoadFullChangeInfo(true, false);
				Initialize(serializeChangeInfo, entity.ChangeInfo, entity.ChangeInfoForViewing, shipName);
			}
			else
			{
				entity.LoadChangeInfo(true, false);
				Initialize(serializeChangeInfo, entity.ChangeInfo, entity.ChangeInfo, shipName);
			}
			return serializeChangeInfo;
		}

		public static SerializableChangeInfo Get(ChangeInfoRecord changeInfo, string shipName)
		{
			var serializeChangeInfo = new SerializableChangeInfo();
			Initialize(serializeChangeInfo, changeInfo, changeInfo, shipName);
			return serializeChangeInfo;

		}

		private static void Initialize(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo,
			IChangeInfo changeInfoForTransformerData, string shipName)
		{
			// Maps CREATED_OUTER to CREATED_LOCALLY, CHANGED_LOCALLY to ONLY_UPDATE_IS_NEEDED, and
			// ONLY_UPDATE_IS_NEEDED to CHANGED_LOCALLY. Any other state throws, so such records
			// cannot be exported.
			switch (changeInfo.State)
			{
				case EntityState.CREATED_OUTER:
					serializeChangeInfo.FutureState = EntityState.CREATED_LOCALLY;
					break;
				case EntityState.CHANGED_LOCALLY:
					serializeChangeInfo.FutureState = EntityState.ONLY_UPDATE_IS_NEEDED;
					break;
				case EntityState.ONLY_UPDATE_IS_NEEDED:
					serializeChangeInfo.FutureState = EntityState.CHANGED_LOCALLY;
					break;
				default:
					throw new NotImplementedException("Не сопоставлено значение Статуса при экспорте");
			}

			serializeChangeInfo.IsNotUsed = changeInfo.IsNotUsed;
			serializeChangeInfo.CreateDate = changeInfoForTransformerData.CreateDate;
			serializeChangeInfo.ModifyDate = changeInfoForTransformerData.ModifyDate;
			// Non-office modules always send the creator. The office sends it only when
			// WasCreatedByOuter is explicitly false, and a null value leaves UserCreator unset.
			if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.GR_OFFICE
				|| (changeInfo.WasCreatedByOuter.HasValue && !changeInfo.WasCreatedByOuter.Value))
			{
				// On the ship, the ship name is appended after a space, as "{user} {ship}".
				if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.GR_SHIP) 
					serializeChangeInfo.UserCreator = string.Format("{0} {1}", changeInfoForTransformerData.UserCreatorName, shipName);
				else serializeChangeInfo.UserCreator = changeInfoForTransformerData.UserCreatorName;
			}
			if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.GR_SHIP) 
				serializeChangeInfo.UserEditor = string.Format("{0} {1}", changeInfoForTransformerData.UserEditorSelfName, shipName);
			else serializeChangeInfo.UserEditor = changeInfoForTransformerData.UserEditorSelfName;
			serializeChangeInfo.IsModifiedBySuperUser = false;
		}

		public static void ModifyChangeInfo(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo, DateTime date, int importPackageId)
		{
			ModifyChangeInfo(serializeChangeInfo, changeInfo);
			// The import date and package id are written after the shared field update.
			changeInfo.LastImportDate = date;
			changeInfo.IdPackageLastImport = importPackageId;
		}
		
		public static void ModifyChangeInfo(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo)
		{
			// Creation date and creator are applied only for additions, so edits keep the local
			// ones.
			if (serializeChangeInfo.IsAdding)
			{
				changeInfo.CreateDate = serializeChangeInfo.CreateDate;
				changeInfo.UserOuterCreator = serializeChangeInfo.UserCreator;
				changeInfo.WasAddedByLastImport = true;
			}
			else
			{
				changeInfo.WasAddedByLastImport = false;
			}
			changeInfo.ModifyDateOuter = serializeChangeInfo.ModifyDate;
			changeInfo.UserOuter = serializeChangeInfo.UserEditor;
			// The receiver takes the state the sender computed in Initialize.
			changeInfo.State = serializeChangeInfo.FutureState;
			changeInfo.IsNotUsed = serializeChangeInfo.IsNotUsed;
		}

		internal static void SetChangeInfoForNewEntity(IChangingEntity entity, SerializableChangeInfo serialChangeInfo)
		{
			entity.ChangeInfo = new ChangeInfoRecord();
			ModifyChangeInfo(serialChangeInfo, entity.ChangeInfo);
		}

		internal static void SetChangeInfoForNewEntity(IChangingEntity entity, DateTime date, int importPackageId, SerializableChangeInfo serialChangeInfo)
		{
			entity.ChangeInfo = new ChangeInfoRecord();
			ModifyChangeInfo(serialChangeInfo, entity.ChangeInfo, date, importPackageId);
		}

		internal static void SetChangeInfoForNewEntity(ChangeInfoRecord changeInfo, DateTime date, int importPackageId, SerializableChangeInfo serialChangeInfo)
		{
			ModifyChangeInfo(serialChangeInfo, changeInfo, date, importPackageId);
		}

		internal static void SetChangeInfoForNewEntity(ChangeInfoRecord changeInfo, SerializableChangeInfo serialChangeInfo)
		{
			ModifyChangeInfo(serialChangeInfo, changeInfo);
		}

		public static void SetWasChangedByImport(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo, DateTime date)
		{
			// Only the office, and only for records not arriving as CREATED_LOCALLY, stamps the
			// current user and the given date as the local modifier.
			if (serializeChangeInfo.FutureState != EntityState.CREATED_LOCALLY && AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.GR_OFFICE)
			{
				changeInfo.ModifyDate = date;
				changeInfo.IdUser = AppManager.CurrentUser.Id;
			}
		}
	}
}
