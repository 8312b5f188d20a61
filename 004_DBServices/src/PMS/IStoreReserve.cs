/*
 * Contract for a store reserve: quantity, ship id, description, item and ship references, plus
 * Reserve by increment returning success, and Delete.
 */
using System;
using System.Linq.Expressions;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    public interface IStoreReserve
    {
        Int32 Id { get; }

        Decimal Number { get; set; }

        Boolean IsReserveForJobPlan { get; }

        Int32? IdShip { get; set; }

        String Description { get; set; }

        PMS_StoreItem StoreItem { get; set; }

        Ship Ship { get; set; }

        Boolean Reserve(Decimal incrementNum);

        void Delete();
    }
}
