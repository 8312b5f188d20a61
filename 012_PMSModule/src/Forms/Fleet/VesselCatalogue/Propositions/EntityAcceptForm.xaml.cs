/*
 * A window in which the user accepts or rejects an entity that waits for company acceptance. The
 * constructor first refuses entities whose import is unfinished. The Loaded handler reloads the
 * entity through EntityManager into the bound RequiredAcceptEntity property. Each button then
 * hands that entity to EntityManager and closes the window only on success. Callers can read
 * CouldAcceptEntity before showing the window and WasEntityProcessed after it closes.
 */
using System;
using System.Windows;
using UIMessager.Services.UserMsgManager;
using UIMessager.Services.Message;
using Res = PMSModule.Properties.ResourcesMsg;
using Linq = System.Linq;
using DBServices.PMS;
using DBServices;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Propositions
{
    /// <summary>
    /// Логика взаимодействия для EntityAcceptForm.xaml
    /// </summary>
    public partial class EntityAcceptForm : Window
    {

        public static DependencyProperty RequiredAcceptEntityProperty = DependencyProperty.Register("RequiredAcceptEntity", typeof(PMS_IRequiredAcceptByCompanyInFact)
                                                                , typeof(EntityAcceptForm), new FrameworkPropertyMetadata(null));
        public PMS_IRequiredAcceptByCompanyInFact RequiredAcceptEntity
        {
            get { return (PMS_IRequiredAcceptByCompanyInFact)GetValue(RequiredAcceptEntityProperty); }
            set { SetValue(RequiredAcceptEntityProperty, value); }
        }

        /// <summary>
        /// This is the entity as the caller passed it. The window binds to the value that
        /// ReloadForAccept returns, not to this one.
        /// </summary>
        private PMS_IRequiredAcceptByCompanyInFact sourceEntity;

        /// <summary>
        /// This is set only after a successful accept or reject, just before the window closes.
        /// </summary>
        public Boolean WasEntityProcessed { get; private set; }

        public Boolean CouldAcceptEntity { get; private set; }
        public EntityAcceptForm(PMS_IRequiredAcceptByCompanyInFact entity)
        {
            // On refusal the constructor returns before InitializeComponent, so the window has no
            // loaded content and sourceEntity stays null. CouldAcceptEntity tells the caller this
            // happened.
            if (!(CouldAcceptEntity = CanAcceptEntity(entity as PMS_IChangingEntityExpansion))) return;
            InitializeComponent();
            sourceEntity = entity;
        }

        private void entityAcceptForm_Loaded(object sender, RoutedEventArgs e)
        {
            if (!Load())
                Close();
        }

        /// <summary>
        /// Returns false in two cases. If the last package import is unfinished, it shows a message
        /// with that package's number. If any exception is raised, UserMsgException shows itself
        /// and other exceptions are shown as errors.
        /// </summary>
        private Boolean CanAcceptEntity(PMS_IChangingEntityExpansion entity)
        {
            try
            {
                if (PMSModuleManager.WasEntityNotFullImported(entity))
                {
                    MsgInformation.Show(String.Format(Res.mProposeFirstFinishImport, entity.ChangeInfo.PackageLastImport.Number));
                    return false;
                }
                return true;
            }
            catch (UserMsgException msg3) { msg3.Show(); }
            catch (Exception msg1) { new UserMsg().Show(MsgError.BaseType.Everyone, msg1, true); ; }
            return false;
        }
        /// <summary>
        /// A null result means the entity could not be reloaded, and the Loaded handler then closes
        /// the window.
        /// </summary>
        private Boolean Load()
        {
            RequiredAcceptEntity = EntityManager.ReloadForAccept(sourceEntity);
            return RequiredAcceptEntity != null;
        }

        /// <summary>
        /// If Accept fails, the window stays open, so the user can try again or reject instead. On
        /// success, the vessel's waiting-entities statistic is recalculated before closing.
        /// </summary>
        private void BtnAccept_Click(object sender, RoutedEventArgs e)
        {
            if (EntityManager.Accept(RequiredAcceptEntity))
            {
                WasEntityProcessed = true;
                Module.CurrentVesselStatisticVM.CalculateWaitingEntitiesStatistic();
                Close();
            }
        }

        private void BtnReject_Click(object sender, RoutedEventArgs e)
        {
            if (EntityManager.Reject(RequiredAcceptEntity))
            {
                WasEntityProcessed = true;
                Module.CurrentVesselStatisticVM.CalculateWaitingEntitiesStatistic();
                Close();
            }
        }
    }
}
