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

		protected ChangedEntityToSerializeConverter() { }
		public ChangedEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package)
		{ }
		#endregion

		#region IToConverter
		/// <summary>
		/// Where the records go and for which projects; by default both ways, for the document
		/// project when the entity is a document one and for the maintenance project otherwise.
		/// The management bases and the converters narrow it.
		/// </summary>
		protected virtual ConverterSpecificity ConverterSpecificity
		{
			get { return new ConverterSpecificity(true, true, true, DefaultProjects); }
		}

		protected static List<CommonProgrammInfo.ProjectName> DefaultProjects
		{
			get
			{
				return new List<CommonProgrammInfo.ProjectName> { typeof(DbE).Namespace == "DBServices.DMS" ? CommonProgrammInfo.ProjectName.SMS : CommonProgrammInfo.ProjectName.PMS };
			}
		}

		public bool ExportToShip { get { return ConverterSpecificity.ExportToShip; } }
		public bool ExportToCompany { get { return ConverterSpecificity.ExportToCompany; } }
		public List<CommonProgrammInfo.ProjectName> Projects { get { return ConverterSpecificity.Projects; } }

		public bool Load(bool isRealExport, ExportManager exportManager, SerializablePackage package, string shipName)
		{
			DBExportManager = exportManager;
			Package = package;
			_ShipName = shipName;
			return Load(isRealExport);
		}

		/// <summary>
		/// A list never made counts as empty.
		/// </summary>
		public virtual int GetCount_Add(SerializablePackage package)
		{
			Package = package;
			return Package_ListForAdd == null ? 0 : Package_ListForAdd.Count;
		}

		public virtual void CreateAddedList(SerializablePackage package)
		{
			Package = package;
			Package_ListForAdd = new List<SerializeE>();
		}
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
			// A converter that exports nothing to ships runs at the company only in a recovery
			// package, which sends the ship's own records: these are read as for the company.
			var exporter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship || !ExportToShip
				? DBExportManager.GetExporterToCompany<DbE>()
				: DBExportManager.GetExporterToShip<DbE>();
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
			var exporter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship || !ExportToShip
				? DBExportManager.GetExporterToCompany<DbE>()
				: DBExportManager.GetExporterToShip<DbE>();
			return exporter.IsDataForExportExisted();
		}

		protected virtual void FinishActions()
		{ }

		#endregion

		#endregion
	}
}
