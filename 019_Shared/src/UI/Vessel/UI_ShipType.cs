using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace Shared.UI.Vessel
{
    /// <summary>
    /// A type of ship as the lists and filters show it; two items of the same type are equal.
    /// </summary>
    public class UI_ShipType : NotificationObject
    {
        public UI_ShipType(ShipType entity)
        {
            Entity = entity;
        }

        public ShipType Entity { get; private set; }

        public int Id
        {
            get { return Entity.Id; }
        }

        public string Name
        {
            get { return Entity.Name; }
            set { Entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as UI_ShipType;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
