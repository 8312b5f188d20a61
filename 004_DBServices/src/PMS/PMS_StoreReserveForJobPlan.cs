/*
 * Wraps one stored reservation of a store item for a job plan. Its columns are exposed as
 * properties that raise change notifications, together with wrappers for the store item and job
 * plan loaded with it. Instances come from the constructors or from static queries that each open
 * a short-lived context, eager-load the navigation paths they need by entity names, and wrap each
 * row. Reserving goes through the base class's Reserve, which calls DoReserve here to run the
 * model's DoStoreReserveForJobPlan function and reads back its output parameters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DBServices.UsualEntity;


namespace DBServices.PMS
{
	/// <summary>
	/// Резерв деталей для выполнения работы по плану
	/// </summary>
	public class PMS_StoreReserveForJobPlan : PMS_IStoreReserve
	{
		#region Поля и свойства

		#region Статические

		internal static string EntitySetName
		{
			get { return "pms_StoreReserveForJobPlans"; }
		}

		internal static string EntityName
		{
			get { return "pms_StoreReserveForJobPlan"; }
		}

		#endregion

		#region private свойства

		/// <summary>
		/// Для доступа к объекту EDM
		/// </summary>
		private new EDM.pms_StoreReserveForJobPlan _entity
		{
			get
			{
				return (EDM.pms_StoreReserveForJobPlan)_entityObj;
			}
			set
			{
				_entityObj = value;
			}
		}


		#endregion

		#region обертки свойств из EDM

		public override int Id
		{
			get
			{
				return _entity.Id;
			}
			set
			{
				_entity.Id = value;
			}
		}

		public override int IdStoreItem
		{
			get
			{
				return _entity.IdStoreItem;
			}
			set
			{
				_entity.IdStoreItem = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IdStoreItem"));
			}
		}

		public override int? IdShip
		{
			get
			{
				return _entity.IdShip;
			}
			set
			{
				_entity.IdShip = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IdShip"));
			}
		}

		public int IdJobPlan
		{
			get
			{
				return _entity.IdJobPlan;
			}
			set
			{
				_entity.IdJobPlan = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IdJobPlan"));
			}
		}

		public override decimal Number
		{
			get
			{
				return _entity.Number;
			}
			set
			{
				_entity.Number = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Number"));
			}
		}

		/// <summary>
		/// Taken from the loaded job plan and null when it isn't loaded; assignments are ignored.
		/// </summary>
		public override string Description
		{
			get
			{
				return JobPlan != null ? JobPlan.JobDescription : null;
			}
			set { }
		}



		private PMS_StoreItem _StoreItem;
		/// <summary>
		/// Built from the EDM navigation only when that reference was eagerly loaded, then cached;
		/// if it is not loaded the getter returns null without loading it. A value given to the
		/// setter replaces the cache.
		/// </summary>
		public override PMS_StoreItem StoreItem
		{
			get
			{
				if (_StoreItem == null)
					if (_entity.pms_StoreItemReference.IsLoaded)
						_StoreItem = new PMS_StoreItem(_entity.pms_StoreItem);

				return _StoreItem;
			}
			set
			{
				_StoreItem = value;
				OnPropertyChanged(new PropertyChangedEventArgs("StoreItem"));
			}
		}


		private PMS_JobPlan _JobPlan;
		/// <summary>
		/// Same cached wrapping as StoreItem, using the job plan reference.
		/// </summary>
		public PMS_JobPlan JobPlan
		{
			get
			{
				if (_JobPlan == null)
					if (_entity.pms_JobPlanReference.IsLoaded)
						_JobPlan = new PMS_JobPlan(_entity.pms_JobPlan);

				return _JobPlan;
			}
			set
			{
				_JobPlan = value;
				OnPropertyChanged(new PropertyChangedEventArgs("JobPlan"));
			}
		}

		#endregion

		private Ship _ship;
		/// <summary>
		/// Not backed by the entity; GetAllByStoreItemForShip fills it with the ship it was queried
		/// for, and the constructors leave it null.
		/// </summary>
		public override Ship Ship
		{
			get { return _ship; }
			set { _ship = value; }
		}

		#endregion







		/// <summary>
		/// Создает новый экземпляр класса для добавления новой записи
		/// </summary>
		public PMS_StoreReserveForJobPlan()
			: base(EntitySetName){
			// A new, unattached entity with Id 0; after a reservation that does not fail, the base
			// class's Reserve stores the Id returned by the database function.
			this._entity = new EDM.pms_StoreReserveForJobPlan();
		}

		/// <summary>
		/// Создает экземпляр класса, загружая запись из БД с заданным ID
		/// </summary>
		/// <param name="id"></param>
		public PMS_StoreReserveForJobPlan(int id)
			: base(EntitySetName, id) { }

		#region МEDM Constructors

		/// <summary>
		/// Инициализация экземпляра класса записью из EDM
		/// </summary>
		/// <param name="entity">Запись EDM</param>
		internal PMS_StoreReserveForJobPlan(EDM.pms_StoreReserveForJobPlan entity)
			: base(EntitySetName, entity) { }

		#endregion

		/// <summary>
		/// Loads the row by id together with the PMS_StoreItem/PMS_SpareLib and
		/// PMS_JobPlan/PMS_Job/PMS_TJob paths, so StoreItem and JobPlan can be wrapped without
		/// further queries. Single throws when no row has that id.
		/// </summary>
		protected override void createContextAndEntity(int id)
		{
			_context = CreateCurrentContext();
			_entity = _context.pms_StoreReserveForJobPlans
				.Include(string.Format("{0}.{1}", PMS_StoreItem.EntityName, PMS_SpareLib.EntityName))
				.Include(string.Format("{0}.{1}.{2}", PMS_JobPlan.EntityName, PMS_Job.EntityName, PMS_TJob.EntityName))
			.Single(item => item.Id == id);

		}

		internal override MainEntity GetNewMainEntityObject()
		{
			return new PMS_StoreReserveForJobPlan();
		}

		/// <summary>
		/// Полный список резервов по детали для всех работ на судне
		/// </summary>
		/// <param name="storeItem">Склад + спаре</param>
		/// <param name="ship">Судно</param>
		/// <returns>Список</returns>
		public static ObservableCollection<PMS_StoreReserveForJobPlan> GetAllByStoreItemForShip(
			PMS_StoreItem storeItem, Ship ship)
		{
			ObservableCollection<PMS_StoreReserveForJobPlan> res = new ObservableCollection<PMS_StoreReserveForJobPlan>();
			using (EDM.MainContext context = CreateCurrentContext())
			{
				// Include paths are dotted chains of EntityName values, so those strings must
				// match navigation property names in the model.
				var jobs = context.pms_StoreReserveForJobPlans.Include(string.Format("{0}.{1}.{2}",
					PMS_JobPlan.EntityName, PMS_Job.EntityName, PMS_TJob.EntityName))
					.Include(string.Format("{0}.{1}.{2}.{3}", PMS_JobPlan.EntityName, PMS_Job.EntityName, PMS_Object.EntityName, PMS_TObject.EntityName))
					.Include(string.Format("{0}.{1}.{2}.{3}", PMS_JobPlan.EntityName, PMS_Job.EntityName, PMS_Object.EntityName, PMS_TObject.EntityNameSubLink))
					.Where(item => item.IdStoreItem == storeItem.Id);
				// A ship without an ID matches reservations of every ship; ship itself must be
				// non-null because ID is read.
				if (ship.ID.HasValue)
					jobs = jobs.Where(item => item.IdShip == ship.ID);
				foreach (EDM.pms_StoreReserveForJobPlan spare in jobs)
				{
					PMS_StoreReserveForJobPlan srec = new PMS_StoreReserveForJobPlan(spare);
					// The caller's objects are assigned because the store item path is not
					// included in this query; StoreItem and Ship then return them instead of new
					// wrappers.
					srec.StoreItem = storeItem;
					srec.Ship = ship;
					res.Add(srec);
				}
			}
			return res;
		}

		/// <summary>
		/// Полный список работ, у которых есть резервирование детали для судна
		/// </summary>
		/// <param name="ship">Судно</param>
		/// <returns>Список</returns>
		public static ObservableCollection<PMS_StoreReserveForJobPlan> GetAllForShip(Ship ship)
		{
			ObservableCollection<PMS_StoreReserveForJobPlan> res = new ObservableCollection<PMS_StoreReserveForJobPlan>();
			using (EDM.MainContext context = CreateCurrentContext())
			{
				// No paths are included, so StoreItem, JobPlan and Description return null on
				// these results.
				var jobs = context.pms_StoreReserveForJobPlans.Where(item => item.IdShip == ship.ID);
				foreach (EDM.pms_StoreReserveForJobPlan spare in jobs)
					res.Add(new PMS_StoreReserveForJobPlan(spare));
			}
			return res;
		}


		/// <summary>
		/// Полный список резервов по деталям для работы
		/// </summary>
		/// <returns>Список</returns>
		public static List<PMS_StoreReserveForJobPlan> GetAllForJobPlan(PMS_JobPlan plan, bool loadStoreItemInfo)
		{
			List<PMS_StoreReserveForJobPlan> res = new List<PMS_StoreReserveForJobPlan>();
			using (EDM.MainContext context = CreateCurrentContext())
			{
				System.Data.Objects.ObjectQuery<EDM.pms_StoreReserveForJobPlan> jobs = context.pms_StoreReserveForJobPlans;
				// With loadStoreItemInfo false the store item reference isn't loaded, so StoreItem
				// returns null on the results; the job plan path is never included here.
				if (loadStoreItemInfo)
					jobs = jobs.Include(string.Format("{0}.{1}", PMS_StoreItem.EntityName, PMS_SpareLib.EntityName));
				foreach (EDM.pms_StoreReserveForJobPlan spare in jobs.Where(item => item.IdJobPlan == plan.Id)
				)
				{
					res.Add(new PMS_StoreReserveForJobPlan(spare));
				}
			}
			return res;
		}

		/// <summary>
		/// Полный список работ, у которых есть резервирование детали
		/// </summary>
		/// <param name="storeItem">Склад + спаре</param>
		/// <returns>Список</returns>
		public static List<PMS_StoreReserveForJobPlan> GetAllByStoreItem(PMS_StoreItem storeItem)
		{
			List<PMS_StoreReserveForJobPlan> res = new List<PMS_StoreReserveForJobPlan>();
			using (EDM.MainContext context = CreateCurrentContext())
			{
				// Results carry no loaded references, so StoreItem, JobPlan and Description return
				// null.
				foreach (EDM.pms_StoreReserveForJobPlan spare in context.pms_StoreReserveForJobPlans.Where(item => item.IdStoreItem == storeItem.Id)
				)
				{
					res.Add(new PMS_StoreReserveForJobPlan(spare));
				}
			}
			return res;
		}

		/// <summary>
		/// The model function takes the outputs in the order reserve, all reserves, in store,
		/// result, which differs from this method's parameter order. IdShip may be null. The
		/// context is disposed right after the call.
		/// </summary>
		internal override void DoReserve(decimal incrementNum, ref System.Data.Objects.ObjectParameter id, 
			ref System.Data.Objects.ObjectParameter result, ref System.Data.Objects.ObjectParameter currentNumberInStore, 
			ref System.Data.Objects.ObjectParameter currentNumberReserve, ref System.Data.Objects.ObjectParameter currentNumberAllReserve)
		{
			using (EDM.MainContext context = CreateCurrentContext())
			{
				context.DoStoreReserveForJobPlan(id, IdStoreItem, IdShip, IdJobPlan, incrementNum,
					currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
			}
		}
	}
}
