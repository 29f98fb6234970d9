using System.Windows.Forms;
using BTAccess;

namespace POSSession
{
	//ana makineye baglanirken gosterilen bekleme ekrani, bluetooth cihazini tutar
	public class ConnectionBekle : System.Windows.Forms.Form
	{
		/// <summary>
		/// Other forms reach this device through FrmAcilisEkrani.acilisEkrani.beklemeEkrani to send
		/// files.
		/// </summary>
		public BTDevice curDevice = new BTDevice();
	}
}
