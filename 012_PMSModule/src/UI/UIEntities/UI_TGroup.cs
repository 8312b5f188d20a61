/*
 * Wraps a PMS_TGroup record for binding. Id and Name read and write the wrapped record and raise
 * PropertyChanged, while Save, Add, Delete and HasTemplates pass straight to it. Equality and
 * hashing use Id only, so two wrappers around different records with the same Id compare equal.
 * IDataErrorInfo validation checks only Name, and IsValid runs the indexer over every public
 * property name found by reflection.
 */
using System;
using System.ComponentModel;

using DBServices.PMS;
using Resources.Validators;

namespace PMSModule.UI.UIEntities
{
    public class UI_TGroup : Microsoft.Practices.Prism.ViewModel.NotificationObject, IDataErrorInfo
    {
        PMS_TGroup _group { get; set; }

        public int Id
        {
             get { return _group.Id; }
            set  
            {
                _group.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public String Name
        {
            get { return _group.Name; }
            set 
            { 
                _group.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        
        public Boolean WasPropertiesValuesChanged { get { return _group.WasPropertiesValuesChanged; } }

        /// <summary>
        /// A wrapper built this way owns a newly constructed PMS_TGroup rather than an existing
        /// record.
        /// </summary>
        public UI_TGroup()
        {
            _group = new PMS_TGroup();            
        }

        public UI_TGroup(PMS_TGroup group)
        {
            _group = group;
        }

        public Boolean Save()
        {
            return _group.Save();
        }
        
        public void Add()
        {
            _group.Add();
        }

        public void Delete()
        {
            _group.DeleteWithImitator();
        }

        public Boolean HasTemplates()
        {
            return _group.HasTemplates();
        }

        public override bool Equals(object obj)
        {
            // Any argument that is not a UI_TGroup, including null, returns false, since the is
            // test fails for null.
            if (obj is UI_TGroup)
                return Id.Equals((obj as UI_TGroup).Id);
            else
                return false;
        }
        /// <summary>
        /// The hash is Id-based like Equals, so equal groups land in the same hash bucket
        /// in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case ("Name"):
                        // The rule's ErrorContent is cast with as, so content that is not a string
                        // is reported as no error.
                        NotNullLengthRule lenRule = new NotNullLengthRule();
                        return lenRule.Validate(Name, null).ErrorContent as string;

                    default:
                        return null;
                }
            }
        }

        public Boolean IsValid()
        {
            // GetProperties also returns Error, WasPropertiesValuesChanged and the indexer itself,
            // named Item. The indexer returns null for all of these, so only a failing Name makes
            // the result false.
            var properties = this.GetType().GetProperties();
            foreach (var property in properties)
            {
                if (this[property.Name] != null)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
