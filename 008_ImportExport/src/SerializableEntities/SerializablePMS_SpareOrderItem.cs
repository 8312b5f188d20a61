/*
 * Serializable data carrier for a spare order item, holding plain properties and no logic.
 */
using System;
using ImportExport.SerializableEntities;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Serializable object SpareOrderItem
    /// </summary>
    public class SerializablePMS_SpareOrderItem : DualChanged
    {
        public String OtherSpareName { get; set; }

        public int? OtherSpareUnit { get; set; }

        /// <summary>
        /// The ordered amount cannot be null, while the confirmed and received amounts can.
        /// </summary>
        public decimal Number { get; set; }

        public decimal? NumberConfirm { get; set; }

        public String Note { get; set; }

        public int? Status { get; set; }

        public String CommentForShip { get; set; }

        public String Port { get; set; }

        public decimal? NumberReceipt { get; set; }

        public DateTime? DateReceipt { get; set; }

        /// <summary>
        /// References come in pairs of a local id and an Outer id. Only IdSpareRequisitionOuter is
        /// a non-nullable int, so when it is never set it reads as zero.
        /// </summary>
        public int? IdSpare_Ship { get; set; }

        public int? IdSpare_ShipOuter { get; set; }

        public int? IdSpareRequisition { get; set; }

        public int IdSpareRequisitionOuter { get; set; }

        /// <summary>
        /// Load object in which used
        /// </summary>
        public int? IdObject { get; set; }

        /// <summary>
        /// Load object in which used
        /// </summary>
        public int? IdObjectOuter { get; set; }
    }
}
