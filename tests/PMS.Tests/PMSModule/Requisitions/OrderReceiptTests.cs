/*
 * Checks how a requisition order line handles its received quantity on closing, how unsaved lines
 * compare, and how a store inventory report row totals an item's records. The order line test
 * walks one line through a fixed sequence of status change, store posting, clearing the receipt
 * and closing without receipt, so each assertion depends on the calls before it.
 */
using System.Collections.ObjectModel;
using DBServices;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using PMSModule;
using PMSModule.Reports;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using Xunit;

namespace PMS.Tests.PMSModule.Requisitions
{
    public class OrderReceiptTests
    {
        [Fact]
        public void ClosedLineReceivesIntoTheStoreOnceOrKeepsItsOwnQuantity()
        {
            var line = new UI_SpareOrderItem { Status = OrderItemStatus.Confirmed };
            Assert.Null(line.NumberReceipt);
            line.Status = OrderItemStatus.Closed;
            // Closing a line with no stated receipt shows 0 where the confirmed line showed null.
            Assert.Equal(0, line.NumberReceipt);

            line.StoreItem = new UI_StoreItem(new PMS_StoreItem { Id = 12 });
            line.PrepareItemToClosingWithPostingToStore();
            line.NumberReceipt = 5;
            // Posting is prepared twice around setting the receipt to 5, and the entity's single
            // inventory record must carry the later 5 against store item 12, as a receipt and not
            // a consumption.
            line.PrepareItemToClosingWithPostingToStore();
            var record = line.GetEntity().InventoryRecord;
            Assert.Equal(new[] { 12m, 5m }, new[] { record.IdStoreItem, record.Number });
            Assert.False(record.IsConsumption);
            // Clearing the receipt after posting falls back to the posted 5 rather than to null.
            line.NumberReceipt = null;
            Assert.Equal(5, line.NumberReceipt);

            // Closing without receipt resets the shown quantity to 0; a later typed 3 still
            // reaches the entity.
            line.HandlingItemClosedWithOutReceipt();
            Assert.Equal(0, line.NumberReceipt);
            line.NumberReceipt = 3;
            Assert.Equal(3, line.GetEntity().NumberReceipt);
        }

        [Fact]
        public void UnsavedLinesAreTheSameLineByTheirListIndex()
        {
            // Separate instances with equal IndexNum compare equal, so unsaved lines are matched
            // by their place in the list.
            Assert.Equal(new UI_SpareOrderItem { IndexNum = 2 }, new UI_SpareOrderItem { IndexNum = 2 });
            Assert.NotEqual(new UI_SpareOrderItem { IndexNum = 2 }, new UI_SpareOrderItem { IndexNum = 3 });
        }

        [Fact]
        public void InventoryReportTotalsConsumptionAndReceptionOfEachItem()
        {
            var item = new PMS_StoreItem { SpareLib = new PMS_SpareLib { Unit = UnitValue.kg } };
            item.StoreInventoryRecords = new ObservableCollection<PMS_StoreInventoryRecord>
            {
                new PMS_StoreInventoryRecord { Number = 4, IsConsumption = true },
                new PMS_StoreInventoryRecord { Number = 10 },
                new PMS_StoreInventoryRecord { Number = 1.5m, IsConsumption = true }
            };
            var row = new ReportStoreInventory_Data.StoreItem_Container(item);
            // Consumption records 4 and 1.5 sum to 5.5; the one record that is not consumption
            // gives reception 10.
            Assert.Equal(new[] { 5.5m, 10m }, new[] { row.TotalConsumptionNum, row.TotalReceptionNum });
            Assert.True(row.HasInventoryRecordsForPeriod);
            // Each record row takes the unit of the item's spare, kg here, seen on the third
            // record.
            Assert.Equal(UnitValue.kg, row.StoreInventoryRecordsForPeriod[2].Unit);

            item.StoreInventoryRecords.Clear();
            // With no records the row reports nothing for the period.
            Assert.False(new ReportStoreInventory_Data.StoreItem_Container(item).HasInventoryRecordsForPeriod);
        }
    }
}
