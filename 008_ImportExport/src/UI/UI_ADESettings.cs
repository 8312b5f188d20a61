/*
 * Wraps ADESettings for UI editing; its validation indexer returns null for every column, so no
 * property reports an error.
 */
using DBServices;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ImportExport.UI
{
    public class UI_ADESettings : UI_CEntity<ADESettings>
    {
        public UI_ADESettings(ADESettings entity) : base(entity) { }
        
        public override string this[string columnName]
        {
            get 
            {
                return null;
                
            }
        }
    }
}
