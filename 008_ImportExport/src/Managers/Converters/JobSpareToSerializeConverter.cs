/*
 * Exports job-spare links into a package. SetFields writes each link's own keys into the Outer
 * fields and the IDOuter of its spare and job owner into the plain ones, so Spare and Owner must
 * be loaded. FinishActions then nests each link whose spare is itself in SparesToAdd under that
 * spare. Only the remaining links stay in JobSparesToAdd.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.Managers.Converters;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public class JobSpareToSerializeConverter : ManagedByTwoWithParentEntityToSerializeConverter<PMS_Job_Spare, SerializableJobSpare>
	{
		public JobSpareToSerializeConverter() { }

		public JobSpareToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package) { }

		#region Overrides
		protected override List<SerializableJobSpare> Package_ListForAdd
		{
			get { return Package.JobSparesToAdd; }
			set { Package.JobSparesToAdd = value; }
		}

		protected override List<SerializableJobSpare> Package_ListForEdit
		{
			get { return Package.JobSparesToModify; }
			set { Package.JobSparesToModify = value; }
		}

		protected override void SetFields(SerializableJobSpare serializableEntity, PMS_Job_Spare entity)
		{
			serializableEntity.IdSpareOuter = entity.IdSpare;
			serializableEntity.IdSpare = entity.Spare.IDOuter;

			serializableEntity.IdSpareOwnerOuter = entity.IdSpareOwner;
			serializableEntity.IdSpareOwner = entity.Owner.IDOuter;

			serializableEntity.RequiredNumber = entity.RequiredNumber;
		}

		/// <summary>
		/// This reads _addedSerializeEntities and Package.SparesToAdd, so the spares must already
		/// be in the package when it runs.
		/// </summary>
		protected override void FinishActions()
		{
			// Особенности конверта ссылок на работы - не бывает "в чистом виде", всегда ссылается на сначала загруженную запчасть,
			// поэтому при сохранении правильный пакет необходимо удалять перед экспортом ссылку на уже включенную запчасть
			Package_ListForAdd = GetJobRefWithoutSpare(_addedSerializeEntities, Package.SparesToAdd);
		}
		#endregion

		private static List<SerializableJobSpare> GetJobRefWithoutSpare(List<SerializableJobSpare> spareRefs, List<SerializableSpare> addedSpares)
		{
			List<SerializableJobSpare> res = new List<SerializableJobSpare>();

			// Null or empty input yields an empty list, which then replaces JobSparesToAdd.
			if (spareRefs == null || spareRefs.Count() == 0) return res;

			SerializableSpare findedSpare;
			foreach (SerializableJobSpare spareRef in spareRefs)
			{
				// Matching is by the spare's local id. For example, refs with IdSpareOuter 5 and
				// 9, checked against an added spare with IdOuter 5, put the first into spare 5's
				// JobSpares and return only the second. Find takes the first match.
				findedSpare = addedSpares.Find(item => item.IdOuter == spareRef.IdSpareOuter);
				if (findedSpare != null)
					findedSpare.JobSpares.Add(spareRef);
				else
					res.Add(spareRef);
			}
			return res;
		}
	}
}
