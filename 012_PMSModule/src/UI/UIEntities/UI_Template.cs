/*
 * Wraps a PMS_Template record for binding, exposing Id, Name and the nullable group link IdTGroup.
 * Each setter writes through to the record and raises PropertyChanged, and Save passes to the
 * record. Validation follows the same pattern as the group wrapper: only Name is checked, and
 * IsValid asks the indexer about every public property name found by reflection.
 */
using System;
using System.ComponentModel;

using Microsoft.Practices.Prism.ViewModel;

using DBServices.PMS;
using Resources.Validators;

namespace PMSModule.UI.UIEntities
{
    public class UI_Template : NotificationObject, IDataErrorInfo
    {
        PMS_Template _template { get; set; }

        public int Id
        {
            get { return _template.Id; }
            set  
            {
                _template.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public String Name
        {
            get { return _template.Name; }
            set 
            { 
                _template.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public int? IdTGroup
        {
            get { return _template.IdTGroup; }
            set
            {
                _template.IdTGroup = value;
                RaisePropertyChanged(() => IdTGroup);
            }
        }

        public Boolean WasPropertiesValuesChanged { get { return _template.WasPropertiesValuesChanged; } }

        /// <summary>
        /// This is the only constructor, so every wrapper is built around a PMS_Template supplied
        /// by the caller.
        /// </summary>
        public UI_Template(PMS_Template template)
        {
            _template = template;
        }

        public Boolean Save()
        {
            return _template.Save();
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
                        NotNullLengthRule lenRule = new NotNullLengthRule();
                        // ErrorContent that is not a string becomes null through the as cast, so
                        // it counts as valid.
                        return lenRule.Validate(Name, null).ErrorContent as string;

                    default:
                        return null;
                }
            }
        }

        public Boolean IsValid()
        {
            // Properties other than Name, including the indexer reported as Item, fall to the
            // default branch and return null.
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
