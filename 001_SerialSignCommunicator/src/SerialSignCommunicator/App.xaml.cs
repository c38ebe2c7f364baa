using System.Windows;

namespace SerialSignCommunicator
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
