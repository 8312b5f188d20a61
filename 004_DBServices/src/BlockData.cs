/*
 * Coordinates updating, export and import across processes through one shared database row that
 * holds the current operation and a stop flag. Every static method builds a fresh BlockData, which
 * opens its own context and reads that row. It then checks or changes Operation and writes it back
 * through TryToSave. A write that loses an optimistic-concurrency race returns false together with
 * the value the other writer stored, and the export and import methods use that value to recompute
 * from the new state.
 */
using System;
using System.Linq;
using BaseLib;
using DBServices.EDM;
using System.Data.Objects.DataClasses;
using System.Data;

namespace DBServices
{
    public class BlockData : C_Entity
    {
		#region enums
		/// <summary>
		/// Saved as the int Operation column; by declaration order None is 0 and ExportAndImport is
		/// 4. None and Updating swap with each other, while None, Export, ExportAndImport and
		/// Import move one step at a time as each side starts or ends.
		/// </summary>
		public enum ParallelOperationType
		{
			None,
			Updating,
			Export,
			Import,
			ExportAndImport
		}
		#endregion
		#region Поля и свойства
		#region Статические

		internal static string EntitySetName
        {
            get { return "C_BlockDatas"; }
        }

        internal static string EntityName
        {
            get { return "C_BlockData"; }
        }
		#endregion
		#region private свойства

		/// <summary>
		/// Для доступа к объекту EDM
		/// </summary>
		private new C_BlockData _entity
		{
			get
			{
				return (C_BlockData)_entityObj;
			}
			set
			{
				_entityObj = value;
			}
		}
		#endregion
		#region обертки свойств из EDM
		/// <summary>
		/// The block table is read as a single row, not by key, so both accessors throw.
		/// </summary>
		public override int Id
		{
			get
			{
				throw new Exception("Not used");
			}
			set
			{
				throw new Exception("Not used");
			}
		}
		/// <summary>
		/// The setter only changes the in-memory entity; nothing reaches the database until Save or
		/// TryToSave runs.
		/// </summary>
		public ParallelOperationType Operation
		{
			get
			{
				return (ParallelOperationType)_entity.Operation;
			}
			set
			{
				_entity.Operation = (int)value;
				RaisePropertyChanged(() => Operation);
			}
		}

		/// <summary>
		/// While true, CanStartExport, CanStartImport, SetExporting and SetImporting refuse to
		/// start; the update methods do not look at it.
		/// </summary>
		public bool IsWorkStopped
		{
			get
			{
				return _entity.IsWorkStopped;
			}
			set
			{
				_entity.IsWorkStopped = value;
				RaisePropertyChanged(() => IsWorkStopped);
			}
		}

		#endregion
		#endregion


		/// <summary>
		/// Each construction opens a new context and loads the row, so an instance shows the
		/// database at that moment; that is why every check and retry below builds a new instance.
		/// </summary>
		public BlockData() : base(EntitySetName)
        {
    		createContextAndEntity();
		}

        /// <summary>
        /// Single() needs the table to hold exactly one row and throws on zero or several; the id
        /// argument is ignored.
        /// </summary>
        protected override void createContextAndEntity(int id = 0)
    {
			_context = CreateCurrentContext();
			_entity = _context.C_BlockDatas.Single();
    }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new BlockData();
        }

		#region Updating

        public static bool CanStartUpdate()
        {
            BlockData bd = new BlockData();
			return bd.Operation == ParallelOperationType.None;
        }
        public static bool IsBlockedForUpdate()
        {
		  BlockData bd = new BlockData();
			return bd.Operation == ParallelOperationType.Updating;
        }
	  /// <summary>
	  /// Claims the block only from None, re-testing it here because nothing is held between
	  /// CanStartUpdate and this call. A lost save returns false with no retry.
	  /// </summary>
	  public static bool SetUpdating()
	  {
		  BlockData bd = new BlockData();
            if (bd.Operation != ParallelOperationType.None)
                return false;
		  bd.Operation = ParallelOperationType.Updating;
                ParallelOperationType? valueFromDB;
		  return bd.TryToSave(out valueFromDB);
	  }

	  /// <summary>
	  /// Releases an Updating block back to None; any other stored state is only logged and left as
	  /// found.
	  /// </summary>
	  public static void SetEndUpdating()
	  {
          BlockData bd = new BlockData();
		  switch (bd.Operation)
		  {
				case ParallelOperationType.None:
					AppManager.WriteLog("This is bad: Database is unblocked by somebody!");
						break;
				case ParallelOperationType.Updating:
					bd.Operation = ParallelOperationType.None;
                        ParallelOperationType? valueFromDB;
                    if (bd.TryToSave(out valueFromDB))
                        AppManager.WriteLog("You unblocked database.");
                    else
                        AppManager.WriteLog("Error in unblocking database!");
						break;
				case ParallelOperationType.Export:
			    case ParallelOperationType.Import:
			    case ParallelOperationType.ExportAndImport:
					AppManager.WriteLog("This is bad: Somebody start other operation while updating!");
						break;
		  }
	  }
    #endregion
    
    #region Exporting
	  /// <summary>
	  /// Export may start while an import runs, since the two combine into ExportAndImport;
	  /// Updating, a running export or the stop flag blocks it.
	  /// </summary>
	  public static bool CanStartExport()
	  {
		  BlockData bd = new BlockData();
			return (bd.Operation == ParallelOperationType.None || bd.Operation == ParallelOperationType.Import) && !bd.IsWorkStopped;
	  }
	  /// <summary>
	  /// Example: the row reads Import, so this tries to save ExportAndImport. If the importer
	  /// meanwhile stored None, the save fails with valueFromDB None, and the recursive call
	  /// reloads the row and takes the None branch to save Export. Any other value after a failed
	  /// save returns false.
	  /// </summary>
	  public static bool SetExporting()
	  {
		  BlockData bd = new BlockData();
		  if (bd.IsWorkStopped)
			  return false;
            ParallelOperationType? valueFromDB;
		  if (bd.Operation == ParallelOperationType.Import)
		  {
				bd.Operation = ParallelOperationType.ExportAndImport;
                if (bd.TryToSave(out valueFromDB))
                {
					AppManager.WriteLog("You start export.");
                    return true;
                }
                else
                {
                    if (valueFromDB == ParallelOperationType.None)
                        return SetExporting();
                    else
            return false;
				}
		  }
		  if (bd.Operation == ParallelOperationType.None)
		  {
				bd.Operation = ParallelOperationType.Export;
                if (bd.TryToSave(out valueFromDB))
                {
					AppManager.WriteLog("You start export.");
                    return true;
                }
                else
                {
                    // Reverse race: an importer stored Import between load and save, so the retry
                    // takes the Import branch and saves ExportAndImport.
                    if (valueFromDB == ParallelOperationType.Import)
                    return SetExporting();
                    else
                        return false;
				}
		  }
            return false;
	  }
	  /// <summary>
	  /// Ends only this side: Export becomes None and ExportAndImport becomes Import, so a running
	  /// import keeps its block.
	  /// </summary>
	  public static void SetEndExporting()
	  {
		  BlockData bd = new BlockData();
		  switch (bd.Operation)
		  {
				case ParallelOperationType.None:
			    case ParallelOperationType.Import:
					AppManager.WriteLog("This is bad: End Of export set by somebody!");
			      break;
			    case ParallelOperationType.Updating:
					AppManager.WriteLog("This is bad: Somebody starts updating while exporting!");
			      break;
			    case ParallelOperationType.Export:
					bd.Operation = ParallelOperationType.None;
                ParallelOperationType? valueFromDB;
					// If an import started in between and the row now reads ExportAndImport, the
					// recursive call reloads and goes through the ExportAndImport case, storing
					// Import instead of None.
					if (bd.TryToSave(out valueFromDB))
						AppManager.WriteLog("You end export.");
				    else if (valueFromDB.HasValue && valueFromDB.Value == ParallelOperationType.ExportAndImport)
						SetEndExporting();
			      break;
				case ParallelOperationType.ExportAndImport:
					bd.Operation = ParallelOperationType.Import;
                ParallelOperationType? valueFromDB2;
					if (bd.TryToSave(out valueFromDB2))
						AppManager.WriteLog("You end export.");
				    else if (valueFromDB2.HasValue && valueFromDB2.Value == ParallelOperationType.Export)
						SetEndExporting();
			      break;
		  }
	  }
	  #endregion

	  #region Importing
	  public static bool CanStartImport()
	  {
		  BlockData bd = new BlockData();
			return (bd.Operation == ParallelOperationType.None || bd.Operation == ParallelOperationType.Export) && !bd.IsWorkStopped;
	  }
	  /// <summary>
	  /// Same retry scheme as SetExporting: from Export it saves ExportAndImport, from None it
	  /// saves Import. A failed save is retried only when the stored value shows the other side
	  /// just ended or just started.
	  /// </summary>
	  public static bool SetImporting()
	  {
		  BlockData bd = new BlockData();
		  if (bd.IsWorkStopped)
			  return false;
            ParallelOperationType? valueFromDB;
		  if (bd.Operation == ParallelOperationType.Export)
		  {
				bd.Operation = ParallelOperationType.ExportAndImport;
                if (bd.TryToSave(out valueFromDB))
            {
					AppManager.WriteLog("You start import.");
                    return true;
                }
                else
                {
                    if (valueFromDB == ParallelOperationType.None)
                        return SetImporting();
                    else
                return false;
            }
            }
            if (bd.Operation == ParallelOperationType.None)
		  {
				bd.Operation = ParallelOperationType.Import;
                if (bd.TryToSave(out valueFromDB))
            {
					AppManager.WriteLog("You start import.");
                    return true;
                }
                else
                {
                    if (valueFromDB == ParallelOperationType.Export)
                    return SetImporting();
                    else
                        return false;
				}
		  }
			return false;
	  }
	  /// <summary>
	  /// Mirror of SetEndExporting: Import becomes None and ExportAndImport becomes Export, with a
	  /// retry when the export side changed the row meanwhile.
	  /// </summary>
	  public static void SetEndImporting()
	  {
		  BlockData bd = new BlockData();
		  switch (bd.Operation)
		  {
				case ParallelOperationType.None:
				case ParallelOperationType.Export:
					AppManager.WriteLog("This is bad: End Of import set by somebody!");
			      break;
				case ParallelOperationType.Updating:
					AppManager.WriteLog("This is bad: Somebody starts updating while importing!");
			      break;
				case ParallelOperationType.Import:
					bd.Operation = ParallelOperationType.None;
                ParallelOperationType? valueFromDB;
                if (bd.TryToSave(out valueFromDB))
						AppManager.WriteLog("You end import.");
					else if (valueFromDB != null &&
						valueFromDB.Value == ParallelOperationType.ExportAndImport)
						SetEndImporting();
			      break;
				case ParallelOperationType.ExportAndImport:
					bd.Operation = ParallelOperationType.Export;
                ParallelOperationType? valueFromDB2;
					if (bd.TryToSave(out valueFromDB2))
						AppManager.WriteLog("You end import.");
					else if (valueFromDB2 != null &&
						valueFromDB2.Value == ParallelOperationType.Import)
						SetEndImporting();
			      break;
		  }
	  }
    #endregion

    #region Unblocked
	  /// <summary>
	  /// Forces None whatever the row held, releasing any update, export or import block;
	  /// IsWorkStopped is left unchanged.
	  /// </summary>
	  public static void UnBlockAll()
	  {
		  BlockData bd = new BlockData() {Operation = ParallelOperationType.None};
            ParallelOperationType? valueFromDB;
		  if(bd.TryToSave(out valueFromDB))
				AppManager.WriteLog("You unblock blocked db (may be it was blocked by error)!");
		  else
			AppManager.WriteLog("Error in unblock blocked db (may be it was blocked by error)!");
	  }
	  #endregion

	  #region Переопределение базовых методов
	  public static ParallelOperationType GetCurrentOpertion()
		{
			return new BlockData().Operation;
		}

    #endregion

    #region Защита от параллельного доступа
	  /// <summary>
	  /// Пытается записать, и в случае неудачи отдает то число из БД
	  /// </summary>
        private bool TryToSave(out ParallelOperationType? valueFromDB)
	  {
		  try
		  {
			  Save();
            valueFromDB = null;
			  return true;
		  }
		  catch (OptimisticConcurrencyException)
		  {
                // This instance's context still holds its own unsaved value, so a new BlockData is
                // loaded to read what the other writer stored. Callers compare that value to
                // decide whether to retry.
                valueFromDB = new BlockData().Operation;
			  AppManager.WriteLog(string.Format("Paralel writing: want set - {0}, but at db somebody set - {1}", Operation,
				  valueFromDB));
			  return false;
		  }
	  }
	  #endregion

        #region SetParams
        /// <summary>
        /// Writes only the stop flag. Save is called directly, not through TryToSave, so a
        /// concurrency exception from Save reaches the caller.
        /// </summary>
        public static void SetIsWorkStoppedValue(bool value)
        {
            new BlockData() { IsWorkStopped = value }.Save();
        }
        #endregion
    }
}
