/*
 * Each Terminal starts an AnaMakineSunucu on the next free loopback port and writes that port into
 * POSSession's connection file. Calistir then runs POSSession's private static Main on a new STA
 * thread. Two WinForms timers on that thread do the driving. One answers any visible message box
 * with cevap and records its text. The other waits until the start screen shows with no box up,
 * runs the scenario, and closes the start screen so Main returns. The server's printout goes into
 * a StringWriter that Siparis polls; the static helpers reach controls by field name through
 * reflection.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AnaMakine;
using POSSession;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//POSSession started as its Main does, with the main computer's stand-in as its peer;
//a scenario runs on the program's UI thread once the start screen shows, message boxes are answered and kept.
public class Terminal
{
	/// <summary>
	/// Static and only increased, so every Terminal in a run takes a new port; the first is 12001.
	/// </summary>
	public static int sonPort = 12000;
	public static string anaMakineVerisi = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "anamakine.txt");
	public AnaMakineSunucu anaMakine;
	StringWriter anaMakineCiktisi = new StringWriter();
	TextWriter anaMakineYazici;
	/// <summary>
	/// Filled on the UI thread by the box timer and read by the test thread.
	/// </summary>
	public ArrayList mesajlar = ArrayList.Synchronized(new ArrayList());
	/// <summary>
	/// The answer given to every box; tests change it between clicks.
	/// </summary>
	public DialogResult cevap = DialogResult.OK;

	public Terminal(string baglantiDosyasi, bool eskiSiparis, string veri = null)
	{
		// Siparis reads the StringWriter under a lock on this wrapper while the server thread
		// writes through it.
		anaMakine = new AnaMakineSunucu(veri ?? anaMakineVerisi, eskiSiparis, anaMakineYazici = TextWriter.Synchronized(anaMakineCiktisi));
		while(true)
		{
			try
			{
				// A port in use raises SocketException and the next port is tried. Once sonPort
				// reaches 13000, the filter is false and the exception escapes.
				anaMakine.Baslat(++sonPort);
				break;
			}
			catch(SocketException) when (sonPort < 13000)
			{
			}
		}
		Directory.CreateDirectory(Path.GetDirectoryName(baglantiDosyasi));
		// Two lines, the loopback address and the port, written before the program starts and
		// reads them.
		File.WriteAllText(baglantiDosyasi, "127.0.0.1\n" + sonPort + "\n");
	}

	public void Calistir(Action<FrmAcilisEkrani> senaryo)
	{
		Exception hata = null;
		Thread t = new Thread(delegate()
		{
			try
			{
				Arayuz(senaryo);
			}
			catch(Exception ex)
			{
				hata = ex;
			}
		});
		// WinForms forms and their message loop are run on a single-threaded apartment thread.
		t.SetApartmentState(ApartmentState.STA);
		t.Start();
		// Waits at most 60 seconds and stops the server either way, so its listener does not stay
		// open on the port.
		bool bitti = t.Join(60000);
		anaMakine.Durdur();
		Assert.True(bitti, "the program did not end");
		if(hata != null)
			throw new Exception("scenario failed", hata);
	}

	void Arayuz(Action<FrmAcilisEkrani> senaryo)
	{
		// The scenario receives this same instance, assigned to the static field before Main runs.
		FrmAcilisEkrani.acilisEkrani = new FrmAcilisEkrani();
		FrmAcilisEkrani f = FrmAcilisEkrani.acilisEkrani;
		Exception hata = null;
		System.Windows.Forms.Timer kutuKapatici = new System.Windows.Forms.Timer();
		kutuKapatici.Interval = 30;
		kutuKapatici.Tick += delegate
		{
			Form kutu = MesajKutusu();
			if(kutu == null)
				return;
			// msgbox_text is read as a private field of the WinForms message box form; setting
			// DialogResult closes the box with the chosen answer.
			mesajlar.Add(kutu.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kutu));
			kutu.DialogResult = cevap;
		};
		System.Windows.Forms.Timer baslatici = new System.Windows.Forms.Timer();
		baslatici.Interval = 100;
		baslatici.Tick += delegate
		{
			// Holds the scenario back while a startup box is up or the start screen is not yet
			// shown.
			if(MesajKutusu() != null || !f.Visible)
				return;
			baslatici.Stop();
			try
			{
				senaryo(f);
			}
			catch(Exception ex)
			{
				hata = ex;
			}
			// Closing the start screen ends Main's message loop; this is skipped when the scenario
			// has already disposed it, as on exit.
			if(!f.IsDisposed)
				f.Close();
		};
		kutuKapatici.Start();
		baslatici.Start();
		// Blocks for the whole run; both timers tick inside its message loop.
		typeof(FrmAcilisEkrani).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		kutuKapatici.Stop();
		baslatici.Stop();
		// Copied first, because disposing a form changes OpenForms during the loop.
		foreach(Form acik in new ArrayList(Application.OpenForms))
			acik.Dispose();
		if(hata != null)
			throw hata;
	}

	static Form MesajKutusu()
	{
		foreach(Form acik in Application.OpenForms)
			if(acik.GetType().Name == "MessageBoxForm" && acik.Visible)
				return acik;
		return null;
	}

	//waits for the stand-in to print the n-th order and returns it
	public string Siparis(int n)
	{
		// Up to 100 tries 50 ms apart, about 5 seconds, then null.
		for(int i=0; i<100; i++)
		{
			string cikti;
			lock(anaMakineYazici)
				cikti = anaMakineCiktisi.ToString();
			// Splitting on "Siparis" removes that word, so each piece starts with what followed
			// it, as in ": garson ...".
			string[] siparisler = cikti.Split(new string[] { "Siparis" }, StringSplitOptions.RemoveEmptyEntries);
			if(siparisler.Length >= n)
				return siparisler[n-1];
			Thread.Sleep(50);
		}
		return null;
	}

	public static FrmSiparisEkrani MasaAc(FrmAcilisEkrani f, string garson, string masa)
	{
		Sec(f, "cmbGarson", garson);
		Sec(f, "cmbMasa", masa);
		Tikla(f, "btnSiparis");
		return (FrmSiparisEkrani)f.siparisEkranlari[int.Parse(masa)];
	}

	public static void Ekle(FrmSiparisEkrani s, string kategori, params string[] yemekler)
	{
		Sec(s, "cmbMenu", kategori);
		foreach(string yemek in yemekler)
			Sec(s, "lstMenu", yemek);
	}

	public static string Toplam(FrmSiparisEkrani s)
	{
		return Kontrol<Label>(s, "lblToplam").Text;
	}

	public static T Kontrol<T>(Form form, string ad)
	{
		// Finds the field by name, public or not, on the form's runtime type; an unknown name
		// leaves GetField null and GetValue throws.
		return (T)form.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
	}

	public static void Tikla(Form form, string ad)
	{
		Kontrol<Button>(form, ad).PerformClick();
	}

	public static void Sec(Form form, string ad, object oge)
	{
		// Setting SelectedIndex triggers the control's change handlers as a user's pick would;
		// setting the index that is already selected raises no change.
		int i = Ogeler(form, ad).IndexOf(oge);
		Assert.True(i >= 0, oge + " is not in " + ad);
		Kontrol<ListControl>(form, ad).SelectedIndex = i;
	}

	public static ArrayList Ogeler(Form form, string ad)
	{
		ListControl liste = Kontrol<ListControl>(form, ad);
		// ComboBox and ListBox keep their items in different collection types, so either is copied
		// into an ArrayList for IndexOf and ToArray.
		return new ArrayList(liste is ComboBox ? (ICollection)((ComboBox)liste).Items : ((ListBox)liste).Items);
	}

	public static T AcikForm<T>() where T : Form
	{
		// Only visible forms count, so a closed or hidden change screen gives null.
		foreach(Form acik in Application.OpenForms)
			if(acik is T && acik.Visible)
				return (T)acik;
		return null;
	}
}
