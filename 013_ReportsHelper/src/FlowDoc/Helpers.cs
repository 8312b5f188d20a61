using System.Windows;

namespace ReportsHelper.FlowDoc
{
    public static class Helpers
    {
        /// <summary>
        /// Makes the content of a report template (a flow document block).
        /// </summary>
        public static DependencyObject LoadDataTemplate(DataTemplate template)
        {
            return template.LoadContent();
        }
    }
}
