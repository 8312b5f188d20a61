/*
 * Backs a panel for one spare order item, with a command that opens an object-selection view for
 * that item and the stored ship id. ShowObject is computed from a stored flag and the item's
 * fields, so whoever changes the item must call OnSpareOrderItemChanged to refresh it.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    public class SparePanelViewModel : NotificationObject
	{
		public DelegateCommand SelectCommand { get; private set; }

		UI_SpareOrderItem _SpareOrderItem;
		public UI_SpareOrderItem SpareOrderItem
		{
			get
			{
				return _SpareOrderItem;
			}
			set
			{
				_SpareOrderItem = value;
				RaisePropertyChanged(() => SpareOrderItem);
			}
		}

		bool _ShowObject;
		public bool ShowObject 
		{
			get 
			{
                // Hidden when the item has no IdSpare_Ship, the flag is off, or selection is
                // disabled and no IdObject is set; e.g. flag true, CanSelectObject false, IdObject
                // null gives false.
                if (SpareOrderItem.IdSpare_Ship == null)
                    return false;
                else if (_ShowObject == false)
                    return false;
                else if (CanSelectObject==false && SpareOrderItem.IdObject == null)
                    return false;
                else
					return true;
			}
			set
			{
				_ShowObject = value;
				RaisePropertyChanged(() => ShowObject);
			}
		}

		bool _CanSelectObject;
		public bool CanSelectObject
		{
			get
			{
				return _CanSelectObject;
			}
			set
			{
				_CanSelectObject = value;
				RaisePropertyChanged(() => CanSelectObject);
			}
		}

		int? _ShipId;

		public SparePanelViewModel(UI_SpareOrderItem item, int? shipId, bool showObject = true, bool canSelectObject = false)
		{
			// Assigned first because the ShowObject getter reads this item.
			SpareOrderItem = item;
			SelectCommand = new DelegateCommand(OnSelect);
			_ShipId = shipId;
			ShowObject = showObject;
			CanSelectObject = canSelectObject;
		}

		void OnSelect()
		{
			ViewCreator.SelectObjectForSpareOrderItem_Show(SpareOrderItem, _ShipId, null);
		}

		public void OnSpareOrderItemChanged()
		{
			// Item field changes raise nothing here, so this re-raises ShowObject for views to
			// re-read it.
			this.RaisePropertyChanged(() => ShowObject);
		}
    }
}
