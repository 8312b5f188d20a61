namespace MRVModule
{
    public partial class App : System.Windows.Application
    {
    }
}
