/*
 * Tests for the POSSession program that reads its menu from /POSSession/config.txt and sends the
 * whole order on each send. The server expects the older message, and tables are expected in
 * ordinal order.
 */
using System;
using System.IO;
using POSSession;
using Xunit;
using static Terminal;

//the jobs of 002_POSSession (../shared/JOBS.md) that differ from 001's: menu from \POSSession\config.txt, the older order message
public class Is002Tests : OrtakIsler
{
	/// <summary>
	/// Runs once before the first test of the class and copies the config.txt beside the test
	/// binaries to the path the program reads, replacing any earlier copy.
	/// </summary>
	static Is002Tests()
	{
		Directory.CreateDirectory("/POSSession");
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.txt"), "/POSSession/config.txt", true);
	}

	/// <summary>
	/// true makes the server expect the older message; false gives ordinal table order.
	/// </summary>
	public Is002Tests() : base(new Terminal("/POSSession/connection.txt", true), false)
	{
	}

	[Fact]
	public void Acilis_MenuyuDosyadanOkur()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			Assert.Equal(new string[] { "Ahmet", "Mehmet", "Ayse" }, Ogeler(f, "cmbGarson").ToArray());
			// Text order puts 10, 11 and 12 between 1 and 2.
			Assert.Equal(new string[] { "1", "10", "11", "12", "2", "3", "4", "5", "6", "7", "8", "9" }, Ogeler(f, "cmbMasa").ToArray());
			Assert.Equal(13, f.siparisEkranlari.Count);
			Assert.Equal("Içecekler", ((SubMenuClass)f.menu.anaMenu[5]).subMenuName);
			Assert.Equal(3, ((SubMenuClass)f.menu.anaMenu[5]).subMenuContents.Count);
		});
	}

	[Fact]
	public void Gonder_HerGonderimButunSiparisi()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Mehmet", "10");
			Ekle(s, "Çorbalar", "Ezogelin Corbasi");
			Tikla(s, "btnGonder");
			Assert.NotNull(t.Siparis(1));
			Ekle(s, "Içecekler", "Ayran");
			Tikla(s, "btnGonder");
			Assert.NotNull(t.Siparis(2));
			//main computer down
			t.anaMakine.Durdur();
			Tikla(s, "btnGonder");
		});
		// EskiSiparisYaz prints only ids and names; the second send repeats Ezogelin Corbasi along
		// with Ayran.
		Assert.Equal(" (eski): garson 2 Mehmet, masa 10\n  2 Ezogelin Corbasi\n", t.Siparis(1));
		Assert.Equal(" (eski): garson 2 Mehmet, masa 10\n  2 Ezogelin Corbasi\n  51 Ayran\n", t.Siparis(2));
		// The third send, to the stopped server, gives the only box text.
		Assert.Equal(new object[] { "Ana makine ile baglantida hata olustu, yeniden deneyiniz." }, t.mesajlar.ToArray());
	}
}
