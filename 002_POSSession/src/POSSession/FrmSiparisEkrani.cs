/*
 * Builds an order for one table from the shared menu on the opening form and sends it over TCP to
 * a host whose address and port come from a text file at load time. Picking a menu line appends it
 * to the order list, a food id list and a price list together, and clicking an order line removes
 * that index from all three. The total is recomputed from the price list after each change.
 * Sending, cancelling or closing the table updates the opening form's table lists and brings that
 * form back to the front.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace POSSession
{
	public class FrmSiparisEkrani : System.Windows.Forms.Form
	{
		public int masaNo;
		public string garson;
		public int garsonId;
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
		/// <summary>
		/// Index of the sub-menu chosen in cmbMenu, kept so a later lstMenu selection can be mapped
		/// back to the same sub-menu's contents.
		/// </summary>
		public int selectedSubMenu;
		public long toplam=0;
		public string hostIp = "203.0.113.10";
		public int port = 11000;
		/// <summary>
		/// yemekIdleri and yemekFiyatlari stay index-aligned with lstSiparis.Items, so position i
		/// in each list describes the same order line.
		/// </summary>
		public ArrayList yemekIdleri = new ArrayList();
		public ArrayList yemekFiyatlari = new ArrayList();

		public FrmSiparisEkrani()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			lstSiparis = new System.Windows.Forms.ListBox();
			lblSiparis = new System.Windows.Forms.Label();
			lblMenu = new System.Windows.Forms.Label();
			cmbMenu = new System.Windows.Forms.ComboBox();
			lstMenu = new System.Windows.Forms.ListBox();
			btnGonder = new System.Windows.Forms.Button();
			btnIptal = new System.Windows.Forms.Button();
			btnMasaKapat = new System.Windows.Forms.Button();
			btnDegistir = new System.Windows.Forms.Button();
			lblToplam = new System.Windows.Forms.Label();
			lblToplamLabeli = new System.Windows.Forms.Label();
			// 
			// lstSiparis
			// 
			this.lstSiparis.Location = new System.Drawing.Point(8, 16);
			this.lstSiparis.Size = new System.Drawing.Size(224, 62);
			this.lstSiparis.SelectedIndexChanged += new System.EventHandler(this.lstSiparis_SelectedIndexChanged);
			// 
			// lblSiparis
			// 
			this.lblSiparis.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
			this.lblSiparis.ForeColor = System.Drawing.Color.Firebrick;
			this.lblSiparis.Location = new System.Drawing.Point(8, 0);
			this.lblSiparis.Size = new System.Drawing.Size(224, 16);
			this.lblSiparis.Text = "Siparisler";
			this.lblSiparis.ParentChanged += new System.EventHandler(this.lblSiparis_ParentChanged);
			// 
			// lblMenu
			// 
			this.lblMenu.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
			this.lblMenu.ForeColor = System.Drawing.Color.Firebrick;
			this.lblMenu.Location = new System.Drawing.Point(8, 96);
			this.lblMenu.Size = new System.Drawing.Size(48, 20);
			this.lblMenu.Text = "Menü";
			// 
			// cmbMenu
			// 
			this.cmbMenu.Location = new System.Drawing.Point(8, 112);
			this.cmbMenu.Size = new System.Drawing.Size(224, 23);
			this.cmbMenu.SelectedIndexChanged += new System.EventHandler(this.cmbMenu_SelectedIndexChanged);
			// 
			// lstMenu
			// 
			this.lstMenu.Location = new System.Drawing.Point(8, 136);
			this.lstMenu.Size = new System.Drawing.Size(224, 77);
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
			this.lblToplam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblToplamLabeli
			// 
			this.lblToplamLabeli.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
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
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))));
			this.Text = "Siparis Ekrani";
			this.Load += new System.EventHandler(this.FrmSiparisEkrani_Load);

		}
		
		

		private void FrmSiparisEkrani_Load(object sender, System.EventArgs e)
		{
			//load anamenü values
			foreach(SubMenuClass smc in FrmAcilisEkrani.acilisEkrani.menu.anaMenu)
				cmbMenu.Items.Add(smc.subMenuName);
			connectionBilgileriOku();
		}

		void connectionBilgileriOku()
		{
			try
			{
				FileStream connectionMenuFileStream = new FileStream("\\POSSession\\connection.txt", FileMode.Open, FileAccess.Read);
				StreamReader connectionMenuStream = new StreamReader(connectionMenuFileStream);
				this.hostIp=connectionMenuStream.ReadLine();
				// The second line must parse as a short. If it does not, the catch shows the
				// message, but hostIp already holds the first line.
				this.port=short.Parse (connectionMenuStream.ReadLine());
				connectionMenuStream.Close();
				connectionMenuFileStream.Close();
			}
			catch (Exception)
			{
				MessageBox.Show ("hata connectionBilgileriOku() da");
			}
		}

		private void cmbMenu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                // After cmbMenu.Items.Clear() the index becomes -1, indexing anaMenu throws, and
                // the empty catch absorbs it.
                int i = cmbMenu.SelectedIndex;
				selectedSubMenu = i;
				lstMenu.Items.Clear();
				SubMenuClass smc =(SubMenuClass)FrmAcilisEkrani.acilisEkrani.menu.anaMenu[i];
				foreach(MenuContentPair mcp in smc.subMenuContents)
					lstMenu.Items.Add(mcp.menuContentName);
			}
			catch(Exception){}//combobox is cleared throws error don't care.
		}
		
		private void lstMenu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//menülerde birşey seçilince listboxa ekle
			int i = lstMenu.SelectedIndex;
			// Clearing lstMenu fires this handler with -1, which must not add a line.
			if(i < 0)
				return;
			lstSiparis.Items.Add(lstMenu.Items[i]);

			SubMenuClass smc =(SubMenuClass)FrmAcilisEkrani.acilisEkrani.menu.anaMenu[selectedSubMenu];
			MenuContentPair mcp=(MenuContentPair)smc.subMenuContents[i];
			yemekIdleri.Add(mcp.menuContentId);

			// Prices are parsed to Int64 so fiyatHesapla can unbox them with a (long) cast; a
			// non-numeric price throws here after the name and id were already added.
			yemekFiyatlari.Add(Int64.Parse(mcp.menuContentPrice));
			fiyatHesapla();
		}

		/// <summary>
		/// Rebuilds the total from scratch rather than adjusting it, so adds and removals both stay
		/// consistent; for prices 15 and 20 the label shows 35.
		/// </summary>
		private void fiyatHesapla()
		{
			int toplamEleman = yemekFiyatlari.Count;
			toplam = 0;
			for(int i=0; i<toplamEleman;i++)
				toplam+=(long)yemekFiyatlari[i];
			lblToplam.Text = toplam.ToString();
		}

		private void lstSiparis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i=lstSiparis.SelectedIndex;
			if(i < 0)
				return;
			// Selecting an order line deletes it, and the same index is removed from all three
			// lists to keep them aligned.
			yemekIdleri.RemoveAt(i);
			lstSiparis.Items.RemoveAt(i);
			yemekFiyatlari.RemoveAt(i);
			fiyatHesapla();
		}

		private void btnGonder_Click(object sender, System.EventArgs e)
		{
			garsonId = garsonIdBul(garson);
			siparisGonder();
			FrmAcilisEkrani.acilisEkrani.Show();
			FrmAcilisEkrani.acilisEkrani.BringToFront();
		}

		private void btnIptal_Click(object sender, System.EventArgs e)
		{
			// Yes clears the table through masaKapat, which also shows the opening form; No only
			// shows the opening form.
			string res=(MessageBox.Show("Adisyon silinsin mi?","Iptal",MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)).ToString();
			if(res.Equals("Yes"))
				masaKapat();
			else if(res.Equals("No"))
				FrmAcilisEkrani.acilisEkrani.Show();
			FrmAcilisEkrani.acilisEkrani.BringToFront();
		}

		private int garsonIdBul(string name)
		{
			// garsonlar and garsonIdleri are parallel lists, so the waiter name's position gives
			// the id at the same position.
			int i=FrmAcilisEkrani.acilisEkrani.garsonlar.IndexOf(name);
			return (int)FrmAcilisEkrani.acilisEkrani.garsonIdleri[i];
		}

		private void btnMasaKapat_Click(object sender, System.EventArgs e)
		{
			masaKapat();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			
		}

		private void masaKapat()
		{
			lstSiparis.Items.Clear();
			yemekIdleri.Clear();
			//masayı müsaitlere geri ekle
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(masaNo.ToString());
			// The entries are strings, so Sort orders them as text: "10" comes before "2".
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Sort();
			
			int i = FrmAcilisEkrani.acilisEkrani.acikMasalar.IndexOf(masaNo.ToString());
			//masayı açıklardan sil
			FrmAcilisEkrani.acilisEkrani.acikMasalar.RemoveAt(i);
			
			//açık ve boş masalarla açılış combo ve açık listbox ı güncelle
			
			FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Clear();
			FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Clear();
			
			// Both opening-form controls are refilled from the updated lists so they show the
			// table as available and no longer open.
			for(i=0;i<FrmAcilisEkrani.acilisEkrani.availableMasalar.Count;i++)
				FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
			
			for(i=0;i<FrmAcilisEkrani.acilisEkrani.acikMasalar.Count;i++)
				FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Add(FrmAcilisEkrani.acilisEkrani.acikMasalar[i]);

			//seçili siparişte görülen şeyleri sil
			cmbMenu.Items.Clear();
			foreach(SubMenuClass smc in FrmAcilisEkrani.acilisEkrani.menu.anaMenu)
				cmbMenu.Items.Add(smc.subMenuName);

			lstMenu.Items.Clear();
			yemekFiyatlari.Clear();
			toplam=0;
			lblToplam.Text="";


			FrmAcilisEkrani.acilisEkrani.Show();
			FrmAcilisEkrani.acilisEkrani.BringToFront();
		}

		private void btnDegistir_Click(object sender, System.EventArgs e)
		{
			FrmDegistir degistir = new FrmDegistir();
			degistir.masaNo = this.masaNo;
			degistir.Show();
		}

		private void lblSiparis_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void siparisGonder()
		{
			Socket s=new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPEndPoint ep = new IPEndPoint(IPAddress.Parse(hostIp), port);
			
			// The host receives newline-terminated ASCII lines: waiter id, table number, item
			// count, then one food id per item; waiter 3, table 5 with foods 12 and 7 sends
			// "3\n5\n2\n12\n7\n".
			byte[] sendBuffer = Encoding.ASCII.GetBytes(garsonId.ToString()+"\n");
			
			try
			{
				s.Connect(ep);
				s.Send(sendBuffer);
				sendBuffer = Encoding.ASCII.GetBytes(masaNo.ToString()+"\n");
				s.Send(sendBuffer);
				int elemanSayisi = lstSiparis.Items.Count;
				sendBuffer = Encoding.ASCII.GetBytes(elemanSayisi.ToString() + "\n");
				s.Send(sendBuffer);
				for(int i=0;i<elemanSayisi;i++)
				{
					sendBuffer = Encoding.ASCII.GetBytes(yemekIdleri[i].ToString()+"\n");
					s.Send(sendBuffer);
				}
				// Shutdown before Close lets the host see the end of the stream after the last id.
				s.Shutdown(SocketShutdown.Both);
				s.Close();
			}
			catch(Exception)
			{
				MessageBox.Show("Ana makine ile baglantida hata olustu, yeniden deneyiniz.");
			}
		}
	}
}
