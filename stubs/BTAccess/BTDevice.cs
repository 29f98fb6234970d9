// Stand-in for the Bluetooth device class of the BTAccess library (its enums and structs are in 001_POSSession/src).
// A device is not rebuilt here: there is never one, so SendFile says so.
namespace BTAccess
{
	public class BTDevice
	{
		public eBTRC SendFile(string path)
		{
			return eBTRC.BT_DEVICE_NOTAVAIL;
		}
	}
}
