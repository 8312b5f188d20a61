/*
 * Turns the removal commands of a deserialized package into database removal commands and imports
 * them group by group. Convert first prepares the package's commands, then asks a
 * RemoveCommandGrouper for groups of commands that share one entity type. It hands each group to
 * the converter for that type, passing FormCommand as the delegate that builds each RemoveCommand.
 * Progress already recorded in the step statistic is turned into a skip count, so an interrupted
 * import can resume. The package, import arguments and import manager are shared with every
 * converter created here.
 */
using System;
using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters {

  public class CommandFromSerializeConverter {

    /// <summary>
    /// Passed unchanged to each per-type converter created in ImportCommands, so all groups read
    /// the same package and write through the same import manager.
    /// </summary>
    private SerializablePackage Package;
    private ImportArgs ImpArgs;
    private ImportManager DBImportManager;

    public CommandFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager,
      ImportArgs args) {
      DBImportManager = dbImportManager;
      Package = package;
      ImpArgs = args;
    }

    /// <summary>
    /// Entry point. The page length comes from ImpArgs.CommandPageLength, and stepStatistic carries
    /// progress in and out.
    /// </summary>
    public void Convert(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic) {
      // Runs before any grouping, because the grouper and FormCommand read the package's commands.
      // FormCommand takes EntityTypeId.Value, so each command must have an EntityTypeId by the
      // time it is formed.
      OldVersionConverter_2_1_14.FillEntityTypeVariantsForCommands(Package);
      ConvertByGroups(ImpArgs.CommandPageLength, eiPackage, stepStatistic);
    }

    /// <summary>
    /// Called back by the per-type converters through the FormCommand delegate, once for each
    /// serialized command they import.
    /// </summary>
    private RemoveCommand FormCommand(SerializableCommand serEntity) {
      RemoveCommand entity = new RemoveCommand();
      entity.CommandDate = serEntity.CommandDate;
      // Both ids are copied straight across. CommandToSerializeConverter swaps them on export, so
      // IdEntity here holds the sender's IDEntityOuter and the other way round.
      entity.IdEntity = serEntity.IdEntity;
      entity.IDEntityOuter = serEntity.IDEntityOuter;
      entity.IsReject = serEntity.IsReject;
      entity.ProgramVersion = new ProgramVersion(serEntity.VersionNumberList.ToArray());
      // Only the company module tags the command with the ship it came from. In any other module
      // IdShip keeps its default.
      if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
        entity.IdShip = ImpArgs.ShipId;
      // The integer is cast without a range check. An id outside the enum gives an unnamed value,
      // which ImportCommands sends to its default branch.
      entity.EntityType = (EntityTypeVariant)serEntity.EntityTypeId.Value;
      return entity;
    }

    /// <summary>
    /// number is the page length passed on to every converter. Each group is imported in full
    /// before the grouper is asked for the next one.
    /// </summary>
    private void ConvertByGroups(int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic) {
      // No recorded progress counts as zero. For example, NumberProcessed = 250 makes the grouper
      // pass over 250 already processed commands before it yields work.
      int skipNumber = stepStatistic.NumberProcessed.HasValue ? stepStatistic.NumberProcessed.Value : 0;
      RemoveCommandGrouper grouper = new RemoveCommandGrouper(skipNumber, Package);
      CommandGroup currentGroup;
      int skipNumberInCurrentList;
      // GetNext also reports how many commands of the returned group are still to be skipped. The
      // loop ends when it returns null.
      while ((currentGroup = grouper.GetNext(out skipNumberInCurrentList)) != null) {
        ImportCommands(currentGroup.CommandList, currentGroup.EntityType, skipNumberInCurrentList, number, eiPackage, stepStatistic);
      }
    }

    /// <summary>
    /// Dispatches one group by entity type. Each case creates a fresh converter and calls its
    /// ImportRemoveCommands with the same skip, page length, statistic, FormCommand delegate and
    /// list.
    /// </summary>
    private void ImportCommands(List<SerializableCommand> list, EntityTypeVariant entityType, int skipNumberInCurrentList, int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic) {
      switch (entityType) {
        case EntityTypeVariant.Object:
          new ObjectFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Job: 
          new JobFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        // This converter's constructor takes a fourth argument, which is passed as null here.
        case EntityTypeVariant.JobPeriod:
          new JobPeriodFromSerializeConverter(Package, DBImportManager, ImpArgs, null).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Spare_Ship:
          new SpareFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Counter:
          new CounterFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Object_Counter:
          new ObjectCounterFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Object_File:
          new ObjectFileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Job_File:
          new JobFileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Spare_File: 
          new SpareFileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.FileInfo_Ship: 
          new FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.Object_Spare: 
          new ObjectSpareFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;
        case EntityTypeVariant.Job_Spare:
          new JobSpareFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.MaterialCatalogue:
          new MaterialCatalogueFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;
        case EntityTypeVariant.MaterialCatalogueSection:
          new MaterialCatalogueSectionFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.StoreLocation:
          new StoreLocationFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;
        case EntityTypeVariant.StoreSection:
          new StoreSectionFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.JobPlan: 
          new JobPlanFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_Partition:
          new DMS_PartitionFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_DocumentTitle:
          new DMS_DocumentTitleFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_DocumentFileInfo:
          new DMSDocument_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_DocumentTitleFileInfo:
          new DMS_DocumentTitle_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_smsPartition:
          new DMS_SmsPartitionFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        // Company file info commands go to a static routine that takes no skip count or page
        // length, so they are not resumed or paged here.
        case EntityTypeVariant.CompanyFileInfo:
          OldVersionConverter_2_1_14.ImportRemoveCommands(eiPackage, stepStatistic, new FormCommand(FormCommand), list,
            Package, DBImportManager, ImpArgs);
          break;
        case EntityTypeVariant.CompanySettingLogoFileInfo:
          new CompanySettingLogo_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.RequisitionFileInfo:
          new Requisition_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.SpareOrderItemFileInfo:
          new SpareOrderItem_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.JobOrderItemFileInfo:
          new JobOrderItem_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;

        case EntityTypeVariant.dms_smsDocument:
          new DMS_SmsDocumentFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_smsChangeDocument:
          new DMS_SmsChangeDocumentFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
          break;
        case EntityTypeVariant.dms_smsDocumentFileInfo:
          new DMS_SmsDocument_FileFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;
        case EntityTypeVariant.dms_smsDocumentShipNotVisible:
          new DMS_SmsDocumentShipNotVisibleFromSerializeConverter(Package, DBImportManager, ImpArgs).
            ImportRemoveCommands(skipNumberInCurrentList, number, eiPackage, stepStatistic, new FormCommand(FormCommand), list);
        break;

        // Groups of any other entity type fall through with nothing imported, and the step
        // statistic is not updated for them.
        default:
          break;
      }
    }
  }
}
