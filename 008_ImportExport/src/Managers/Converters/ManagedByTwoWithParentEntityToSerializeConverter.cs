/*
 * Keeps added records out of the package during export. MoveAddedEntityLists collects them in
 * _addedSerializeEntities, and a subclass places them when export finishes.
 */
using DBServices;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
	public abstract class ManagedByTwoWithParentEntityToSerializeConverter<DbE, SerializeE> : DualChangedEntityToSerializeConverter<DbE, SerializeE>
		where DbE : IChangingEntity
		where SerializeE : DualChanged, new()
	{
		#region field

		protected List<SerializeE> _addedSerializeEntities;
		#endregion

		#region ctor

		protected ManagedByTwoWithParentEntityToSerializeConverter() { }
		public ManagedByTwoWithParentEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package)
		{ }
		#endregion

		#region overriding
		protected override void MoveAddedEntityLists(List<SerializeE> listForAdd)
		{
			if (listForAdd != null && listForAdd.Count > 0)
			{
				// The first non-empty batch is kept by reference and later batches are appended to
				// it.
				if (_addedSerializeEntities == null)
					_addedSerializeEntities = listForAdd;
				else
					_addedSerializeEntities.AddRange(listForAdd);
			}
		}
		#endregion

	}
}
