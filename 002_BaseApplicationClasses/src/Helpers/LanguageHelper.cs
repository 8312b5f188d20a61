/*
 * Chooses the UI culture for the calling thread and records the language in
 * CurrentApplicationLanguage. The language comes from saved settings, then from the setup
 * parameters, and otherwise defaults to English. Explicit switches go through SetLanguageAndSave,
 * which also writes the choice back into BaseSettings; only the saved-settings path of SetLanguage
 * leaves the settings untouched.
 */
using System;
using System.Threading;
using System.Globalization;
using BaseLib;
using BaseLib.Project_features;
using BaseApplicationClasses.Services;

namespace BaseApplicationClasses.Helpers
{
    public class LanguageHelper
    {
        #region fields & properties

        /// <summary>
        /// Holds the enum's default value until one of the setters runs; UserGuideHelper reads it
        /// to pick the help files.
        /// </summary>
        public static LanguageTypes CurrentApplicationLanguage;

        #endregion

        #region methods

        public static void SetLanguage()
        {
            var baseSettings = BaseSettings.GetCurrentSettings();
            if (baseSettings != null && baseSettings.Language.HasValue)
            {
                // Only RU maps to ru-RU here; any other stored value gets en-US.
                if (baseSettings.Language.Value == LanguageTypes.RU)
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru-RU");
                else
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                LanguageHelper.CurrentApplicationLanguage = baseSettings.Language.Value;
            }
            else
            {
                var setupParameters = SetupParametersManager.LoadSetupParametersForCurrentApp();
                if (setupParameters != null)
                {
                    LanguageHelper.SetLanguage((LanguageTypes)setupParameters.SetupLanguageID);
                }
                else
                    SetLanguageAndSave(LanguageTypes.EN, false);
            }
        }

        public static void SetLanguage(LanguageTypes language)
        {
            SetLanguageAndSave(language, false);
        }

        public static Boolean SetRussian()
        {
            return SetLanguageAndSave(LanguageTypes.RU, true);
        }

        public static Boolean SetEnglish()
        {
            return SetLanguageAndSave(LanguageTypes.EN, true);
        }

        private static Boolean SetLanguageAndSave(LanguageTypes language, Boolean saveOnlyChange)
        {
            // Here any value other than EN gets ru-RU.
            CultureInfo ci = language == LanguageTypes.EN ? new CultureInfo("en-US") : new CultureInfo("ru-RU");

            // When saveOnlyChange is true and both the thread culture and the stored language
            // already match, nothing is done and false is returned; with false the language is
            // always applied and saved.
            if (Thread.CurrentThread.CurrentUICulture.CompareInfo != ci.CompareInfo
                || LanguageHelper.CurrentApplicationLanguage != language || !saveOnlyChange)
            {
                // Culture and field change before the settings are loaded, so they stay changed
                // even when the method then returns false.
                Thread.CurrentThread.CurrentUICulture = ci;
                LanguageHelper.CurrentApplicationLanguage = language;

                var baseSettings = BaseSettings.GetCurrentSettings();
                if (baseSettings == null) return false;

                baseSettings.Language = language;
                return baseSettings.Save();
            }
            else
                return false;
        }

        #endregion
    }
}
