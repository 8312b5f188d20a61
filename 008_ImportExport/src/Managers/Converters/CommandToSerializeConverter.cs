/*
 * Gathers the removal commands waiting for export and adds them to a package. It can also just
 * report whether any exist. The program module decides the direction: a ship exports toward the
 * company, and the company toward ships.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.EI.Export;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters {

  public class CommandToSerializeConverter {

    private ExportManager DBExportManager;
    private SerializablePackage Package;

    public CommandToSerializeConverter(ExportManager exportManager, SerializablePackage package) {
      DBExportManager = exportManager;
      Package = package;
    }

    /// <summary>
    /// With IsRealExport the package is filled and false is returned. Otherwise the package is left
    /// untouched and the result tells only whether there is anything to export.
    /// </summary>
    public bool Load(bool IsRealExport) {
      if (IsRealExport) {
        Convert();
        return false;
      }
      else
        return HasDataForExport();
    }

    private void Convert() {
      // The ship module exports commands meant for the company. Any other module exports commands
      // meant for a ship.
      List<RemoveCommand> notConverted = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship 
        ? DBExportManager.GetRemoveCommandForExportToCompany() 
        : DBExportManager.GetRemoveCommandForExportToShip();
      foreach (RemoveCommand command in notConverted)
        Package.Commands.Add(Convert(command));
    }

    private bool HasDataForExport() {
      // The company module checks for commands bound for a ship. Any other module checks for
      // commands bound for the company.
      return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ?
        DBExportManager.IsRemoveCommandsForExportToShipExisted() :
        DBExportManager.IsRemoveCommandsForExportToCompanyExisted();
    }

    /// <summary>
    /// IdEntity and IDEntityOuter are written crosswise, so the receiver's IdEntity holds this
    /// side's outer id. The type is sent both as a name and as the integer id that the import side
    /// reads.
    /// </summary>
    private SerializableCommand Convert(RemoveCommand entity) {
      return new SerializableCommand() {
        Id = entity.Id,
        CommandDate = entity.CommandDate,
        EntityType = entity.EntityType.ToString(),
        EntityTypeId = (int)entity.EntityType,
        IdEntity = entity.IDEntityOuter,
        IDEntityOuter = entity.IdEntity,
        IsReject = entity.IsReject,
        VersionNumberList = entity.ProgramVersion.Numbers
      };
    }
  }
}
