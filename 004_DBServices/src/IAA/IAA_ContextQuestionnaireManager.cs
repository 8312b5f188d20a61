using BaseLib.Services;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;
using BaseLib;
using DBServices.Services;
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Упр. над контекстом Анкеты
    /// </summary>
    public class IAA_ContextQuestionnaireManager
    {

        #region Свойства

        /// <summary>
        /// Общий контекст анкет
        /// </summary>
        private MainContext _commonContext;

        /// <summary>
        /// Строка подключения
        /// </summary>
        private static string connect
        {
            get { return Module.Settings.GetConnectionEDM(EDMType.MainEDM); }
        }

        private IAA_Questionnaire _IAA_Questionnaire;
        /// <summary>
        /// Текущая анкета 
        /// (выбранная).
        /// </summary>
        public IAA_Questionnaire CurrentQuestionnaire
        {
            get { return _IAA_Questionnaire; }
        }

        /// <summary>
        /// Коллекция анкет по содержанию
        /// (текущей выбранной и дополнительной).
        /// </summary>
        private ObservableCollection<IAA_Questionnaire> _IAA_QuestionnaireList;
        public ObservableCollection<IAA_Questionnaire> QuestionnaireList
        {
            get { return _IAA_QuestionnaireList; }
        }
        #endregion



        /// <summary>
        /// Иниц-ция экземпляра
        /// </summary>
        public IAA_ContextQuestionnaireManager(
            Boolean additionallyGetActiveIAA_QuestionnaireListByCode, 
            String IdQ, String version
            )
        {
            // All questionnaires here share one context, so FullSave writes every change made
            // through them together.
            _commonContext = new MainContext(connect);
            _IAA_Questionnaire = IAA_Questionnaire.GetFullQuestionnaire(IdQ, version, _commonContext);
            // выбранная анкета

            if (additionallyGetActiveIAA_QuestionnaireListByCode)
            {
                // Active questionnaires with the same code as IdQ, loaded into the same context.
                _IAA_QuestionnaireList = IAA_Questionnaire.GetActiveQuestionnairesByCode(IdQ, _commonContext);
                // действующие анкеты (без выбранной анкеты)
                if (_IAA_QuestionnaireList.Count > 0 && _IAA_Questionnaire != null)
                    _IAA_QuestionnaireList.Remove(
                        _IAA_QuestionnaireList.Where(item => item.Id == _IAA_Questionnaire.Id).FirstOrDefault()
                        // выбранную анкету убираем из коллекции всех действующих анкет, так как она дается в исходе
                        );
            }
        }

        public void FullSave()
        {
            _commonContext.SaveChanges();
        }

    }
}
