using System.Linq;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    public abstract class PMS_IStoreReserve : MainEntity, PMS_IIsOwnedByShip, IStoreReserve
    {
        public abstract int IdStoreItem { get; set; }
        public abstract int? IdShip { get; set; }
        public abstract decimal Number { get; set; }
        public abstract string Description { get; set; }

        public abstract PMS_StoreItem StoreItem { get; set; }

        public abstract Ship Ship { get; set; }

		/// <summary>
		/// Произвести резервирование или снять резерв на деталь. For edm
		/// </summary>
		/// <param name="incrementNum">Прирощение резерва детали.</param>
		/// <param name="result">Результат. 0 - значит попытка сделать резерв на детали не удавась.</param>
		/// <param name="currentNumberInStore">Сколько осталось детали на складе (="null", если не удочка)</param>
		/// <param name="currentNumberReserve">Сколько стало резеерва деталей для данной работы (="null", если не удочка)</param>
		/// <param name="currentNumberAllReserve">Сколько стало резервов на деталь всего (="null", если не удочка)</param>
		internal abstract void DoReserve(decimal incrementNum, ref System.Data.Objects.ObjectParameter id,
			ref System.Data.Objects.ObjectParameter result, ref System.Data.Objects.ObjectParameter currentNumberInStore,
			ref System.Data.Objects.ObjectParameter currentNumberReserve, ref System.Data.Objects.ObjectParameter currentNumberAllReserve);





		public PMS_IStoreReserve(string EntitySetName)
			: base(EntitySetName) { }

		public PMS_IStoreReserve(string EntitySetName, int id)
			: base(EntitySetName, id) { }

		internal PMS_IStoreReserve(string EntitySetName, System.Data.Objects.DataClasses.EntityObject entity)
			: base(EntitySetName, entity) { }

		/// <summary>
		/// Это - Резервирование деталей для выполнения джоб плана? (false, если этот резерв для выполнения работ по судам)
		/// </summary>
		public bool IsReserveForJobPlan { get { return this is PMS_StoreReserveForJobPlan; } }

		/// <summary>
		/// Произвести резервирование или снять резерв на деталь.
		/// </summary>
		/// <param name="incrementNum">Прирощение резерва детали.</param>
		public bool Reserve(decimal incrementNum)
		{
			// A zero increment changes nothing, so no database call is made and success is
			// reported.
			if (incrementNum == 0)
				return true;
			System.Data.Objects.ObjectParameter id = new System.Data.Objects.ObjectParameter("idStoreReserve", Id);
			System.Data.Objects.ObjectParameter result = new System.Data.Objects.ObjectParameter("result", typeof(int));
			System.Data.Objects.ObjectParameter currentNumberInStore = new System.Data.Objects.ObjectParameter("currentNumberInStore", typeof(decimal));
			System.Data.Objects.ObjectParameter currentNumberReserve = new System.Data.Objects.ObjectParameter("currentNumberReserve", typeof(decimal));
			System.Data.Objects.ObjectParameter currentNumberAllReserve = new System.Data.Objects.ObjectParameter("currentNumberAllReserve", typeof(decimal));

			// The stored procedure fills the output parameters; when the id parameter comes back
			// for a new row, it is copied into Id below.
			DoReserve(incrementNum, ref id, ref result, ref currentNumberInStore, ref currentNumberReserve, ref currentNumberAllReserve);
			// A negative result means the reserve was refused; the procedure returns the current
			// store, reserve and total figures so the in-memory objects can be brought back in
			// line with the database.
			if ((int)result.Value < 0)	// если резерв не удался
			{
				// обновляем свойства объекта
				StoreItem.Number = (decimal)currentNumberInStore.Value;
				StoreItem.ReserveCount = (decimal)currentNumberAllReserve.Value;
				// Only a release (negative increment) resyncs this record's own Number from the
				// database; a refused increase leaves it as the caller set it.
				if (incrementNum < 0)
					this.Number = (decimal)currentNumberReserve.Value;
			}
			else if (this.Id == 0)
				this.Id = (int)id.Value;
			// Zero and negative results both report failure; only a positive result counts as
			// success.
			return (int)result.Value > 0;
		}

		/// <summary>
		/// Подсчитать количество резервов на деталь
		/// </summary>
		/// <param name="storeItem">Деталь</param>
		/// <returns>Количество</returns>
		public static decimal CountReserve(PMS_StoreItem storeItem)
		{
			using (EDM.MainContext context = CreateCurrentContext())
			{
				// Sum over an empty set yields null in LINQ to Entities, so "?? 0" makes a part
				// with no reserves count as 0.
				var valueFromSpareRes =
				(from s in context.pms_StoreReserves
				 where s.IdStoreItem == storeItem.Id
				 select (decimal?)s.Number).Sum() ?? 0;
				var valueFromJobPlanRes =
				(from s in context.pms_StoreReserveForJobPlans
				 where s.IdStoreItem == storeItem.Id
				 select (decimal?)s.Number).Sum() ?? 0;
				// The total covers both reserve tables: spare reserves and job plan reserves. With
				// 3 in one and 2 in the other, it returns 5.
				return valueFromSpareRes + valueFromJobPlanRes;
			}
		}

		/// <summary>
		/// Подсчитать количество резервов на судно для всех деталей.
		/// </summary>
		public static decimal CountReserveForShip(PMS_StoreItem storeItem, Ship ship)
		{
			using (EDM.MainContext context = CreateCurrentContext())
			{
				var spareRes = context.pms_StoreReserves.Where(s => s.IdStoreItem == storeItem.Id);
				// A null ship selects only spare reserves with no ship; an empty ship applies no
				// ship filter, so all ships are counted.
				if (ship == null)
					spareRes = spareRes.Where(s => s.IdShip == null);
				else if (!ship.IsEmpty)
					spareRes = spareRes.Where(s => s.IdShip == ship.Id);
				var valueFromSpareRes = spareRes.Sum(r => (decimal?)r.Number) ?? 0;
				// если ship == null, то нужны только резервы на спэр. Это ограничение больше обусловлено
				// формой просмотра резервов. (Резервы для работ пока нет.)
				if (ship == null)
					return valueFromSpareRes;
				// Job plan reserves are added only when a ship object is given; an empty ship
				// again means no ship filter.
				var jobPlanRes = context.pms_StoreReserveForJobPlans.Where(s => s.IdStoreItem == storeItem.Id);
				if (!ship.IsEmpty)
					jobPlanRes = jobPlanRes.Where(s => s.IdShip == ship.Id);
				var valueFromJobPlanRes = jobPlanRes.Sum(r => (decimal?)r.Number) ?? 0;
				return valueFromSpareRes + valueFromJobPlanRes;
			}
		}
    }
}
