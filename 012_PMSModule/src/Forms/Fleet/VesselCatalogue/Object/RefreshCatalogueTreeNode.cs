namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    /// <summary>
    /// Refresh of the catalogue tree while it is hidden; like VesselCatalogueForm.RefreshCatalogueTree,
    /// it reports whether the refresh succeeded.
    /// </summary>
    public delegate bool RefreshCatalogueTreeNode();
}
