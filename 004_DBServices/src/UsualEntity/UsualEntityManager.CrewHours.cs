/*
 * Removes a person's CrewHours data inside the caller's transaction, but only when the CrewHours
 * project is present, and does nothing otherwise. Terms are deleted one by one and journal records
 * as one list. Each step adds the contexts it used to listUsedContext, so the caller can finish
 * them together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using DBServices;
using BaseLib;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Data.EntityClient;
using System.Reflection;

namespace DBServices.UsualEntity
{
    internal static partial class UsualEntityManager
    {
        internal static void DeleteReferenceInTransact(Person person, ref List<UsedContext> listUsedContext)
        {
            if (AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.CrewHours))
            {
                var termList = DBServices.CrewHours.CH_PersonTerm.GetAllForPerson(person.Id);
                foreach (var item in termList)
                    item.DeleteInTransact(ref listUsedContext);

                var recordList = DBServices.CrewHours.CH_HoursJournalRecord.GetAllForPerson(person.Id).ToList();
                new MainEntityManager<DBServices.CrewHours.CH_HoursJournalRecord>().DeleteEntityListInTransact(recordList, ref listUsedContext);
            }
        }
    }
}
