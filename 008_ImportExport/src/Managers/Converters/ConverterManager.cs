/*
 * Keeps the registry of converter pairs returned by Initializer.GetConverters and sends export and
 * import work to them. Each ConverterInfo ties an import step for added records, and optionally
 * one for edited records, to a to-converter that fills a SerializablePackage and a from-converter
 * that applies it. It also keys each pair by the from-converter's entity type. On export, Load
 * narrows the registry by module, recovery mode and project. On import, ExecuteStep maps one step
 * to the from-converter registered for it. The registry list is set once in the constructor and
 * shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.Managers.Initialization;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using Shared;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	/// <summary>
	/// One registry entry. When built with the four-argument constructor, ImportStepEnum_Edit and
	/// StepText_Edit stay null, so GetConverter_Edited never matches that entry.
	/// </summary>
	public class ConverterInfo
	{
		public ImportStepEnum ImportStepEnum_Add;
		public ImportStepEnum? ImportStepEnum_Edit;
		public string StepText_Add;
		public string StepText_Edit;
		public IToConverter ToConverter;
		public IFromConverter FromConverter;
		public EntityTypeVariant EntityType;

		public ConverterInfo(ImportStepEnum importStepEnum_Add, ImportStepEnum importStepEnum_Edit, string stepText_Add, string stepText_Edit, IToConverter toConverter, IFromConverter fromConverter)
		{
			ImportStepEnum_Add = importStepEnum_Add;
			ImportStepEnum_Edit = importStepEnum_Edit;
			StepText_Add = stepText_Add;
			StepText_Edit = stepText_Edit;
			ToConverter = toConverter;
			FromConverter = fromConverter;
			// EntityType is read from fromConverter, so fromConverter must not be null.
			EntityType = fromConverter.TypeOfEntity();
		}
		public ConverterInfo(ImportStepEnum importStepEnum_Add, string stepText_Add, IToConverter toConverter, IFromConverter fromConverter)
		{
			ImportStepEnum_Add = importStepEnum_Add;
			StepText_Add = stepText_Add;
			ToConverter = toConverter;
			FromConverter = fromConverter;
			EntityType = fromConverter.TypeOfEntity();
		}
	}

	public class ConverterManager
	{
		private readonly List<ConverterInfo> Converters;

		public ConverterManager()
		{
			Converters = Initializer.GetConverters();
		}

		public bool Load(ExportManager exportManager, SerializablePackage package, bool isRealExport, bool isRecovering)
		{
			// On a ship module the current ship's name is used. Otherwise the ship is built from
			// exportManager.Args.IdShip, which must then have a value.
			string shipName = AppManager.CommonInfo.Module_IsShip
								? Shared.Module.CurrentShip.Name
								: new Ship(exportManager.Args.IdShip.Value).Name;

			// дальше выбрали нужные нам конвертеры
			List<ConverterInfo> converters;
			// On the company side, recovery takes every converter and a normal run takes only
			// those marked ExportToShip. Any other module takes those marked ExportToCompany.
			if (AppManager.CommonInfo.Module_IsCompany)
			{
				if (isRecovering)
					converters = Converters;
				else // обычный запуск
					converters = Converters.Where(i => i.ToConverter.ExportToShip == true).ToList();
			}
			else
				converters = Converters.Where(i => i.ToConverter.ExportToCompany == true).ToList();
			// Keeps converters that share at least one project with the running application. For
			// example, a converter listing MRV and SMS passes when the application has SMS.
			converters = converters.Where(i => i.ToConverter.Projects.Intersect(AppManager.CommonInfo.Projects).Any()).ToList();

			// Converters run in registry order, and the first Load that returns true ends the
			// loop, so later converters are not called.
			foreach (var converter in converters)
				if (converter.ToConverter.Load(isRealExport, exportManager, package, shipName))
					return true;
			return false;
		}

		public bool ExecuteStep(SerializablePackage package, ImportManager dbImportManager
										, ImportArgs args, ImportStepEnum step, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
		{
			// нам нужно для конкретного шага вызвать нужный каждый раз конвертер
			var fromConverter = GetFromConverter_Added(step);
			// The added-step registration is checked first, so a step registered as both added and
			// edited always runs ConvertAdded. The method returns false when no converter claims
			// the step.
			if (fromConverter != null)
			{
				fromConverter.ConvertAdded(package, dbImportManager, args, eiPackage, stepStatistic);
				return true;
			}
			else
			{
				fromConverter = GetFromConverter_Edited(step);
				if (fromConverter != null)
				{
					fromConverter.ConvertModifed(package, dbImportManager, args, eiPackage, stepStatistic);
					return true;
				}
			}
			return false;
		}

		public void CreatePacksgeLists(SerializablePackage package)
		{
			// Walks the whole registry without the module or project filter that Load applies, and
			// creates the added list before the edited list for each converter.
			foreach (var converter in Converters)
			{ 
				converter.ToConverter.CreateAddedList(package);
				converter.ToConverter.CreateEditedList(package);
			}
		}

		public ConverterInfo GetConverter_Added(ImportStepEnum step)
		{
			// SingleOrDefault returns null when no entry has this step and throws if two entries
			// share it.
			return Converters.Where(i => i.ImportStepEnum_Add == step).SingleOrDefault();
		}
		public ConverterInfo GetConverter_Edited(ImportStepEnum step)
		{
			return Converters.Where(i => i.ImportStepEnum_Edit == step).SingleOrDefault();
		}
		private IFromConverter GetFromConverter_Added(ImportStepEnum step)
		{
			return GetConverter_Added(step)?.FromConverter;
		}
		private IFromConverter GetFromConverter_Edited(ImportStepEnum step)
		{
			return GetConverter_Edited(step)?.FromConverter;
		}
		public IFromConverter GetFromConverter(EntityTypeVariant entityType)
		{
			// Returns null when no converter handles entityType, and throws if more than one does.
			return Converters.Where(i => i.EntityType == entityType).SingleOrDefault()?.FromConverter;
		}
	}
}
