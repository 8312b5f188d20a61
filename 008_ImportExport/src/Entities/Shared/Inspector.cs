/*
 * Groups an inspector's identifying and contact details as plain string properties, used as the
 * Inspector of an exported inspection; each property stores what it is given and is null until
 * set.
 */
using BaseApplicationClasses;

namespace ImportExport.Entities.Shared
{
    public class Inspector
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Num;
        public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        private string _Telephone;
        public string Telephone
        {
            get { return _Telephone; }
            set { _Telephone = value; }
        }

        private string _Info;
        public string Info
        {
            get { return _Info; }
            set { _Info = value; }
        }
    }
}
