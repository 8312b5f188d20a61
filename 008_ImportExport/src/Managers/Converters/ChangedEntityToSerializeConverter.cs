using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.EI.Export;
using DBServices.EI.Export.Exporters;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	/// <summary>
	/// Adds paged loading of exportable entities and merging of added lists into the package.
	/// </summary>
	public abstract class ChangedEntityToSerializeConverter<DbE, SerializeE> : ChangedEntitySimpleToSerializeConverter<DbE, SerializeE>
		where DbE : IChangingEntity
		where SerializeE : ChangedEnt, new()
	{
		#region ctor

		public ChangedEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package)
		{ }
		#endregion

		#region methods

		#region abstract

		protected abstract List<SerializeE> Package_ListForAdd { get; set; }
		protected abstract void ConvertAndProcessEntity(List<DbE> entitiesForExport);
		#endregion

		#region virtual

		protected virtual void MoveAddedEntityLists(List<SerializeE> listForAdd)
		{
			// Empty pages leave the package list untouched, so it stays null when nothing was
			// added.
			if (listForAdd != null && listForAdd.Count > 0)
			{
				if (Package_ListForAdd == null)
					Package_ListForAdd = listForAdd;
				else
					Package_ListForAdd.AddRange(listForAdd);
			}
		}

		protected override void SetIsAdded(SerializeE serializeEntity, DbE entity)
		{
			// An entity that was never imported or exported is new to the other side; any exchange
			// date makes it an edit.
			serializeEntity.ChangeInfo.IsAdding = !entity.ChangeInfo.LastImportDate.HasValue && !entity.ChangeInfo.LastExportDate.HasValue;
		} 
		#endregion

		#region another
		public bool Load(bool IsRealExport)
		{
			// A real export fills the package and always returns false; a dry run only reports
			// whether anything is waiting.
			if (IsRealExport)
			{
				Convert();
				return false;
			}
			else
				return HasDataForExport();
		}
		private void Convert()
		{
			var exporter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
				? DBExportManager.GetExporterToShip<DbE>()
				: DBExportManager.GetExporterToCompany<DbE>();
			List<DbE> entitiesForExport;
			// LoadNext returns null when the exporter is exhausted, so each batch is converted in
			// turn.
			while ((entitiesForExport = exporter.LoadNext()) != null)
			{
				ConvertAndProcessEntity(entitiesForExport);
			}
			// Runs once after all batches, so subclasses see the complete lists.
			FinishActions();
		}
		private bool HasDataForExport()
		{
			var exporter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
				? DBExportManager.GetExporterToShip<DbE>()
				: DBExportManager.GetExporterToCompany<DbE>();
			return exporter.IsDataForExportExisted();
		}

		protected virtual void FinishActions()
		{ }

		#endregion

		#endregion
	}
}
