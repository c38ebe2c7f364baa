/*
 * Bindable list of the four serial baud rates offered, from 115200 up to 921600, filled once at
 * construction.
 */
using System.IO.Ports;
using System.Collections.ObjectModel;

namespace SerialSignCommunicator
{
    public class BaudRateCollection : ObservableCollection<int>
    {
        public BaudRateCollection()
            : base()
        {
            Add(115200);
            Add(230400);
            Add(460800);
            Add(921600);
        }
    }
}
