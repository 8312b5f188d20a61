/*
 * Declares the enums shared by the database services: kinds of entity data model, kinds of
 * database, outcomes of a database version check, a category scope and answer choices.
 */
using System.Data.Objects;

using EDM = DBServices.EDM;

namespace DBServices
{
    /// <summary>
    /// Every member has an explicit value, so reordering members leaves their integer values
    /// unchanged.
    /// </summary>
    internal enum EDMType
    {
        MainEDM = 0,
        UsualEntity = 1,
        CrewHoursEDM = 2,
        ExportImportEDM = 3,
        InspectEditorEDM = 4
    }
    
    public enum DBType
    { 
        ShipManager = 0,
        CrewHours = 1,
        ExportImportInfo = 2,
        InspectEditor =3       
    }
    
    public enum DBStates
    { 
        None = 0,
        DBNotForThisProgModule = 1, 
        ProgVersionOldForDB = 2,
        DBVersionOldForProg = 3,
        DBUpdateFailed = 4,
        DBVersionActual = 5       
    }

    public enum Category
    { 
        Company = 0,
        Flot = 1,
        All = 2       
    }
    
    public enum AnswerChoice
    {
        None = 0,
        Yes = 1,
        No =2,
        NS = 3,
        NA = 4
    }
}
