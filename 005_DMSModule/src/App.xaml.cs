using System.Windows;

namespace DMSModule {
   /// <summary>
   /// Interaction logic for App.xaml
   /// </summary>
   public partial class App : Application {
   }
}
