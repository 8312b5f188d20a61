/*
 * Holds one company observation for export, together with its answer data, and derives a single
 * answer text from either the answer choice or the free text.
 */
using System;
using System.Text;

using BaseLib;

using DBServices;

using ImportExport.SerializableEntities;

namespace ImportExport.Entities.Export
{
    public class CompanyObservation
    {
        public int Id { get; set; }
        public string ID { get; set; }
        public string Observation { get; set; }
        public string ReasonOper { get; set; }
        public string CorrectActionOper { get; set; }
        public string WarningOper { get; set; }
        public string BestPI { get; set; }
        public string ResponsibleCompany { get; set; }
        public DateTime? ClosedTillDate { get; set; }
        public int? IdRisk { get; set; }
		public string Risk { get; set; }
        public DateTime? ClosedDate { get; set; }
        public string AnswerText { get; set; }
        public DBServices.AnswerChoice? AnswerChoice { get; set; }
        public string AnswerComment { get; set; }
        public bool IsAnswer { get; set; }

        /// <summary>
        /// A Yes or No choice is turned into text by AnswerTypeConverter, with null passed for the
        /// other three arguments. Any other choice, including a null AnswerChoice, returns
        /// AnswerText unchanged.
        /// </summary>
        public string AnswerTextAndChoice
        {
            get
            {
                if (((AnswerChoice == DBServices.AnswerChoice.Yes)
                    || (AnswerChoice == DBServices.AnswerChoice.No)))
                {
                    AnswerTypeConverter converter = new AnswerTypeConverter();
                    return converter.Convert(AnswerChoice.Value, null, null, null).ToString();
                }
                else
                    return AnswerText;
            }
        }
    }
}
