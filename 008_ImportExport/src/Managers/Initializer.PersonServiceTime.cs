/*
 * Supplies the AddPersonServiceTimeConverters hook of the partial Initializer, which adds one
 * ConverterInfo for person service times: their add and edit steps, the matching messages and the
 * to- and from-serialize converters.
 */
using System.Collections.Generic;
using ImportExport.Managers.Initialization;
using ImportExport.Managers.Converters;
using ImportExport.Properties;

namespace ImportExport.Managers
{
    public partial class Initializer
    {
        /// <summary>
        /// The crew service periods' entry goes right after the persons' one.
        /// </summary>
        static partial void AddPersonServiceTimeConverters(List<ConverterInfo> conv)
        {
            // When no entry has the Person_Add step, FindIndex gives -1, so the new entry goes to
            // the start of the list.
            conv.Insert(conv.FindIndex(i => i.ImportStepEnum_Add == ImportStepEnum.Person_Add) + 1,
                new ConverterInfo(
                    ImportStepEnum.PersonServiceTime_Add,
                    ImportStepEnum.PersonServiceTime_Edit,
                    ResourcesPMS.txtPersonServiceTimeAdded,
                    ResourcesPMS.txtPersonServiceTimeEdited,
                    new PersonServiceTimeToSerializeConverter(),
                    new PersonServiceTimeFromSerializeConverter()));
        }
    }
}
