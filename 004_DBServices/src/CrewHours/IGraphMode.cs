/*
 * Properties of a graph entry that has a mode and its value; CH_PersonGraph implements it and
 * takes Id and WasPropertiesValuesChanged from its base classes.
 */
namespace DBServices.CrewHours
{
    public interface IGraphMode
    {
        int Id
        {
            get;
            set;
        }
        int IdMode
        {
            get;
            set;
        }
        string Value
        {
            get;
            set;
        }
        CH_Mode Mode
        {
            get; set;
        }

        bool WasPropertiesValuesChanged
        {
            get;
        }
    }
}
