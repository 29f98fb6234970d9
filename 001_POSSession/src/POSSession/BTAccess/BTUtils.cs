/*
 * Plain value types and enumerations that describe Bluetooth devices, connections, sessions,
 * services and security settings, with addresses, names and ports held as strings beside
 * enum-typed service and status codes.
 */
using System;

namespace BTAccess
{
	public struct RecvFileInfo
	{
		public String DeviceAddr;
		public String DeviceName;
		public String FileName;
	};


	/// <summary>
	/// Pairs a remote device and the COM port it uses with the service type and the outcome of the
	/// connection attempt.
	/// </summary>
	public struct ConnStatus
	{
		public String DeviceAddr;
		public String DeviceName;
		public String COMPort;
		public eBTSVC SvcType;
		public eBTCONN_STATUS Status;
	};

	public struct SessionListItem
	{
		public String DeviceAddr;
		public String DeviceName;
		public String SvcName;
		public eBTSVC SvcType;
		public bool InitiatedLocally;
	};

	public struct SvcListItem
	{
		public eBTSVC eSvc;
		public String SvcName;
	};

	/// <summary>
	/// Four independent per-service flags; nothing here ties one flag to another.
	/// </summary>
	public struct SvcSecOptions
	{
		public bool IsEnabled;
		public bool IsAuthRequired;
		public bool IsPINRequired;
		public bool IsEncryptRequired;
	}

	public struct GenSecOptions
	{
		public String LocalDeviceName;
		public String FTPRootDir;
		public bool IsDiscoverable;
		public bool IsConnectable;
	};

	/// <summary>
	/// Only the first member is given a value, so the rest count up from 0, giving 1 through 6.
	/// </summary>
	public enum eBTDEVCLASS {BTDEVCLASS_UNSPECIFIED=0, 
							 BTDEVCLASS_COMPUTER, 
							 BTDEVCLASS_PHONE,
							 BTDEVCLASS_LAN_ACCESS,
							 BTDEVCLASS_AUDIO,
							 BTDEVCLASS_PERIPHERAL,
							 BTDEVCLASS_IMAGING};

	/// <summary>
	/// Values run from 0 in declaration order, and each major class's minor types form one
	/// contiguous run, as the inline markers show.
	/// </summary>
	public enum eBTDEVTYPE {BTDEVTYPE_UNCLASSIFIED=0,	//Start of Major Class
							BTDEVTYPE_COMP_WORKSTATION, //Start of Computer Minor Class
							BTDEVTYPE_COMP_SERVER,
							BTDEVTYPE_COMP_LAPTOP,
							BTDEVTYPE_COMP_HANDHELD,
							BTDEVTYPE_COMP_PALM,
							BTDEVTYPE_PHONE_CELLULAR,	//Start of Phone Minor Class
							BTDEVTYPE_PHONE_CORDLESS,
							BTDEVTYPE_PHONE_SMART,
							BTDEVTYPE_PHONE_MODEM,
							BTDEVTYPE_LAN_ACCESS,		//Start of LAN Minor Class
							BTDEVTYPE_AUDIO_HEADSET,	//Start of Audio Minor Class
							BTDEVTYPE_IMAGING_DISPLAY,	//Start of Imaging Minor Class
							BTDEVTYPE_IMAGING_CAMERA,
							BTDEVTYPE_IMAGING_SCANNER,
							BTDEVTYPE_IMAGING_PRINTER};
	//End of Minor Class

	public enum eBTCONN_STATUS {BT_CONNECTION_COMPLETE=0, BT_CONNECTION_FAILED, BT_CONNECTION_LOST};

	/// <summary>
	/// No explicit values are given, so low, medium and high are 0, 1 and 2, and their numeric
	/// order matches their power order.
	/// </summary>
	public enum eBTPOWER_LEVEL {BTXMIT_POWER_LOW, BTXMIT_POWER_MED, BTXMIT_POWER_HIGH};	//Transmit Power Level
}
