using DBServices.PMS;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.Requisition.Spare;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using PMSModule.Properties;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Spare
{
    /// <summary>
    /// Vue modèle pour la boite de dialogue demandant à l'utilisateur de sélectionner un objet.
    /// </summary>
    internal class SelectObjectForSpareOrderItemViewModel : ModifyOnWindowTViewModel<SelectObjectForSpareOrderItemViewModel.SelectedObjectViewModel>
    {
        #region Fields

        // Liste des objets
        private ICollectionView _ObjectList;
        // ID du navire
        private int? _ShipId;

        #endregion

        #region Properties & Indexers

        /// <summary>
        /// Indique si l'utilisateur peut sélectionner un objet ou non.
        /// </summary>
        public bool CanSelectObjects
        {
            get
            {
                // True only when the source collection holds at least one object; with an empty
                // list the choice is not offered.
                return _ObjectListSourceCollection.Count() > 0;
            }
        }

        /// <summary>
        /// Liste des objets.
        /// </summary>
        public ICollectionView ObjectList
        {
            get
            {
                return _ObjectList;
            }

            private set
            {
                _ObjectList = value;
                RaisePropertyChanged(() => ObjectList);

                // Bug 468647: Se redemander toujours s'il y a des objets. On en ajoute à chaque fois sans recharger la page.
                RaisePropertyChanged(() => CanSelectObjects);
            }
        }

        // Liste des objets sous forme de l'ICollectionView.
        private List<PMS_Object> _ObjectListSourceCollection
        {
            get
            {
                // This builds a new list from the view's source on every read, so each access
                // reflects the current content of the collection.
                return ObjectList != null ? ObjectList.SourceCollection.Cast<PMS_Object>().ToList() : null;
            }
        }

        // Article de la commande
        public UI_SpareOrderItem SpareOrderItem { get; set; }

        /// <summary>
        /// VM du panneau des catalogues.
        /// </summary>
        public SparePanelViewModel SparePanelVM { get; set; }

        // Méthode pour changer l'objet sélectionné
        private Action<int?> _setObject { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="item">Article de la commande</param>
        /// <param name="shipId">ID du navire</param>
        /// <param name="objects">Liste des objets associés à un navire</param>
        public SelectObjectForSpareOrderItemViewModel(UI_SpareOrderItem item, int? shipId, List<PMS_Object> objects) : base(null, null)
        {
            // Init item and dependencies.
            SpareOrderItem = item;

            _ShipId = shipId;

            // The list must exist before Initialize_ActionEdit runs, because the edit model it
            // builds can call SetFirstObjectSelected, which reads ObjectList.
            ObjectList_Initialize(objects);

            this.Initialize_ActionEdit();

            // VM du panneau des catalogues.
            SparePanelVM = new SparePanelViewModel(SpareOrderItem, _ShipId, false, false);
        }

        /// <summary>
        /// Initialise la liste des objets.
        /// </summary>
        /// <param name="objects">Liste des objets associés à un navire</param>
        private void ObjectList_Initialize(List<PMS_Object> objects)
        {
            // When the caller passes no list, the objects linked to this spare on the ship are
            // loaded; this needs SpareOrderItem and _ShipId to be set first.
            if (objects == null)
                objects = ObjectManager.GetObjectsLinkedToSpareForShip(_ShipId, SpareOrderItem.SpareLib.Id);

            ObjectList = new ListCollectionView(objects);
        }
        #endregion

        #region Methods

        /// <summary>
        /// This dialog only edits an existing order line, so every adding path throws.
        /// </summary>
        protected override bool WasAddingTModelChanged()
        {
            // La vue pour séléctionner un objet pour une commande, ne peut pas faire l'ajout d'un objet.
            throw new NotSupportedException();
        }

        protected override bool WasEdittingTModelChanged()
        {
            // A change counts only when the chosen ID differs from the ID already on the order
            // line, including a switch between null and a value.
            return this.ModifyTModel.IdObject != SpareOrderItem.IdObject;
        }

        protected override SelectedObjectViewModel GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override SelectedObjectViewModel GetTModelForEditing()
        {
            // Editing starts from the order line's current ID, and the model gets the callback
            // that picks the first object when the user turns the selection on.
            SelectedObjectViewModel objVM = new SelectedObjectViewModel(SetFirstObjectSelected)
            {
                IdObject = SpareOrderItem.IdObject,
            };
            return objVM;
        }

        protected override bool Add(SelectedObjectViewModel obj)
        {
            // Pas d'ajout possible ici.
            throw new NotSupportedException();
        }

        protected override bool Save(SelectedObjectViewModel obj, out bool changesHaveBeenMade)
        {
            // Saving always reports a change, whether or not the ID differs.
            changesHaveBeenMade = true;

            if (obj.IdObject != null)
            {
                // Prendre l'objet dans la liste actuellement.
                SpareOrderItem.Object = ObjectList.CurrentItem as PMS_Object;
            }
            else
            {
                // Clearing the selection removes the object from the order line.
                SpareOrderItem.Object = null;
            }
            return true;
        }

        /// <summary>
        /// Méthode pour définir le premier objet dans la liste comme courant à séléctionner.
        /// </summary>
        private int? SetFirstObjectSelected()
        {
            if (CanSelectObjects)
            {
                // The first object becomes the list's current item, which is the one Save stores
                // later.
                ObjectList.MoveCurrentToFirst();
                if (ObjectList.CurrentItem != null)
                {
                    // Returns the ID of the first object, or null when there is no current item.
                    return (ObjectList.CurrentItem as PMS_Object).Id;
                }
            }

            return null;
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// VM pour les objets sélectionnés pour une commande.
        /// </summary>
        public class SelectedObjectViewModel : NotificationObjectWithDataErrorInfo
        {
            // Savoir si un objet est sélectionné.
            public bool ObjectSelected
            {
                get
                {
                    return _IdObject.HasValue;
                }
                set
                {
                    // Clearing the flag also clears the ID.
                    if (!value)
                    {
                        IdObject = null;
                    } else
                    {
                        // Si l'objet est mis comme sélectionné, mais qu'aucun objet n'avait pas encore été séléctionné, il faut en origine un objet dans la liste.
                        if (!IdObject.HasValue)
                        {
                            // Turning the selection on without an ID takes the first object from
                            // the list and moves the list's current item to it; this gives null
                            // when the list is empty, which leaves ObjectSelected false.
                            IdObject = _setFirstObject.Invoke();
                        }
                    }
                    RaisePropertyChanged(() => ObjectSelected);
                }
            }

            // ID de l'objet sélectionné
            private int? _IdObject;
            public int? IdObject
            {
                get
                {
                    return _IdObject;
                }
                set
                {
                    _IdObject = value;
                    RaisePropertyChanged(() => IdObject);
                    // ObjectSelected is derived from the ID, so every ID change must also refresh
                    // it for the bindings.
                    RaisePropertyChanged(() => ObjectSelected);
                }
            }

            // Méthode passée en paramètre pour définir le premier objet dans la liste si on veut sélectionner un objet.
            private Func<int?> _setFirstObject { get; set; }

            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="setFirstObject">Méthode passée en paramètre pour définir le premier objet dans la liste si on veut sélectionner un objet</param>
            public SelectedObjectViewModel(Func<int?> setFirstObject)
            {
                _setFirstObject = setFirstObject;
            }

            public override string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IdObject":
                            // Returns an error for the ID only while a selection is requested
                            // without an ID; all other columns have no error.
                            if (ObjectSelected && IdObject == null) return Properties.Resources.txtSelectObjectForSpareOrderItem;
                            else return null;
                        default:
                            return null;
                    }
                }
            }
        }
        #endregion
    }
}
