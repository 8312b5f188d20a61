/*
 * Persists and restores the tree-view expand state and last selected node for the vessel catalogue
 * and the template screens, one ExpandNodeSettings subclass each. Every Save and Get builds a
 * CommonAppSettingsManager for its own type and a folder path, so whatever is saved under a path
 * is read back by Get with the same path. The vessel and template settings add a caller-given
 * subfolder to a fixed folder name, while the template group settings always use the fixed folder.
 * The selector helpers turn a stored SelectedNodeId back into an object for the forms.
 */
using System;
using BaseLib;
using BaseLib.Tree;
using DBServices.PMS;
using PMSModule.Forms.Fleet.VesselCatalogue;
using PMSModule.Forms.Templates;

namespace PMSModule.Managers
{
    public class VesselCatalogueExpandNodeSettings : ExpandNodeSettings
    {
        private static readonly string SettingsFolder = "VesselCatalogueSettings";

        /// <summary>
        /// Adds the current user's name to the base postfix, so each user gets separate settings;
        /// base "X" and user "ops" give "X_ops", and with no current user the result ends in "_".
        /// </summary>
        public override string PostfixFileName
        {
            get
            {
                return $"{base.PostfixFileName}_{AppManager.CurrentUser?.Name}";
            }
        }

        public VesselCatalogueExpandNodeSettings() : base()
        {

        }

        public override bool Save(string subfolder)
        {
            var manager = new CommonAppSettingsManager<VesselCatalogueExpandNodeSettings>(GetFolder(subfolder));
            return manager.Save(this);
        }

        public static VesselCatalogueExpandNodeSettings Get(string subfolder)
        {
            var manager = new CommonAppSettingsManager<VesselCatalogueExpandNodeSettings>(GetFolder(subfolder));
            return manager.GetSettings();
        }

        /// <summary>
        /// Returns null when nothing was stored, when no node id was saved, or when the saved
        /// object can no longer be loaded.
        /// </summary>
        public static VesselCatalogueForm.VesselCatalogSelector GetVesselCatalogSelector(string subfolder)
        {
            var settings = Get(subfolder);
            if (settings == null || !settings.SelectedNodeId.HasValue) return null;

            // A negative id is passed on as SelectedId without loading a PMS_Object, so it never
            // reaches the database lookup below.
            if (settings.SelectedNodeId < 0) return new VesselCatalogueForm.VesselCatalogSelector() { IsConstructorMode = false, SelectedId = settings.SelectedNodeId };

            try
            {
                // Loading by id can throw if the record is gone; the catch logs it and returns
                // null instead of failing the form.
                PMS_Object vessel = new PMS_Object(settings.SelectedNodeId.Value);
                return new VesselCatalogueForm.VesselCatalogSelector() { IsConstructorMode = false, Object = vessel };
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't create selector: the previous selected object was not found!");
                return null;
            }
        }

        public static int? GetSelectedId(string subfolder)
        {
            var settings = Get(subfolder);
            return settings?.SelectedNodeId;
        }

        private static string GetFolder(string subfolder)
        {
            // Subfolder "Main" gives "VesselCatalogueSettings//Main".
            return $"{SettingsFolder}//{subfolder}";
        }
    }

    public class TemplateGroupExpandNodeSettings : ExpandNodeSettings
    {
        private static readonly string SettingsFolder = "TemplateSettings";

        public TemplateGroupExpandNodeSettings() : base()
        {
        }

        /// <summary>
        /// The argument is ignored; the settings always go to the fixed folder, matching the
        /// parameterless Get.
        /// </summary>
        public override bool Save(string folder = null)
        {
            var manager = new CommonAppSettingsManager<TemplateGroupExpandNodeSettings>(SettingsFolder);
            return manager.Save(this);
        }

        public static TemplateGroupExpandNodeSettings Get()
        {
            var manager = new CommonAppSettingsManager<TemplateGroupExpandNodeSettings>(SettingsFolder);
            return manager.GetSettings();
        }

        public static TemplateEditorForm.TemplEditorSelector GetTemplEditorSelector()
        {
            var settings = Get();
            // Unlike the vessel selector, a negative id gets no selector here.
            if (settings == null || !settings.SelectedNodeId.HasValue || settings.SelectedNodeId < 0) return null;

            try
            {
                PMS_Template template = new PMS_Template(settings.SelectedNodeId.Value);
                return new TemplateEditorForm.TemplEditorSelector() { Template = template };
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't create template selector");
                return null;
            }
        }
    }

    public class TemplateExpandNodeSettings : ExpandNodeSettings
    {
        private static readonly string SettingsFolder = "TemplateSettings";

        public TemplateExpandNodeSettings() : base()
        {
        }

        public override bool Save(string subfolder)
        {
            var manager = new CommonAppSettingsManager<TemplateExpandNodeSettings>(GetFolder(subfolder));
            return manager.Save(this);
        }

        public static TemplateExpandNodeSettings Get(string subfolder)
        {
            var manager = new CommonAppSettingsManager<TemplateExpandNodeSettings>(GetFolder(subfolder));
            return manager.GetSettings();
        }

        public static int? GetLastSelectedNodeId(string subfolder)
        {
            var settings = Get(subfolder);
            // Null both when no settings exist and when no node id was saved.
            return settings?.SelectedNodeId;
        }

        private static string GetFolder(string subfolder)
        {
            return $"{SettingsFolder}//{subfolder}";
        }
    }
}
