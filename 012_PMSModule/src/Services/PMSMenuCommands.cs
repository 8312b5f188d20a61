/*
 * Builds the set of WPF routed commands used by the module's menus, with each command held in a
 * static property that only Initialize assigns. The static constructor calls Initialize, so the
 * first access to any member of the class builds every command before a value is returned. Each
 * command takes its caption from Properties.Resources, a lowercase name and this class as owner
 * type. WPF routing matches a command binding to its command by the object itself, so views must
 * bind to the same instances that are later raised.
 */
using PMSModule.Properties;
using System.Windows.Input;

namespace PMSModule.Services
{
    /// <summary>
    /// Only static members are declared, so an instance of this class carries nothing, and callers
    /// reach the commands through the class name.
    /// </summary>
    public class PMSMenuCommands
    {
        /// <summary>
        /// Each property is null until Initialize has run. The private setter stops code outside
        /// this class from replacing a command, but Initialize can still replace it.
        /// </summary>
        public static RoutedUICommand IncludeTempl { get;private set; }
        public static RoutedUICommand CopyFrom { get; private set; }
        public static RoutedUICommand CopyTo { get; private set; }
        public static RoutedUICommand CreateTemplBasedObj { get; private set; }
        public static RoutedUICommand IncludeInTempl { get; private set; }
        public static RoutedUICommand AddFromLibrary { get; private set; }
        public static RoutedUICommand SetToSpareCatalog { get; private set; }
        public static RoutedUICommand UnSetFromSpareCatalog { get; private set; }
        public static RoutedUICommand DoJob { get; private set; }
        public static RoutedUICommand DoJobWithoutPlan { get; private set; }
        public static RoutedUICommand MarkNotExecuteJob { get; private set; }
        public static RoutedUICommand JobHistory { get; private set; }
        public static RoutedUICommand JobSpares { get; private set; }
        public static RoutedUICommand CounterHistory { get; private set; }
        public static RoutedUICommand CounterReport { get; private set; }
        public static RoutedUICommand ResetCounter { get; private set; }
        public static RoutedUICommand CreateObjByTempl { get; private set; }
        public static RoutedUICommand FreeObjFromTempl { get; private set; }
        public static RoutedUICommand RestartJob { get; private set; }
        public static RoutedUICommand StopJob { get; private set; }
        public static RoutedUICommand PosponeJob { get; private set; }
        public static RoutedUICommand PlanJob { get; private set; }
        public static RoutedUICommand PlanOfJob { get; private set; }
        public static RoutedUICommand SetToStoreSection { get; private set; }
        public static RoutedUICommand UnSetFromStoreSection { get; private set; }
        public static RoutedUICommand Reserve { get; private set; }
        public static RoutedUICommand StoreReception { get; private set; }
        public static RoutedUICommand StoreConsumption { get; private set; }
        public static RoutedUICommand StoreItemHistory { get; private set; }
        public static RoutedUICommand PrintJob { get; private set; }
        public static RoutedUICommand AverageCounters { get; private set; }
        public static RoutedUICommand MissedCounters { get; private set; }
        public static RoutedUICommand CheckFreeFromCode { get; private set; }

        /// <summary>
        /// Runs once per app domain, before the first static member is used, so the properties are
        /// filled even if no caller invokes Initialize. If a resource lookup throws here, the type
        /// fails to initialize and every later access throws TypeInitializationException.
        /// </summary>
        static PMSMenuCommands()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so it can run again. Each call makes new command objects, overwrites every
        /// property and reads the resource captions as they resolve at that moment. Bindings and
        /// handlers attached to earlier objects stay with those objects and do not react to the new
        /// ones. The assignment order does not matter because no command depends on another.
        /// </summary>
        public static void Initialize()
        {
            // The second argument becomes the command's Name, a lowercase string with a cmd_
            // prefix. Commands that share a caption stay distinct by name and by instance.
            IncludeTempl = new RoutedUICommand(Properties.Resources.txtIncludeTempl, "cmd_includetempl", typeof(PMSMenuCommands));
            CopyFrom = new RoutedUICommand(Properties.Resources.txtDoCopy, "cmd_copyfrom", typeof(PMSMenuCommands));
            CopyTo = new RoutedUICommand(Properties.Resources.txtPasteCopy, "cmd_copyto", typeof(PMSMenuCommands));
            CreateTemplBasedObj = new RoutedUICommand(Properties.Resources.txtCreateTemplBasedObj, "cmd_createtempl", typeof(PMSMenuCommands));
            AddFromLibrary = new RoutedUICommand(Properties.Resources.txtAddFromLib, "cmd_addfromlib", typeof(PMSMenuCommands));
            SetToSpareCatalog = new RoutedUICommand(Properties.Resources.txtSetExpMatCat, "cmd_settosparecatalog", typeof(PMSMenuCommands));
            UnSetFromSpareCatalog = new RoutedUICommand(Properties.Resources.txtUnSetExpMatCat, "cmd_unsetfromsparecatalog", typeof(PMSMenuCommands));
            DoJob = new RoutedUICommand(Properties.Resources.txtExecuteJob, "cmd_dojob", typeof(PMSMenuCommands));
            // Uses the same caption as DoJob, so only the name and the object tell the two
            // commands apart.
            DoJobWithoutPlan = new RoutedUICommand(Properties.Resources.txtExecuteJob, "cmd_dojobwithoutplan", typeof(PMSMenuCommands));
            MarkNotExecuteJob = new RoutedUICommand(Properties.Resources.txtMarkAsUnexecutedJob, "cmd_marknotexecutejob", typeof(PMSMenuCommands));
            JobHistory = new RoutedUICommand(Properties.Resources.txtJobHistory, "cmd_jobhistory", typeof(PMSMenuCommands));
            JobSpares = new RoutedUICommand(Properties.Resources.txtSpareForJob, "cmd_jobspares", typeof(PMSMenuCommands));
            CounterHistory = new RoutedUICommand(Properties.Resources.txtCounterHistory, "cmd_counterhistory", typeof(PMSMenuCommands));
            CounterReport = new RoutedUICommand(Properties.Resources.txtCounterReport, "cmd_counterreport", typeof(PMSMenuCommands));
            ResetCounter = new RoutedUICommand(Properties.Resources.txtResetCounter, "cmd_resetcounter", typeof(PMSMenuCommands));
            CreateObjByTempl = new RoutedUICommand(Properties.Resources.txtCreateObjByTempl, "cmd_createobjbytempl", typeof(PMSMenuCommands));
            FreeObjFromTempl = new RoutedUICommand(Properties.Resources.txtFreeObjFromTempl, "cmd_freeobjfromtempl", typeof(PMSMenuCommands));
            RestartJob = new RoutedUICommand(Properties.Resources.txtRestartJob, "cmd_restartjob", typeof(PMSMenuCommands));
            StopJob = new RoutedUICommand(Properties.Resources.txtStopJob, "cmd_stopjob", typeof(PMSMenuCommands));
            PosponeJob = new RoutedUICommand(Properties.Resources.txtPostponeJob, "cmd_posponejob", typeof(PMSMenuCommands));
            PlanJob = new RoutedUICommand(Properties.Resources.txtPlanJob, "cmd_planjob", typeof(PMSMenuCommands));
            PlanOfJob = new RoutedUICommand(Properties.Resources.txtPlanOfJob, "cmd_planofjob", typeof(PMSMenuCommands));
            IncludeInTempl = new RoutedUICommand(Properties.Resources.txtIncludeInTempl, "cmd_includeintempl", typeof(PMSMenuCommands));
            SetToStoreSection = new RoutedUICommand(Properties.Resources.txtSetToStoreSection, "cmd_settostoresection", typeof(PMSMenuCommands));
            UnSetFromStoreSection = new RoutedUICommand(Properties.Resources.txtUnSetFromStoreSection, "cmd_unsetfromstoresection", typeof(PMSMenuCommands));
            Reserve = new RoutedUICommand(Properties.Resources.txtReserve, "cmd_reserve", typeof(PMSMenuCommands));
            StoreReception = new RoutedUICommand(Properties.Resources.txtReception, "cmd_storereception", typeof(PMSMenuCommands));
            StoreConsumption = new RoutedUICommand(Properties.Resources.txtConsumption, "cmd_storeconsumption", typeof(PMSMenuCommands));
            StoreItemHistory = new RoutedUICommand(Properties.Resources.txtStoreItemHistory, "cmd_storeitemhistory", typeof(PMSMenuCommands));
            PrintJob = new RoutedUICommand(Properties.Resources.txtPrintJob, "cmd_printjob", typeof(PMSMenuCommands));
            AverageCounters = new RoutedUICommand(Properties.Resources.txtAverageCounters, "cmd_averagecounter", typeof(PMSMenuCommands));
            MissedCounters = new RoutedUICommand(Properties.Resources.txtMissedCounters, "cmd_missedcounters", typeof(PMSMenuCommands));
            // Unlike every other command, its caption is a fixed literal rather than a resource
            // string. It therefore shows the same text whatever culture the resource captions
            // resolve in.
            CheckFreeFromCode = new RoutedUICommand("Пометить для освобождения", "cmd_checkfreefromcode", typeof(PMSMenuCommands));
        }
    }
}
