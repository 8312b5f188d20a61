/*
 * Company-managed serializable record carrying an optional readout date and a free-text note.
 */
using System;
using ImportExport.Managers;
using DBServices;

namespace ImportExport.SerializableEntities
{
	/// <summary>
	/// Соответствует PMS_CounterReading.
	/// </summary>
	public class SerializablePMS_CounterReading : ManagedByCompany
	{
		public DateTime? ReadoutDate { get; set; }
		public string Note { get; set; }
	}
}
