namespace EQUIPAGEModule.UI
{
    /// <summary>
    /// Whose persons a persons form shows: the office's, or the current ship's crew (opened from
    /// the fleet menu, from the crew menu of the vessel, or from the vessel statistics).
    /// </summary>
    public enum PersonMode
    {
        Office,
        ForVessel,
        Vessel_Main,
        Crew
    }
}
