/*
 * Serializable form of one job order item in an exchange package: its quantities, status, notes
 * for the ship and the job and requisition references it belongs to.
 */
using System;
using System.Xml.Serialization;
using DBServices.UsualEntity;
using System.Xml.Schema;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    [Serializable()]
    public class SerializablePMS_JobOrderItem :DualChanged
    {       
        public decimal Number { get; set; }
        /// <summary>
        /// Number is always present, while NumberConfirm and NumberClosed are nullable and can be
        /// left empty.
        /// </summary>
        public decimal? NumberConfirm { get; set; }
        public decimal? NumberClosed { get; set; }
        public string Note { get; set; }
        public int? Status { get; set; }
        public string CommentForShip { get; set; }
        public int? IdJobOuter { get; set; }

        public int? IdRequisition { get; set; }
        public int IdRequisitionOuter { get; set; }
        public string Port { get; set; }
    }
}
