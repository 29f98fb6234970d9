/*
 * Tests for the POSSession program under /Program Files/POSSession, which fetches its menu from
 * the main computer and sends only new items. Each test starts with a Terminal whose server takes
 * the newer order message. Several tests stop the server or put a silent listener on its port
 * during a scenario to reach the error paths. They then compare the recorded box texts after
 * Calistir returns. Expected orders follow SiparisYaz's lines: count x id name @ unit price, then
 * the total.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using POSSession;
using Xunit;
using static Terminal;

//the jobs of 001_POSSession (../shared/JOBS.md) that ask the main computer's stand-in; the others are in OrtakIsler
public class Is001Tests : OrtakIsler
{
	/// <summary>
	/// false selects the newer order message; true gives numeric table order.
	/// </summary>
	public Is001Tests() : base(new Terminal("/Program Files/POSSession/connection.txt", false), true)
	{
	}

	[Fact]
	public void Acilis_MenuyuAnaMakinedenAlir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			Assert.Equal(new string[] { "Ahmet", "Mehmet", "Ayse" }, Ogeler(f, "cmbGarson").ToArray());
			Assert.Equal(new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" }, Ogeler(f, "cmbMasa").ToArray());
			// The received menu data is saved as config.txt unchanged.
			Assert.Equal(File.ReadAllText(anaMakineVerisi), File.ReadAllText("/Program Files/POSSession/config.txt"));
			Assert.Equal(6, f.menu.anaMenu.Count);
			Assert.Equal("Kebaplar", ((SubMenuClass)f.menu.anaMenu[1]).subMenuName);
		});
		//a menu longer than one received piece
		string veri = Path.Combine(Path.GetTempPath(), "buyukmenu.txt");
		// Raises the category count before Corbalar from 6 to 7 and appends a 40-item category,
		// ids 60 to 99 at price 8, so the file stays consistent.
		string metin = File.ReadAllText(anaMakineVerisi).Replace("\n6\nCorbalar", "\n7\nCorbalar") + "Kahvaltilar\n40\n";
		for(int i=60; i<100; i++)
			metin += i + "\nKahvalti Tabagi " + i + "\n8\n";
		File.WriteAllText(veri, metin);
		// A second Terminal takes the next port and rewrites the connection file before the second
		// run.
		t = new Terminal("/Program Files/POSSession/connection.txt", false, veri);
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			Assert.Equal(metin, File.ReadAllText("/Program Files/POSSession/config.txt"));
			Assert.Equal(40, ((SubMenuClass)f.menu.anaMenu[6]).subMenuContents.Count);
		});
		// No box in the second run means the long reply was read without error.
		Assert.Empty(t.mesajlar);
	}

	[Fact]
	public void Acilis_AnaMakineYoksaHataVeripKapanir()
	{
		// In the first run the server is stopped; in the second the connection file is missing,
		// which adds the read-error text before the connection error. In neither run does the
		// scenario start.
		t.anaMakine.Durdur();
		bool acikKaldi = false;
		t.Calistir(delegate(FrmAcilisEkrani f) { acikKaldi = true; });
		//no connection.txt
		File.Delete("/Program Files/POSSession/connection.txt");
		t.Calistir(delegate(FrmAcilisEkrani f) { acikKaldi = true; });
		Assert.False(acikKaldi);
		Assert.Equal(new object[] { "Ana makine ile baglantida hata olustu. Lutfen yeniden deneyiniz.", "hata connectionBilgileriOku() da", "Ana makine ile baglantida hata olustu. Lutfen yeniden deneyiniz." }, t.mesajlar.ToArray());
	}

	[Fact]
	public void MasaAc_AnaMakinedeDoluMasa()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			// The server marked 3 open on the first request and never frees it, so after the local
			// close the second request gets "n": 3 stays free and nothing opens.
			Tikla(MasaAc(f, "Ahmet", "3"), "btnMasaKapat");
			MasaAc(f, "Ahmet", "3");
			Assert.Contains("3", Ogeler(f, "cmbMasa").ToArray());
			Assert.Empty(Ogeler(f, "lstAcikMasalar"));
			//a main computer that closes without answering
			t.anaMakine.Durdur();
			// Reads the command and table lines, then closes without a reply; the expected texts
			// show the exception text and then the table-full message.
			TcpListener sessiz = new TcpListener(IPAddress.Loopback, sonPort);
			sessiz.Start();
			new Thread(delegate()
			{
				TcpClient c = sessiz.AcceptTcpClient();
				StreamReader r = new StreamReader(c.GetStream());
				r.ReadLine();
				r.ReadLine();
				c.Close();
			}) { IsBackground = true }.Start();
			MasaAc(f, "Ahmet", "4");
			sessiz.Stop();
			Assert.Empty(Ogeler(f, "lstAcikMasalar"));
		});
		Assert.Equal(new object[] { "Sectiginiz masa su an dolu, yeni bir masa seciniz.", "Hocam olay availabLeControlda() da", "Sectiginiz masa su an dolu, yeni bir masa seciniz." }, t.mesajlar.ToArray());
	}

	[Fact]
	public void Gonder_SiparisiAnaMakineyeGonderir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Mehmet", "12");
			Ekle(s, "Corbalar", "Ezogelin Corbasi");
			Tikla(s, "btnGonder");
			Assert.NotNull(t.Siparis(1));
			//main computer down: said so, and sent once it is back
			t.anaMakine.Durdur();
			Ekle(s, "Tatlilar", "Kunefe");
			Tikla(s, "btnGonder");
			t.anaMakine.Baslat(sonPort);
			Tikla(s, "btnGonder");
		});
		Assert.Equal(": garson 2 Mehmet, masa 12\n  1 x 2 Ezogelin Corbasi @ 5\nToplam: 5\n", t.Siparis(1));
		Assert.Equal(": garson 2 Mehmet, masa 12\n  1 x 31 Kunefe @ 12\nToplam: 12\n", t.Siparis(2));
		Assert.Equal(new object[] { "Ana makine ile baglantida hata olustu, yeniden deneyiniz." }, t.mesajlar.ToArray());
	}

	[Fact]
	public void Gonder_IkinciGonderimSadeceYenileriGruplarGonderir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ayse", "5");
			Ekle(s, "Kebaplar", "Adana Kebap");
			Tikla(s, "btnGonder");
			Assert.NotNull(t.Siparis(1));
			Ekle(s, "Icecekler", "Ayran", "Kola", "Ayran");
			Ekle(s, "Kebaplar", "Adana Kebap");
			Tikla(s, "btnGonder");
		});
		// Repeats are grouped: 2 Ayran at 2, Kola at 3 and the new Adana at 20 give 4+3+20 = 27;
		// the first Adana is not sent again.
		Assert.Equal(": garson 3 Ayse, masa 5\n  2 x 51 Ayran @ 2\n  1 x 52 Kola @ 3\n  1 x 11 Adana Kebap @ 20\nToplam: 27\n", t.Siparis(2));
	}

	[Fact]
	public void Degistir_AnaMakinedeDoluMasayaGecmezIptalKapatir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			// Table 8 stays open on the server after its local close, so the move to it is refused
			// and the screen keeps table 2.
			Tikla(MasaAc(f, "Ahmet", "8"), "btnMasaKapat");
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "2");
			Tikla(s, "btnDegistir");
			Sec(AcikForm<FrmDegistir>(), "lstMasa", "8");
			Assert.Equal(2, s.masaNo);
			Assert.Equal(new string[] { "2" }, Ogeler(f, "lstAcikMasalar").ToArray());
			// btnIptal closes the change screen without a change.
			Tikla(AcikForm<FrmDegistir>(), "btnIptal");
			Assert.Null(AcikForm<FrmDegistir>());
		});
		Assert.Equal(new object[] { "Sectiginiz masa dolu, lutfen yeni bir masa seciniz." }, t.mesajlar.ToArray());
	}
}
