/*
 * Bindable list of the serial port names present when the collection is created; it is not
 * refreshed afterwards.
 */
using System.IO.Ports;
using System.Collections.ObjectModel;

namespace SerialSignCommunicator
{
    public class ComPortCollection : ObservableCollection<string>
    {
        public ComPortCollection()
            : base(SerialPort.GetPortNames())
        {
         
        }
    }
}
