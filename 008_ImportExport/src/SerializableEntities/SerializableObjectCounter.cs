/*
 * Holds three pairs of identifiers, each a nullable or plain int plus a matching "Outer" value, as
 * get/set properties whose setters only store the value in the backing field.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializableObjectCounter : DualChanged
    {
        private int? idObject;
        public int? IdObject
        {
            get { return idObject; }
            set { idObject = value; }
        }

        /// <summary>
        /// Unlike IdObject, this outer id is a plain int, so it reads as 0 until assigned rather
        /// than null.
        /// </summary>
        private int idObjectOuter;
        public int IdObjectOuter
        {
            get { return idObjectOuter; }
            set { idObjectOuter = value; }
        }

        private int? idCounter;
        public int? IdCounter
        {
            get { return idCounter; }
            set { idCounter = value; }
        }

        private int? idCounterOuter;
        public int? IdCounterOuter
        {
            get { return idCounterOuter; }
            set { idCounterOuter = value; }
        }


        private int? idCounterType;
        public int? IdCounterType
        {
            get { return idCounterType; }
            set { idCounterType = value; }
        }

        /// <summary>
        /// Also non-nullable, so an unset value serializes as 0 instead of being absent.
        /// </summary>
        private int idCounterTypeOuter;
        public int IdCounterTypeOuter
        {
            get { return idCounterTypeOuter; }
            set { idCounterTypeOuter = value; }
        }
    }    
}
