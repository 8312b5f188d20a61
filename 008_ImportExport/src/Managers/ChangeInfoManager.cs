/*
 * Turns an entity's change history into a SerializableChangeInfo for export, and writes a received
 * one back onto a ChangeInfoRecord during import. On export, Get loads the history and hands it to
 * Initialize. State and IsNotUsed come from the record itself, while dates and user names come
 * from the second argument, which may be a separate viewing object. On import, the
 * SetChangeInfoForNewEntity overloads pass through ModifyChangeInfo, and the overloads that take a
 * date and package id also record the import. Both directions branch on
 * AppManager.CommonInfo.Module, telling the ship module from the company (office) module.
 */
using System;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers
{
	public static class ChangeInfoManager
	{
		/// <summary>
		/// With transformChangeInfo the full history is loaded, and dates and names are taken from
		/// ChangeInfoForViewing; otherwise the plain ChangeInfo supplies every field.
		/// </summary>
		public static SerializableChangeInfo Get(IChangingEntity entity, bool transformChangeInfo, string shipName)
		{
			var serializeChangeInfo = new SerializableChangeInfo();
			if (transformChangeInfo)
			{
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

		/// <summary>
		/// Takes state and the unused flag from changeInfo, but dates and user names from
		/// changeInfoForTransformerData, so the two may be different objects.
		/// </summary>
		private static void Initialize(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo,
			IChangeInfo changeInfoForTransformerData, string shipName)
		{
			// The receiver takes the record's state as it is here (waiting for acceptance or in use).
			serializeChangeInfo.FutureState = changeInfo.State;

			serializeChangeInfo.IsNotUsed = changeInfo.IsNotUsed;
			serializeChangeInfo.CreateDate = changeInfoForTransformerData.CreateDate;
			serializeChangeInfo.ModifyDate = changeInfoForTransformerData.ModifyDate;
			// The creator is written everywhere except at the office, where it is written only
			// when WasCreatedByOuter is explicitly false. For null or true it stays unset there.
			if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company
				|| (changeInfo.WasCreatedByOuter.HasValue && !changeInfo.WasCreatedByOuter.Value))
			{
				// On a ship the ship name is appended, so creator name N on ship S is sent as "N
				// S".
				if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship) 
					serializeChangeInfo.UserCreator = string.Format("{0} {1}", changeInfoForTransformerData.UserCreatorName, shipName);
				else serializeChangeInfo.UserCreator = changeInfoForTransformerData.UserCreatorName;
			}
			// The editor is always written, with the same ship-name suffix rule as the creator.
			if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship) 
				serializeChangeInfo.UserEditor = string.Format("{0} {1}", changeInfoForTransformerData.UserEditorSelfName, shipName);
			else serializeChangeInfo.UserEditor = changeInfoForTransformerData.UserEditorSelfName;
			serializeChangeInfo.IsModifiedBySuperUser = false;
		}

		/// <summary>
		/// Applies the received values first, then stamps the record with the import date and the
		/// id of the package that carried it.
		/// </summary>
		public static void ModifyChangeInfo(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo, DateTime date, int importPackageId)
		{
			ModifyChangeInfo(serializeChangeInfo, changeInfo);
			changeInfo.LastImportDate = date;
			changeInfo.IdPackageLastImport = importPackageId;
		}
		
		public static void ModifyChangeInfo(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo)
		{
			// Only a record arriving as added takes the sender's creation date and creator. A
			// modified record keeps its local creation data and just clears WasAddedByLastImport.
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
			// Whether added or modified, the outer modify date, the outer editor, the state and
			// the unused flag are always overwritten.
			changeInfo.ModifyDateOuter = serializeChangeInfo.ModifyDate;
			changeInfo.UserOuter = serializeChangeInfo.UserEditor;
			changeInfo.State = serializeChangeInfo.FutureState;
			changeInfo.IsNotUsed = serializeChangeInfo.IsNotUsed;
		}

		internal static void SetChangeInfoForNewEntity(IChangingEntity entity, SerializableChangeInfo serialChangeInfo)
		{
			// Replaces any existing ChangeInfo with an empty record, so nothing local survives in
			// the new entity's history.
			entity.ChangeInfo = new ChangeInfoRecord();
			ModifyChangeInfo(serialChangeInfo, entity.ChangeInfo);
		}

		internal static void SetChangeInfoForNewEntity(IChangingEntity entity, DateTime date, int importPackageId, SerializableChangeInfo serialChangeInfo)
		{
			entity.ChangeInfo = new ChangeInfoRecord();
			ModifyChangeInfo(serialChangeInfo, entity.ChangeInfo, date, importPackageId);
		}

		/// <summary>
		/// Unlike the entity overloads, this fills the caller's record in place without creating a
		/// new one.
		/// </summary>
		internal static void SetChangeInfoForNewEntity(ChangeInfoRecord changeInfo, DateTime date, int importPackageId, SerializableChangeInfo serialChangeInfo)
		{
			ModifyChangeInfo(serialChangeInfo, changeInfo, date, importPackageId);
		}

		internal static void SetChangeInfoForNewEntity(ChangeInfoRecord changeInfo, SerializableChangeInfo serialChangeInfo)
		{
			ModifyChangeInfo(serialChangeInfo, changeInfo);
		}

		/// <summary>
		/// A recovery package rebuilds the ship's database: every record goes into it as added,
		/// and a record the ship itself created keeps the ship's creator, which Initialize leaves
		/// out at the office.
		/// </summary>
		public static void SetFieldsForRecovering(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo)
		{
			serializeChangeInfo.IsAdding = true;
			// Comparing with true treats null as false, so only records known to come from outside
			// get UserOuterCreator.
			if (changeInfo.WasCreatedByOuter == true)
				serializeChangeInfo.UserCreator = changeInfo.UserOuterCreator;
		}

		public static void SetWasChangedByImport(SerializableChangeInfo serializeChangeInfo, ChangeInfoRecord changeInfo, DateTime date)
		{
			// Only the office, and only for records not arriving as added, stamps the current user
			// and the given date as the local modifier.
			if (!serializeChangeInfo.IsAdding && AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
			{
				changeInfo.ModifyDate = date;
				// The current user must be set when this runs at the office.
				changeInfo.IdUser = AppManager.CurrentUser.Id;
			}
		}
	}
}
