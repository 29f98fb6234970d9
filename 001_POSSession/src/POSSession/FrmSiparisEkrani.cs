/*
 * Order-entry screen for one table. Picking a submenu fills the item list, tapping an item adds it
 * to the order, and tapping an order line removes it. Three parallel lists stay index-aligned: the
 * order list box, item ids and prices. Sending compares the current ids with those sent last time,
 * groups only the new ones by id with counts, and sends them over TCP to a host and port read from
 * connection.txt. Closing the table frees its number on the main screen and resets every list, so
 * the same form starts empty for the next use.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace POSSession
{
	/// <summary>
	/// Summary description for FrmSiparisEkrani.
	/// </summary>
	public class FrmSiparisEkrani : System.Windows.Forms.Form
	{
		/// <summary>
		/// selectedSubMenu is the index into anaMenu chosen in the combo; the item handler uses it
		/// to find the tapped item's data.
		/// </summary>
		public int selectedSubMenu, masaNo;
		/// <summary>
		/// Ids of the items now on the order, aligned index-for-index with lstSiparis and
		/// yemekFiyatlari.
		/// </summary>
		public ArrayList yemekIdleri=new ArrayList();
		/// <summary>
		/// Ids as of the last send, used as the baseline for finding new items.
		/// </summary>
		public ArrayList oncekiYemekIdleri=new ArrayList();
		/// <summary>
		/// Ids added since the last send, with duplicates kept; filled by btnGonder_Click.
		/// </summary>
		public ArrayList fark=new ArrayList();
		/// <summary>
		/// One sonListe record per distinct id in fark, built by sonListeDoldur.
		/// </summary>
		public ArrayList topluListe=new ArrayList();
		/// <summary>
		/// Shared by two calculations: the on-screen order total and the total of the batch being
		/// sent, whichever ran last.
		/// </summary>
		public long toplam=0;
		public string garson;
		public int garsonId;
		/// <summary>
		/// Prices parsed to long when an item is added, so the total needs no reparsing.
		/// </summary>
		public ArrayList yemekFiyatlari=new ArrayList();
		private System.Windows.Forms.Label lblSiparis;
		private System.Windows.Forms.Label lblMenu;
		private System.Windows.Forms.ComboBox cmbMenu;
		private System.Windows.Forms.ListBox lstMenu;
		private System.Windows.Forms.ListBox lstSiparis;
		private System.Windows.Forms.Button btnGonder;
		private System.Windows.Forms.Button btnIptal;
		private System.Windows.Forms.Button btnMasaKapat;
		private System.Windows.Forms.Button btnDegistir;
		private System.Windows.Forms.Label lblToplam;
		private System.Windows.Forms.Label lblToplamLabeli;

		public FrmSiparisEkrani()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstSiparis = new System.Windows.Forms.ListBox();
			this.lblSiparis = new System.Windows.Forms.Label();
			this.lblMenu = new System.Windows.Forms.Label();
			this.cmbMenu = new System.Windows.Forms.ComboBox();
			this.lstMenu = new System.Windows.Forms.ListBox();
			this.btnGonder = new System.Windows.Forms.Button();
			this.btnIptal = new System.Windows.Forms.Button();
			this.btnMasaKapat = new System.Windows.Forms.Button();
			this.btnDegistir = new System.Windows.Forms.Button();
			this.lblToplam = new System.Windows.Forms.Label();
			this.lblToplamLabeli = new System.Windows.Forms.Label();
			// 
			// lstSiparis
			// 
			this.lstSiparis.Location = new System.Drawing.Point(8, 16);
			this.lstSiparis.Size = new System.Drawing.Size(224, 58);
			this.lstSiparis.SelectedIndexChanged += new System.EventHandler(this.lstSiparis_SelectedIndexChanged);
			// 
			// lblSiparis
			// 
			this.lblSiparis.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblSiparis.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(34)), ((System.Byte)(34)));
			this.lblSiparis.Location = new System.Drawing.Point(8, 0);
			this.lblSiparis.Size = new System.Drawing.Size(224, 16);
			this.lblSiparis.Text = "Siparisler";
			this.lblSiparis.ParentChanged += new System.EventHandler(this.lblSiparis_ParentChanged);
			// 
			// lblMenu
			// 
			this.lblMenu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMenu.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(34)), ((System.Byte)(34)));
			this.lblMenu.Location = new System.Drawing.Point(8, 96);
			this.lblMenu.Size = new System.Drawing.Size(48, 20);
			this.lblMenu.Text = "Menü";
			// 
			// cmbMenu
			// 
			this.cmbMenu.Location = new System.Drawing.Point(8, 112);
			this.cmbMenu.Size = new System.Drawing.Size(224, 22);
			this.cmbMenu.SelectedIndexChanged += new System.EventHandler(this.cmbMenu_SelectedIndexChanged);
			// 
			// lstMenu
			// 
			this.lstMenu.Location = new System.Drawing.Point(8, 136);
			this.lstMenu.Size = new System.Drawing.Size(224, 72);
			this.lstMenu.SelectedIndexChanged += new System.EventHandler(this.lstMenu_SelectedIndexChanged);
			// 
			// btnGonder
			// 
			this.btnGonder.Location = new System.Drawing.Point(8, 224);
			this.btnGonder.Size = new System.Drawing.Size(56, 20);
			this.btnGonder.Text = "Gönder";
			this.btnGonder.Click += new System.EventHandler(this.btnGonder_Click);
			// 
			// btnIptal
			// 
			this.btnIptal.Location = new System.Drawing.Point(72, 224);
			this.btnIptal.Size = new System.Drawing.Size(56, 20);
			this.btnIptal.Text = "Iptal";
			this.btnIptal.Click += new System.EventHandler(this.btnIptal_Click);
			// 
			// btnMasaKapat
			// 
			this.btnMasaKapat.Location = new System.Drawing.Point(136, 224);
			this.btnMasaKapat.Size = new System.Drawing.Size(96, 20);
			this.btnMasaKapat.Text = "Masayi Kapat";
			this.btnMasaKapat.Click += new System.EventHandler(this.btnMasaKapat_Click);
			// 
			// btnDegistir
			// 
			this.btnDegistir.Location = new System.Drawing.Point(32, 248);
			this.btnDegistir.Size = new System.Drawing.Size(176, 20);
			this.btnDegistir.Text = "Masa veya Garson Degistir";
			this.btnDegistir.Click += new System.EventHandler(this.btnDegistir_Click);
			// 
			// lblToplam
			// 
			this.lblToplam.Location = new System.Drawing.Point(152, 80);
			this.lblToplam.Size = new System.Drawing.Size(80, 20);
			this.lblToplam.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblToplam.ParentChanged += new System.EventHandler(this.lblToplam_ParentChanged);
			// 
			// lblToplamLabeli
			// 
			this.lblToplamLabeli.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.lblToplamLabeli.Location = new System.Drawing.Point(96, 80);
			this.lblToplamLabeli.Size = new System.Drawing.Size(48, 20);
			this.lblToplamLabeli.Text = "Toplam";
			// 
			// FrmSiparisEkrani
			// 
			this.Controls.Add(this.lblToplamLabeli);
			this.Controls.Add(this.lblToplam);
			this.Controls.Add(this.btnDegistir);
			this.Controls.Add(this.btnMasaKapat);
			this.Controls.Add(this.btnIptal);
			this.Controls.Add(this.btnGonder);
			this.Controls.Add(this.lstMenu);
			this.Controls.Add(this.cmbMenu);
			this.Controls.Add(this.lblMenu);
			this.Controls.Add(this.lblSiparis);
			this.Controls.Add(this.lstSiparis);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
			this.Text = "Siparis Ekrani";
			this.Load += new System.EventHandler(this.FrmSiparisEkrani_Load);
		}
		#endregion

		private void FrmSiparisEkrani_Load(object sender, System.EventArgs e)
		{
			// The combo order matches anaMenu order, which lets the selected index be used
			// directly as an anaMenu index.
			foreach(SubMenuClass smc in (FrmAcilisEkrani.acilisEkrani.menu.anaMenu))
			{
				this.cmbMenu.Items.Add(smc.subMenuName);
			}
			connectionBilgileriOku();
		}

		/// <summary>
		/// Reads the host IP from the first line and the port from the second. On any failure it
		/// shows a message and keeps the defaults declared below. A port above 32767 does not fit a
		/// short and also ends in the catch.
		/// </summary>
		void connectionBilgileriOku()
		{
			try
			{
                FileStream connectionMenuFileStream = new FileStream("\\Program Files\\POSSession\\connection.txt", FileMode.Open, FileAccess.Read);
				StreamReader connectionMenuStream = new StreamReader(connectionMenuFileStream);
				this.hostIp=connectionMenuStream.ReadLine();
				this.port=short.Parse (connectionMenuStream.ReadLine());
				connectionMenuStream.Close();
				connectionMenuFileStream.Close();
			}
			catch (Exception)
			{
				MessageBox.Show ("hata connectionBilgileriOku() da");
			}
		}

		/// <summary>
		/// Any exception, such as a lookup with index -1 while the combo has no selection, is
		/// swallowed and leaves the item list cleared.
		/// </summary>
		private void cmbMenu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int selectIndex=cmbMenu.SelectedIndex;
				this.selectedSubMenu = selectIndex;
				lstMenu.Items.Clear();
				SubMenuClass smc =(SubMenuClass) FrmAcilisEkrani.acilisEkrani.menu.anaMenu[selectIndex];
				foreach(MenuContentPair pair in smc.subMenuContents)
				{
					lstMenu.Items.Add(pair.menuContentName);
				}
			
			}
			catch(Exception)
			{
			}



		}

		/// <summary>
		/// The -1 guard skips events raised when the selection is cleared. An accepted tap appends
		/// to all three aligned lists, then recomputes the total.
		/// </summary>
		private void lstMenu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedMenuNumber=lstMenu.SelectedIndex;
			if(selectedMenuNumber<0)
				return;
			lstSiparis.Items.Add(lstMenu.Items[selectedMenuNumber]);
			SubMenuClass subMenu = (SubMenuClass)FrmAcilisEkrani.acilisEkrani.menu.anaMenu[this.selectedSubMenu];
			MenuContentPair pair = (MenuContentPair)subMenu.subMenuContents[selectedMenuNumber];
			yemekIdleri.Add(pair.menuContentId);
			yemekFiyatlari.Add(long.Parse(pair.menuContentPrice));
			fiyatHesapla();
		}

		/// <summary>
		/// Sums all prices on the order, for example 15 + 15 + 8 = 38, and shows the result.
		/// </summary>
		void fiyatHesapla()
		{
			int toplamRakam=yemekFiyatlari.Count;
			toplam=0;
			for(int i=0 ; i < toplamRakam ; i++)
			{
				toplam+= (long)yemekFiyatlari[i];
			}
			lblToplam.Text= toplam+"";
		}

		/// <summary>
		/// Removes the tapped line from all three lists at the same index so they stay aligned; the
		/// -1 guard returns for any event raised with no selection.
		/// </summary>
		private void lstSiparis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i=lstSiparis.SelectedIndex;
			if(i<0)
				return;
			yemekIdleri.RemoveAt(i);
			lstSiparis.Items.RemoveAt(i);
			yemekFiyatlari.RemoveAt(i);
			fiyatHesapla();
		}

		/// <summary>
		/// Linear search through every submenu that returns the first item with this id, or an
		/// empty string when none matches.
		/// </summary>
		public string yemekIsmiBul(int id)
		{
			int i;
			foreach(SubMenuClass smt in FrmAcilisEkrani.acilisEkrani.menu.anaMenu)
			{
				for(i=0 ; i< smt.subMenuContents.Count; i++)
				{
					if(id==((MenuContentPair)smt.subMenuContents[i]).menuContentId)
					{
						return (((MenuContentPair) smt.subMenuContents[i]).menuContentName);
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Same search as yemekIsmiBul, returning the price string.
		/// </summary>
		public string yemekFiyatiBul(int id)
		{
			int i;
			foreach(SubMenuClass smt in FrmAcilisEkrani.acilisEkrani.menu.anaMenu)
			{
				for(i=0 ; i< smt.subMenuContents.Count; i++)
				{
					if(id==((MenuContentPair)smt.subMenuContents[i]).menuContentId)
					{
						return (((MenuContentPair) smt.subMenuContents[i]).menuContentPrice);
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Groups fark into distinct ids with counts, in order of first appearance, and appends one
		/// record for each id to topluListe; the caller clears topluListe first. For example, fark
		/// [4,7,4,4] gives ids [4,7] with counts [3,1].
		/// </summary>
		public void sonListeDoldur()
		{
			ArrayList hesapIcin=new ArrayList();
			ArrayList ilkListe=new ArrayList();
			ArrayList ikinciListe=new ArrayList();
			int i=0;
			while(i<fark.Count)
			{
				hesapIcin.Add(fark[i]);
				i++;
			}
			i=0;
			while(i<hesapIcin.Count)
			{
				ilkListe.Add(hesapIcin[0]);
				ikinciListe.Add(0);
				// Counts and removes every copy of the id just taken. j is stepped back after each
				// removal so the element that shifts into that slot is also checked. The outer
				// loop ends once hesapIcin is empty.
				for(int j=0 ; j<hesapIcin.Count ; j++)
				{
					if((int)ilkListe[ilkListe.Count-1]==(int)hesapIcin[j])
					{
						ikinciListe[ikinciListe.Count-1]=(int)ikinciListe[ikinciListe.Count-1]+1;
						hesapIcin.RemoveAt(j);
						j-=1;
					}
				}
				i=0;
			}

			i=0;
			while(i<ilkListe.Count)
			{
				topluListe.Add(new sonListe());
				((sonListe)(topluListe[i])).id=(int)ilkListe[i];
				((sonListe)topluListe[i]).amount=(int)ikinciListe[i];
				((sonListe)topluListe[i]).name=yemekIsmiBul((int)ilkListe[i]);
				((sonListe)topluListe[i]).price=yemekFiyatiBul((int)ilkListe[i]);
				((sonListe)topluListe[i]).note="";
				i++;
			}
		}

		/// <summary>
		/// Finds the items added since the last send, treating the lists as multisets, then records
		/// the current order as the new baseline, groups the additions and sends them.
		/// </summary>
		private void btnGonder_Click(object sender, System.EventArgs e)
		{
			int i;
			int yemekSayisi = this.yemekIdleri.Count;
			int oncekiIndex;
			ArrayList butunListe=new ArrayList();
			for(i=0 ; i<yemekSayisi ; i++)
			{
				butunListe.Add(this.yemekIdleri[i]);
			}
			// The waiter id is resolved at every send, so a waiter change made in FrmDegistir
			// applies from the next send.
			garsonId=garsonIdBul(garson);
			
			fark.Clear();
			// Each match removes one copy from both lists, and i = -1 restarts the scan because
			// the removal shifts indices. For example, a current list [4,4,4,7,9] against a
			// baseline [4,4,7] leaves [4,9].
			for(i=0 ; i < butunListe.Count ; i++)
			{
				if(oncekiYemekIdleri.Contains(butunListe[i]))
				{
					oncekiIndex=oncekiYemekIdleri.IndexOf(butunListe[i]);
					butunListe.RemoveAt(i);
					oncekiYemekIdleri.RemoveAt(oncekiIndex);
					i=-1;
				}
			}
			
			// The baseline becomes the full current order before sending; siparisGonder takes the
			// new items back out of it if the send fails.
			oncekiYemekIdleri.Clear();
			
			for(i=0 ; i < yemekSayisi ; i++)
			{
				oncekiYemekIdleri.Add(this.yemekIdleri[i]);
			}

			for(i=0 ; i < butunListe.Count ; i++)
			{
				fark.Add(butunListe[i]);
			}
			topluListe.Clear();
			sonListeDoldur();
			siparisGonder();
			FrmAcilisEkrani.acilisEkrani.Show();
			FrmAcilisEkrani.acilisEkrani.BringToFront();
		}

		private void btnIptal_Click(object sender, System.EventArgs e)
		{
			// The dialog result is compared through its name. "Yes" discards the order and frees
			// the table; "No" only returns to the main screen.
			string messageBoxYorum=MessageBox.Show("Adisyon silinsin mi?", "Iptal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString();
			if(messageBoxYorum.Equals("Yes"))
			{
				masaKapat();
			}
			else if(messageBoxYorum.Equals("No"))
			{
				FrmAcilisEkrani.acilisEkrani.Show();
				FrmAcilisEkrani.acilisEkrani.BringToFront();
			}
		}

		/// <summary>
		/// The waiter name and id lists are parallel, so a name's position in garsonlar gives its
		/// id's position in garsonIdleri.
		/// </summary>
		int garsonIdBul(string name)
		{
			int tempInt=FrmAcilisEkrani.acilisEkrani.garsonlar.IndexOf(name);
			
			return (int)FrmAcilisEkrani.acilisEkrani.garsonIdleri[tempInt];
		}


		private void btnMasaKapat_Click(object sender, System.EventArgs e)
		{
			masaKapat();
		}


		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Frees the table and resets this form. The table number returns to the free list, sorted
		/// as numbers, and leaves the open list. The main-screen controls are rebuilt, and every
		/// order list, the baseline and the total are cleared. The form itself stays in its slot
		/// for the next customer.
		/// </summary>
		void masaKapat()
		{
			lstSiparis.Items.Clear();
			yemekIdleri.Clear();
			int i;
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(masaNo.ToString());
			ArrayList tempArray=new ArrayList();
			for(i=0; i < FrmAcilisEkrani.acilisEkrani.availableMasalar.Count ; i++)
			{
				tempArray.Add(short.Parse(FrmAcilisEkrani.acilisEkrani.availableMasalar[i].ToString()));
			}
			tempArray.Sort();
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Clear();
			for(i=0 ; i<tempArray.Count ; i++)
			{
				FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(tempArray[i].ToString());
			}
			tempArray.Clear();


			int ind=FrmAcilisEkrani.acilisEkrani.acikMasalar.IndexOf(masaNo.ToString());
			FrmAcilisEkrani.acilisEkrani.acikMasalar.RemoveAt(ind);

			FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Clear();
			FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Clear();
			for(i=0 ; i < FrmAcilisEkrani.acilisEkrani.availableMasalar.Count ; i++)
			{
				FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);	
			}
			for(i=0 ; i < FrmAcilisEkrani.acilisEkrani.acikMasalar.Count ; i++)
			{
				FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Add(FrmAcilisEkrani.acilisEkrani.acikMasalar[i]);
			}
			this.cmbMenu.Items.Clear();
			foreach(SubMenuClass smt in (FrmAcilisEkrani.acilisEkrani.menu.anaMenu))
			{
				this.cmbMenu.Items.Add(smt.subMenuName);
			}
			lstMenu.Items.Clear();
			yemekFiyatlari.Clear();
			toplam=0;
			lblToplam.Text = "";
			oncekiYemekIdleri.Clear();
			fark.Clear();
			topluListe.Clear();
			FrmAcilisEkrani.acilisEkrani.Show();
			FrmAcilisEkrani.acilisEkrani.BringToFront();
		}

		private void btnDegistir_Click(object sender, System.EventArgs e)
		{
			FrmDegistir degistirmeEkrani = new FrmDegistir();
			degistirmeEkrani.masaNo = this.masaNo;
			degistirmeEkrani.Show();
		}

		private void lblSiparis_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Totals only the batch in topluListe by adding each price once per unit, for example two
		/// of "15" and one of "8" give 38. The result is stored in toplam and also returned.
		/// </summary>
		long gondereceginFiyatHesapla()
		{
			int elemanSayisi=topluListe.Count;
			toplam=0;
			for(int i = 0; i < elemanSayisi;i++)
			{
				for(int j=0 ; j < ((sonListe)topluListe[i]).amount;j++)
				{
					toplam+=long.Parse(((sonListe)(topluListe[i])).price);
				}
			}
			return toplam;
		}

		/// <summary>
		/// Writes the same layout as the TCP message, minus the leading "1" line, to siparis.txt,
		/// then sends that file through the device on the waiting screen. The file transfer is
		/// still tried after a write error.
		/// </summary>
		void bluetoothSiparisGonder()
		{
			string path="\\Program Files\\POSSession\\siparis.txt";
			try
			{
				FileStream siparisler=new FileStream(path,FileMode.Create,FileAccess.Write);
				StreamWriter ekliyoruz=new StreamWriter(siparisler);

				ekliyoruz.WriteLine(garsonId.ToString());
				ekliyoruz.WriteLine(this.masaNo.ToString());
				int elemanSayisi=topluListe.Count;
				ekliyoruz.WriteLine(elemanSayisi.ToString());
				toplam=gondereceginFiyatHesapla();
				ekliyoruz.WriteLine(toplam.ToString());
				for(int i=0 ; i < elemanSayisi ; i++)
				{
					ekliyoruz.WriteLine(((sonListe)topluListe[i]).id.ToString());
					ekliyoruz.WriteLine(((sonListe)topluListe[i]).name.ToString());
					ekliyoruz.WriteLine(((sonListe)topluListe[i]).amount.ToString());
					ekliyoruz.WriteLine(((sonListe)topluListe[i]).price.ToString());
					ekliyoruz.WriteLine(((sonListe)topluListe[i]).note.ToString());
				}
				ekliyoruz.Close();
				siparisler.Close();
			}
			catch(Exception)
			{
				string mesaj="Siparisler Gönderilemiyor. ";
				mesaj+=path;
				mesaj+=" dosyasini kapatip yeniden deneyiniz.";
				MessageBox.Show(mesaj);
			}
			try
			{
				Cursor.Current=Cursors.WaitCursor;
				FrmAcilisEkrani.acilisEkrani.beklemeEkrani.curDevice.SendFile(path);
				// Turn OFF wait cursor
				Cursor.Current = Cursors.Default;
			}
			catch
			{
				MessageBox.Show("Ana makine ile baglantida hata olustu, yeniden deneyiniz.");
			}
		}
			
		/// <summary>
		/// Defaults used when connection.txt cannot be read.
		/// </summary>
		public int port=11000;
		public string hostIp="169.254.125.125";


		/// <summary>
		/// Sends one newline-separated ASCII message on a new TCP connection. The lines are "1",
		/// waiter id, table, record count and batch total, then id, name, amount, price and note
		/// for each record. Under ASCII encoding, characters outside ASCII in names become '?'.
		/// </summary>
		void siparisGonder()
		{
			Socket siparisSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPEndPoint ipSiparis = new IPEndPoint (System.Net.IPAddress.Parse (hostIp), port);
			
			byte [] sendBuffer;
			string siparisMesaji="1\n";
			siparisMesaji = siparisMesaji + garsonId.ToString() + "\n";
		
			try
			{
				siparisSocket.Connect (ipSiparis);
				// The rest of the message is built only after Connect succeeds, inside the same
				// try, so an error in any step takes the same recovery path.
				siparisMesaji = siparisMesaji + masaNo.ToString() + "\n";
				int elemanSayisi = topluListe.Count;
				siparisMesaji = siparisMesaji + elemanSayisi.ToString() + "\n";
				long gonderilecekToplam = gondereceginFiyatHesapla();
				siparisMesaji = siparisMesaji + gonderilecekToplam.ToString() + "\n";

				for(int i=0 ; i < elemanSayisi ; i++)
				{
					siparisMesaji = siparisMesaji + ((sonListe)topluListe[i]).id.ToString() + "\n";
					siparisMesaji = siparisMesaji + ((sonListe)topluListe[i]).name.ToString() + "\n";
					siparisMesaji = siparisMesaji + ((sonListe)topluListe[i]).amount.ToString() + "\n";
					siparisMesaji = siparisMesaji + ((sonListe)topluListe[i]).price.ToString() + "\n";
					siparisMesaji = siparisMesaji + ((sonListe)topluListe[i]).note.ToString() + "\n";
				}
				sendBuffer = Encoding.ASCII.GetBytes (siparisMesaji);
				siparisSocket.Send (sendBuffer);
				siparisSocket.Shutdown (System.Net.Sockets.SocketShutdown.Both);
				siparisSocket.Close ();
			}
			catch (Exception)
			{
				//gonderilemeyenler sonraki gonderimde yeniden gitsin
				for(int i=0 ; i < fark.Count ; i++)
					oncekiYemekIdleri.Remove(fark[i]);
				MessageBox.Show("Ana makine ile baglantida hata olustu, yeniden deneyiniz.");
			}
			
		}

		private void lblToplam_ParentChanged(object sender, System.EventArgs e)
		{
		
		}
	}

	/// <summary>
	/// One line of a sent batch. amount is how many times the id appeared in fark, and price is the
	/// menu's price string for a single unit.
	/// </summary>
	public class sonListe
	{
		public int id;
		public string name;
		public int amount;
		public string price;
		public string note;

	}
}
