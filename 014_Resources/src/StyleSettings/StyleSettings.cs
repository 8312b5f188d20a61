/*
 * Stores the component-size choice in persisted application settings and rebuilds a WPF resource
 * dictionary collection so that its component-size style dictionaries load the file for that
 * choice. The ComponentSize setter writes the value, saves the settings and then raises
 * PropertyChanged. GetResourcesDictionaire reads the choice through the shared
 * Module.StyleSettings instance. It copies the collection, clears it and refills it in the
 * original order, reloading each dictionary that has a source through Application.LoadComponent.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using BaseLib.Services;
using Resources.Properties;

namespace Resources.StyleSettings
{
    public class StyleSettings
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the handler to a local means a subscriber removed between the null check and
            // the call cannot make the invocation hit null.
            var temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, e);
            }
        }

        public ComponentSizeStyle ComponentSize
        {
            get
            {
                // The stored int is cast without a range check, so a value matching no member
                // still comes back, and GetResourcesDictionaire treats it as Small.
                return (ComponentSizeStyle) Settings.Default.ComponentSize;
            }
            set
            {
                Settings.Default.ComponentSize = (int) value;
                // Saving on every assignment keeps the choice across runs, and the event fires
                // only after the save.
                Settings.Default.Save();
                OnPropertyChanged(new PropertyChangedEventArgs("ComponentSize"));
            }
        }

        private static readonly string COMPONENT_SIZE_STYLES_DIRECTORY_NAME = "ComponentSizeStyles";
        private static readonly string COMPONENT_SIZE_STYLES_BIG = "BigComponentsStyles.xaml";
        private static readonly string COMPONENT_SIZE_STYLES_MEDIUM = "MediumComponentsStyles.xaml";
        private static readonly string COMPONENT_SIZE_STYLES_SMALL = "SmallComponentsStyles.xaml";

        public static void GetResourcesDictionaire(Collection<ResourceDictionary> dictionaries)
        {
            string componentSizeStylesName;
            // Small, Medium and Big each pick their own file; any other value falls back to the
            // Small file.
            switch (Module.StyleSettings.ComponentSize)
            {
                case ComponentSizeStyle.Small:
                    componentSizeStylesName = COMPONENT_SIZE_STYLES_SMALL;
                    break;
                case ComponentSizeStyle.Medium:
                    componentSizeStylesName = COMPONENT_SIZE_STYLES_MEDIUM;
                    break;
                case ComponentSizeStyle.Big:
                    componentSizeStylesName = COMPONENT_SIZE_STYLES_BIG;
                    break;
                default:
                    componentSizeStylesName = COMPONENT_SIZE_STYLES_SMALL;
                    break;
            }

            // чтобы избежать ошибки "Value does not fall within the expected range",
            // инкапсулируем ресурсы внутрь Сollection
            var existingDictionaries = dictionaries.ToList();
            dictionaries.Clear();

            foreach (var dictionary in existingDictionaries)
            {
                // A dictionary defined inline has no source to reload, so it is kept as it is.
                if (dictionary.Source == null)
                {
                    dictionaries.Add(dictionary);
                    continue;
                }
                var source = dictionary.Source;

                // An absolute URI contributes only its path part and a relative one its original
                // text; either result is then parsed as a relative URI.
                var fullPath = source.IsAbsoluteUri ? source.AbsolutePath : source.OriginalString;

                // For example, with Big selected,
                // ".../ComponentSizeStyles/SmallComponentsStyles.xaml" becomes
                // ".../ComponentSizeStyles/BigComponentsStyles.xaml"; paths outside that directory
                // are reloaded unchanged.
                if (fullPath.Contains(COMPONENT_SIZE_STYLES_DIRECTORY_NAME))
                {
                    // надо исправить путь к файлу из архива в соответствии с настройками
                    if(fullPath.Contains(COMPONENT_SIZE_STYLES_SMALL))
                        fullPath = fullPath.Replace(COMPONENT_SIZE_STYLES_SMALL, componentSizeStylesName);
                    else if(fullPath.Contains(COMPONENT_SIZE_STYLES_MEDIUM))
                        fullPath = fullPath.Replace(COMPONENT_SIZE_STYLES_MEDIUM, componentSizeStylesName);
                    else if(fullPath.Contains(COMPONENT_SIZE_STYLES_BIG))
                        fullPath = fullPath.Replace(COMPONENT_SIZE_STYLES_BIG, componentSizeStylesName);
                }
                // Что бы не падало Visual Studio Designer, когда он инициализирует стили,
                // вызывая этот метод.
                var uri = new Uri(fullPath, UriKind.Relative);
                var md = Application.LoadComponent(uri) as ResourceDictionary;

                // Recording the rewritten URI as Source lets a later call find the current file
                // name and swap it again.
                md.Source = uri;
                dictionaries.Add(md);
            }
        }
    }
}
