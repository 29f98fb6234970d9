/*
 * Shared xUnit scenarios that each derived test class runs against its own Terminal. Every test
 * passes a delegate to Terminal.Calistir, which runs it on the program's UI thread once the start
 * screen is visible. The delegate drives the forms through Terminal's reflection helpers (Sec,
 * Tikla, Ogeler, MasaAc, Ekle). xUnit builds a new instance per test, so each test gets a fresh
 * Terminal from the derived constructor. Message boxes raised during a scenario are answered with
 * t.cevap and their texts kept in t.mesajlar, which several tests compare after Calistir returns.
 * Expected table lists pass through Sirali so the same assertions fit both table orderings.
 */
using System;
using System.Windows.Forms;
using POSSession;
using Xunit;
using static Terminal;

//jobs 2, 3, 5, 6, 7, 8 and 9, which 001 and 002 share; 001 keeps its free tables in numeric order, 002 as text
public abstract class OrtakIsler
{
	/// <summary>
	/// Protected and assignable, so derived tests can use it and can replace it with a new Terminal
	/// in the middle of a test.
	/// </summary>
	protected Terminal t;
	/// <summary>
	/// True sorts expected table names as integers, false as ordinal strings, to match the order
	/// the table combo box is expected to show.
	/// </summary>
	bool sayisalSira;

	protected OrtakIsler(Terminal t, bool sayisalSira)
	{
		this.t = t;
		this.sayisalSira = sayisalSira;
	}

	/// <summary>
	/// Sorts the given array in place and returns it. In numeric order, "10" comes after "9"; in
	/// ordinal order it comes right after "1", as in 1, 10, 11, 12, 2. In numeric mode int.Parse
	/// throws on a table name that is not a number.
	/// </summary>
	string[] Sirali(params string[] masalar)
	{
		if(sayisalSira)
			Array.Sort(masalar, (a, b) => int.Parse(a).CompareTo(int.Parse(b)));
		else
			Array.Sort(masalar, StringComparer.Ordinal);
		return masalar;
	}

	[Fact]
	public void MasaAc_SiparisEkraniniAcar()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Mehmet", "10");
			// Opening table 10 removes it from the free list and makes it the only entry in the
			// open list.
			Assert.Equal(Sirali("1", "2", "3", "4", "5", "6", "7", "8", "9", "11", "12"), Ogeler(f, "cmbMasa").ToArray());
			Assert.Equal(new string[] { "10" }, Ogeler(f, "lstAcikMasalar").ToArray());
			Assert.True(s.Visible);
			Assert.Equal(10, s.masaNo);
			Assert.Equal("Mehmet", s.garson);
		});
	}

	[Fact]
	public void MasaAc_GarsonVeyaMasaSecilmemisse()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			// The first click has only a table chosen. The test then resets f.masa to "_default"
			// and relies on that counting as no table chosen, so the second click has only a
			// waiter chosen.
			Sec(f, "cmbMasa", "4");
			Tikla(f, "btnSiparis");
			f.masa = "_default";
			Sec(f, "cmbGarson", "Ahmet");
			Tikla(f, "btnSiparis");
			Assert.Empty(Ogeler(f, "lstAcikMasalar"));
		});
		// Read after Calistir returns; the box-closing timer adds one entry per box, so both
		// clicks must have shown the warning.
		Assert.Equal(new object[] { "Lütfen Garson ve Masa Seçiniz", "Lütfen Garson ve Masa Seçiniz" }, t.mesajlar.ToArray());
	}

	[Fact]
	public void Siparis_EklerCikarirToplamiGunceller()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "1");
			Sec(s, "cmbMenu", "Kebaplar");
			Assert.Equal(new string[] { "Adana Kebap", "Urfa Kebap", "Iskender" }, Ogeler(s, "lstMenu").ToArray());
			// Iskender and Urfa Kebap together total 45 and Urfa alone totals 20, so Iskender
			// counts as 25. Selecting an item in lstSiparis removes it.
			Ekle(s, "Kebaplar", "Iskender", "Urfa Kebap");
			Assert.Equal("45", Toplam(s));
			Sec(s, "lstSiparis", "Iskender");
			Assert.Equal(new string[] { "Urfa Kebap" }, Ogeler(s, "lstSiparis").ToArray());
			Assert.Equal("20", Toplam(s));
		});
	}

	[Fact]
	public void Iptal_SorarHayirdaKalirEvetteKapatir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "6");
			Ekle(s, "Tatlilar", "Kunefe");
			// With No, the order and the open table stay. With Yes, both are cleared. Each click
			// raises the same question, so two texts are recorded.
			t.cevap = DialogResult.No;
			Tikla(s, "btnIptal");
			Assert.Equal(new string[] { "6" }, Ogeler(f, "lstAcikMasalar").ToArray());
			Assert.Equal(new string[] { "Kunefe" }, Ogeler(s, "lstSiparis").ToArray());
			t.cevap = DialogResult.Yes;
			Tikla(s, "btnIptal");
			Assert.Empty(Ogeler(f, "lstAcikMasalar"));
			Assert.Empty(Ogeler(s, "lstSiparis"));
		});
		Assert.Equal(new object[] { "Adisyon silinsin mi?", "Adisyon silinsin mi?" }, t.mesajlar.ToArray());
	}

	[Fact]
	public void MasaKapat_SiparisiSilerMasayiBosaltir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			MasaAc(f, "Ahmet", "2");
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "11");
			Ekle(s, "Pideler", "Kiymali Pide");
			// Closing table 11 empties the order and the total label and returns 11 to the free
			// list, while table 2 stays open.
			Tikla(s, "btnMasaKapat");
			Assert.Empty(Ogeler(s, "lstSiparis"));
			Assert.Equal("", Toplam(s));
			Assert.Equal(new string[] { "2" }, Ogeler(f, "lstAcikMasalar").ToArray());
			Assert.Equal(Sirali("1", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"), Ogeler(f, "cmbMasa").ToArray());
		});
	}

	[Fact]
	public void Degistir_SiparisiYeniMasayaTasir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "2");
			MasaAc(f, "Ahmet", "9");
			Ekle(s, "Salatalar", "Coban Salata");
			Tikla(s, "btnDegistir");
			// The change screen is found among the visible open forms; its table list must leave
			// out 2, the table being moved.
			FrmDegistir d = AcikForm<FrmDegistir>();
			Assert.Equal(new string[] { "Ahmet", "Mehmet", "Ayse" }, Ogeler(d, "lstGarson").ToArray());
			Assert.DoesNotContain("2", Ogeler(d, "lstMasa").ToArray());
			Sec(d, "lstMasa", "10");
			// After the move, the same screen is stored under key 10 with its lines, and table 9
			// stays open beside it.
			Assert.Same(s, f.siparisEkranlari[10]);
			Assert.Equal(10, s.masaNo);
			Assert.Equal(new string[] { "Coban Salata" }, Ogeler(s, "lstSiparis").ToArray());
			Assert.Equal(Sirali("9", "10"), Ogeler(f, "lstAcikMasalar").ToArray());
			Assert.Equal(Sirali("1", "2", "3", "4", "5", "6", "7", "8", "11", "12"), Ogeler(f, "cmbMasa").ToArray());
		});
	}

	[Fact]
	public void Degistir_GarsonDegisir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "4");
			Tikla(s, "btnDegistir");
			// Choosing a waiter closes the change screen, so no visible FrmDegistir remains.
			Sec(AcikForm<FrmDegistir>(), "lstGarson", "Ayse");
			Assert.Equal("Ayse", s.garson);
			Assert.Null(AcikForm<FrmDegistir>());
			Ekle(s, "Tatlilar", "Baklava");
			Tikla(s, "btnGonder");
			// Waits until the server has printed order 1 before the screen is reused.
			Assert.NotNull(t.Siparis(1));
			//a table, another table, then a waiter, in one change screen
			Tikla(s, "btnDegistir");
			FrmDegistir d = AcikForm<FrmDegistir>();
			// Two picks in a row move 4 to 7 and then 7 to 8, leaving only 8 open and the change
			// screen's tables equal to the start screen's free list.
			Sec(d, "lstMasa", "7");
			Sec(d, "lstMasa", "8");
			Assert.Same(s, f.siparisEkranlari[8]);
			Assert.Equal(new string[] { "8" }, Ogeler(f, "lstAcikMasalar").ToArray());
			Assert.Equal(Ogeler(f, "cmbMasa"), Ogeler(d, "lstMasa"));
			Sec(d, "lstGarson", "Mehmet");
			Assert.Equal("Mehmet", s.garson);
			Ekle(s, "Tatlilar", "Kunefe");
			Tikla(s, "btnGonder");
		});
		// The waiter ids come from the server's data file; order 1 went out for table 4 and order
		// 2 for table 8.
		Assert.Contains("garson 3 Ayse, masa 4\n", t.Siparis(1));
		Assert.Contains("garson 2 Mehmet, masa 8\n", t.Siparis(2));
	}

	[Fact]
	public void AcikMasa_SiparisEkraniniSiparisiyleGosterir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			FrmSiparisEkrani s = MasaAc(f, "Ahmet", "11");
			Ekle(s, "Salatalar", "Mevsim Salata");
			MasaAc(f, "Mehmet", "1");
			// Hiding the screen and then choosing 11 in the open list must show the same instance
			// again, still holding its line.
			s.Hide();
			Sec(f, "lstAcikMasalar", "11");
			Assert.True(s.Visible);
			Assert.Equal(new string[] { "Mevsim Salata" }, Ogeler(s, "lstSiparis").ToArray());
		});
	}

	[Fact]
	public void Cikis_ProgramiKapatir()
	{
		t.Calistir(delegate(FrmAcilisEkrani f)
		{
			// The exit command is a MenuItem rather than a Button, so it is fetched with Kontrol
			// and clicked directly; the start form must be disposed afterwards.
			Kontrol<MenuItem>(f, "mnCikisKomutu").PerformClick();
			Assert.True(f.IsDisposed);
		});
	}
}
