/*
 * Start screen of a Windows CE point-of-sale client. On load it reads the server's host and port
 * from connection.txt, asks the server over TCP for the menu data, saves the reply as config.txt
 * and parses it back into waiters, sorted table numbers, one order form per table number and menu
 * categories. The user picks a waiter and a table. The button asks the server whether that table
 * is free; if it is, the table moves from the available list to the open list and that table's
 * order form is shown. Choosing an open table shows its form again. The lists and the static
 * acilisEkrani instance are public, so other forms can reach this state.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;

using System.Net;
using System.Net.Sockets;
using System.Text;

using System.Runtime.InteropServices;

namespace POSSession{

	public class FrmAcilisEkrani : System.Windows.Forms.Form{
		private System.Windows.Forms.ComboBox cmbGarson;
		public System.Windows.Forms.ComboBox cmbMasa;
		private System.Windows.Forms.Button btnSiparis;
		public System.Windows.Forms.ListBox lstAcikMasalar;
		private System.Windows.Forms.Label lblMasa;
		private System.Windows.Forms.Label lblGarson;
		private System.Windows.Forms.Label lblAcikMasalar;


		//Variable decleriations

			private string hostIp;
			/// <summary>
			/// Parsed with short.Parse, so a value above 32767 throws inside
			/// connectionBilgileriOku; the catch then leaves port at 0 and hostIp unset.
			/// </summary>
			private int port;

		//garsonId ile garson ismini tutan arraya sockettan gelenler
			public ArrayList garsonlar = new ArrayList();
		//yuakrıdaki dizideki garsonIdleri
			public ArrayList garsonIdleri = new ArrayList();
		//Masaları sıralı şekilde tutacak array
			public ArrayList availableMasalar = new ArrayList();
		//ac kapali masalar
			public ArrayList acikMasalar = new ArrayList(); 

			//Buradaki degiskenler masanın bos olup olmadıgını geigi yerde kullaılmak uzere mevcut
			public string garson= "_default";
			/// <summary>
			/// "_default" marks "nothing chosen yet". btnSiparis_Click refuses to open a table
			/// while garson or masa holds it, and resets both after a table is opened.
			/// </summary>
			public string masa = "_default";
			/// <summary>
			/// Index within cmbMasa. It matches the index in availableMasalar because the combobox
			/// is always filled from that list in the same order.
			/// </summary>
			public int selectedMasa;//SELECTED ITEM OF CMBMASA

		public int masaNo;
		/// <summary>
		/// Largest table number read from config. It sizes siparisEkranlari so a table number can
		/// be used directly as an index.
		/// </summary>
		public int maximumMasaNumarasi;
		public int status;

		public MenuClass menu = new MenuClass();
		private System.Windows.Forms.MainMenu mnCikis;
		private System.Windows.Forms.MenuItem mnCikisKomutu;


		//siparis ekranlarının tutuldugu array
		public ArrayList siparisEkranlari = new ArrayList();

		//FrmAcilisEkranının baska formlarda kullanmak icin sınıf degiskeninde actıgım instance
		public static FrmAcilisEkrani acilisEkrani = new FrmAcilisEkrani();

		//bekleme ekrnıı instance
			public ConnectionBekle beklemeEkrani = new ConnectionBekle();

		public FrmAcilisEkrani(){
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {base.Dispose(disposing);}
		//DONT CHANGE!
		private void InitializeComponent(){
			this.cmbGarson = new System.Windows.Forms.ComboBox();
			this.cmbMasa = new System.Windows.Forms.ComboBox();
			this.btnSiparis = new System.Windows.Forms.Button();
			this.lstAcikMasalar = new System.Windows.Forms.ListBox();
			this.lblMasa = new System.Windows.Forms.Label();
			this.lblGarson = new System.Windows.Forms.Label();
			this.lblAcikMasalar = new System.Windows.Forms.Label();
			this.mnCikis = new System.Windows.Forms.MainMenu();
			this.mnCikisKomutu = new System.Windows.Forms.MenuItem();
			// 
			// cmbGarson
			// 
			this.cmbGarson.Location = new System.Drawing.Point(8, 24);
			this.cmbGarson.Size = new System.Drawing.Size(224, 21);
			this.cmbGarson.SelectedIndexChanged += new System.EventHandler(this.cmbGarson_SelectedIndexChanged);
			// 
			// cmbMasa
			// 
			this.cmbMasa.Location = new System.Drawing.Point(8, 72);
			this.cmbMasa.Size = new System.Drawing.Size(224, 21);
			this.cmbMasa.SelectedIndexChanged += new System.EventHandler(this.cmbMasa_SelectedIndexChanged);
			// 
			// btnSiparis
			// 
			this.btnSiparis.Location = new System.Drawing.Point(8, 96);
			this.btnSiparis.Size = new System.Drawing.Size(224, 40);
			this.btnSiparis.Text = "Yeni Masa Aç";
			this.btnSiparis.Click += new System.EventHandler(this.btnSiparis_Click);
			// 
			// lstAcikMasalar
			// 
			this.lstAcikMasalar.Location = new System.Drawing.Point(8, 176);
			this.lstAcikMasalar.Size = new System.Drawing.Size(224, 80);
			this.lstAcikMasalar.SelectedIndexChanged += new System.EventHandler(this.lstAcikMasalar_SelectedIndexChanged);
			// 
			// lblMasa
			// 
			this.lblMasa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMasa.ForeColor = System.Drawing.Color.Firebrick;
			this.lblMasa.Location = new System.Drawing.Point(8, 48);
			this.lblMasa.Size = new System.Drawing.Size(224, 20);
			this.lblMasa.Text = "Masa Seçiniz";
			this.lblMasa.ParentChanged += new System.EventHandler(this.lblMasa_ParentChanged);
			// 
			// lblGarson
			// 
			this.lblGarson.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblGarson.ForeColor = System.Drawing.Color.Firebrick;
			this.lblGarson.Location = new System.Drawing.Point(8, 0);
			this.lblGarson.Size = new System.Drawing.Size(224, 20);
			this.lblGarson.Text = "Garson Seçiniz";
			// 
			// lblAcikMasalar
			// 
			this.lblAcikMasalar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblAcikMasalar.ForeColor = System.Drawing.Color.Firebrick;
			this.lblAcikMasalar.Location = new System.Drawing.Point(8, 152);
			this.lblAcikMasalar.Size = new System.Drawing.Size(224, 20);
			this.lblAcikMasalar.Text = "Açik Masalar";
			// 
			// mnCikis
			// 
			this.mnCikis.MenuItems.Add(this.mnCikisKomutu);
			this.mnCikisKomutu.Text = "Çikis";
			this.mnCikisKomutu.Click += new System.EventHandler(this.mnCikisKomutu_Click);
			// 
			// FrmAcilisEkrani
			// 
			this.Controls.Add(this.lblAcikMasalar);
			this.Controls.Add(this.lstAcikMasalar);
			this.Controls.Add(this.lblMasa);
			this.Controls.Add(this.lblGarson);
			this.Controls.Add(this.btnSiparis);
			this.Controls.Add(this.cmbMasa);
			this.Controls.Add(this.cmbGarson);
			this.Menu = this.mnCikis;
			this.Text = "Hosgeldiniz";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmAcilisEkrani_Closing);
			this.Load += new System.EventHandler(this.FrmAcilisEkrani_Load);
			this.Closed += new System.EventHandler(this.FrmAcilisEkrani_Closed);
			this.LostFocus += new System.EventHandler(this.FrmAcilisEkrani_LostFocus);

		}
		/// <summary>
		/// Runs the static instance, so forms that reach FrmAcilisEkrani.acilisEkrani see the same
		/// visible form and its lists.
		/// </summary>
		static void Main()
		{
			Application.Run(acilisEkrani);
		}
		//FUNCTIONS AT LAST
		private void FrmAcilisEkrani_Load(object sender, System.EventArgs e){
			//baglanti bilgilerini okuyup her acilista serverdan menu bilgilerini aliyor
			connectionBilgileriOku();
			// Order matters: hostIp and port must be loaded before the menu request connects.
			serverdanMenuFalanAl();

		}

		//eski formatli config dosyasini okur
		private void configDosyasiOku(){
			// Older layout. The first two lines are ignored, then come "id_name" waiter lines up
			// to "---". After two more skipped lines come table numbers up to "---". After four
			// skipped lines come six fixed category blocks of "id_name_price" lines, each ended by
			// "---" and separated from the next by two skipped lines.
			FileStream fs = new FileStream("\\Program Files\\POSSession\\config.txt", FileMode.Open,FileAccess.Read);
			int menuIdisi,isaretYeri;
			string menuContentName;
			string menuContentPrice; 



			StreamReader sr = new StreamReader(fs);
			sr.ReadLine();
			int x;
			int i;
			//SATIR 2
			string baslangicStr = sr.ReadLine();

			//3-satir
			baslangicStr = sr.ReadLine();
			// A missing "---" makes ReadLine return null at end of file, and Equals then throws. A
			// line with no "_" gives IndexOf -1, which makes Substring throw.
			while(!baslangicStr.Equals("---")){
				//garson id den sonra gelen "_" isaretinin yerini buluyoruz
				isaretYeri =baslangicStr.IndexOf("_");
				
				//ilk sırada bulunan garson id bilgisini ayiriyoruz
				x = (short.Parse(baslangicStr.Substring(0,isaretYeri )));
				
				// Drops the id and the underscore. For "12_Name", isaretYeri is 2, x is 12 and the
				// remaining text is "Name".
				baslangicStr = baslangicStr.Remove(0,isaretYeri+1);
				
				cmbGarson.Items.Add(baslangicStr);
				
				garsonIdleri.Add(x);

				garsonlar.Add(baslangicStr);

				baslangicStr = sr.ReadLine();
			}

			//masalara gec
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();

			while(!baslangicStr.Equals("---")){
				availableMasalar.Add(baslangicStr);
				baslangicStr = sr.ReadLine();
			}

			// This string sort would put "10" before "2", so the numbers are parsed and sorted
			// again as shorts below.
			availableMasalar.Sort();
			
			ArrayList realSayiliMasalar = new ArrayList();
			
			//degerleri cikarıyoruz stringin icinden
			for(i=0;i<availableMasalar.Count;i++)
				realSayiliMasalar.Add(short.Parse((string)availableMasalar[i]));

			//SORTED ARRAY
			realSayiliMasalar.Sort();
			availableMasalar.Clear();
			
			//SORTED ARREY TO AVAILABLE MASALAR
			for(i=0;i<realSayiliMasalar.Count;i++)
				availableMasalar.Add(realSayiliMasalar[i].ToString());

			//COMBOBOXA ATTIR
			for(i=0;i<availableMasalar.Count;i++)
				cmbMasa.Items.Add(availableMasalar[i]);

			// After the loop, i equals Count, so i-1 is the last and therefore largest table. An
			// empty table list gives index -1 and throws.
			maximumMasaNumarasi = short.Parse((string)availableMasalar[i-1]);

			// Slot 0 is a placeholder, so siparisEkranlari[n] is table n's form. For tables 3, 5
			// and 12 there are 13 forms, indices 0 to 12.
			siparisEkranlari.Add(new FrmSiparisEkrani());

			for(i=1;i<maximumMasaNumarasi+1;i++)
				siparisEkranlari.Add(new FrmSiparisEkrani());

			//MENU CLASS

			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();

			baslangicStr = sr.ReadLine();
			
			//CORBAlar
			SubMenuClass sm1 = new SubMenuClass();
			sm1.subMenuName = "Çorbalar";
			
			while(!baslangicStr.Equals("---")){
				
				// Splits "id_name_price". For "4_Soup_12.50" this gives id 4, name "Soup" and
				// price "12.50", and the price stays a string. The name cannot contain "_", but
				// the price may, since the rest of the line is taken as is.
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm1.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));

				baslangicStr = sr.ReadLine();

			}
			menu.anaMenu.Add(sm1);

			
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			
			//KEBAPLAR class
			baslangicStr = sr.ReadLine();
			SubMenuClass sm2 = new SubMenuClass();
			sm2.subMenuName = "Kebaplar";

			while(!baslangicStr.Equals("---")){
				
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm2.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));

				baslangicStr = sr.ReadLine();

			}
			menu.anaMenu.Add(sm2);

			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			
			//PİDE CLASS
			baslangicStr = sr.ReadLine();
			SubMenuClass sm3 = new SubMenuClass();
			sm3.subMenuName = "Pideler";
			while(!baslangicStr.Equals("---")){
				
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm3.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));

				baslangicStr = sr.ReadLine();

			}
					menu.anaMenu.Add(sm3);
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			
			//tatlılar class
			baslangicStr = sr.ReadLine();
			SubMenuClass sm4 = new SubMenuClass();
			sm4.subMenuName = "Tatlilar";

			while(!baslangicStr.Equals("---")){
				
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm4.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));
				baslangicStr = sr.ReadLine();

			}
					menu.anaMenu.Add(sm4);
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();
			//salatalar
			baslangicStr = sr.ReadLine();
			SubMenuClass sm5 = new SubMenuClass();
			sm5.subMenuName = "Salatalar";

			while(!baslangicStr.Equals("---")){
				
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm5.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));
				baslangicStr = sr.ReadLine();

			}
					menu.anaMenu.Add(sm5);
			baslangicStr = sr.ReadLine();
			baslangicStr = sr.ReadLine();

			//içecekler
			baslangicStr = sr.ReadLine();
			SubMenuClass sm6 = new SubMenuClass();
			sm6.subMenuName = "Içecekler";

			while(!baslangicStr.Equals("---")){
				
				int k = baslangicStr.IndexOf("_");
				menuIdisi = short.Parse(baslangicStr.Substring(0,k ));
				baslangicStr = baslangicStr.Remove(0,k+1);
				k = baslangicStr.IndexOf("_");
				menuContentName = baslangicStr.Substring(0,k);
				baslangicStr = baslangicStr.Remove(0,k+1);

				menuContentPrice = baslangicStr; 

				sm6.subMenuContents.Add(new MenuContentPair(menuIdisi,menuContentName,menuContentPrice));

				baslangicStr = sr.ReadLine();

			}
					menu.anaMenu.Add(sm6);

			sr.Close();
			fs.Close();
		
		}
		//new method
		private void configFileOku(){
			// Current layout, read line by line. First a waiter count, then an id line and a name
			// line per waiter. Then a table count, then one table number per line. Then a category
			// count; each category has a name line, an item count, and id, name and price lines
			// per item. Any parse error shows a message and leaves the lists filled only up to
			// that point.
			FileStream fs = new FileStream("\\Program Files\\POSSession\\config.txt", FileMode.Open,FileAccess.Read);
			try{
				int i,j,k;
				int menuCounter,menuContentCount;
				string str;
				StreamReader sr = new StreamReader(fs);
				// menuCounter is reused as the count for each of the three sections in turn.
				menuCounter = short.Parse(sr.ReadLine());
				for(j=0;j<menuCounter;j++){
					i = short.Parse(sr.ReadLine());
					str = sr.ReadLine();
					cmbGarson.Items.Add(str);
					garsonIdleri.Add(i);
					garsonlar.Add(str);
				}

				menuCounter = short.Parse(sr.ReadLine());
				for(j=0;j<menuCounter;j++){
					str = sr.ReadLine();
					availableMasalar.Add(str);
				}

				
				ArrayList masalarOrdered = new ArrayList();
				for(j=0;j<availableMasalar.Count;j++)
					masalarOrdered.Add(short.Parse(availableMasalar[j].ToString()));
				
				masalarOrdered.Sort();
				availableMasalar.Clear();

				for(j=0;j<masalarOrdered.Count;j++)
					availableMasalar.Add(masalarOrdered[j].ToString());

				for(j=0;j<masalarOrdered.Count;j++)
					cmbMasa.Items.Add(masalarOrdered[j].ToString());



				// j equals Count after the previous loop, so j-1 is the largest table number. With
				// no tables this index is -1 and throws into the catch.
				maximumMasaNumarasi = short.Parse(masalarOrdered[j-1].ToString());

				// Same sizing as the older reader: placeholder at 0, then one form per number up
				// to the maximum.
				siparisEkranlari.Add(new FrmSiparisEkrani());
				for(j=1;j<maximumMasaNumarasi+1;j++)
					siparisEkranlari.Add(new FrmSiparisEkrani());
				menuCounter = short.Parse(sr.ReadLine());


				for(j=0;j<menuCounter;j++){


					SubMenuClass smc = new SubMenuClass();
					str = sr.ReadLine();
					smc.subMenuName = str;
					menuContentCount = short.Parse(sr.ReadLine());
					for(k=0;k<menuContentCount;k++){
						i = short.Parse(sr.ReadLine());
						str = sr.ReadLine();
						string str2 = sr.ReadLine();
						smc.subMenuContents.Add(new MenuContentPair(i,str,str2));
					}
					menu.anaMenu.Add(smc);
				}
				sr.Close();
				fs.Close();
			}catch(Exception ex){
				MessageBox.Show("sorun configFileOku() da");

			}
		}

	private void connectionBilgileriOku(){
			try{
				FileStream fs = new FileStream("\\Program Files\\POSSession\\connection.txt", FileMode.Open,FileAccess.Read);
				StreamReader sr = new StreamReader(fs);
				hostIp = sr.ReadLine();
				port = short.Parse(sr.ReadLine());
				sr.Close();
				fs.Close();
			}catch(Exception e){
				MessageBox.Show("hata connectionBilgileriOku() da");
			}
	}
		private void serverdanMenuFalanAl(){
			byte[] bytesSent;
			byte[] bytesReceived;

			// Request code 2 followed by a newline. The entire reply is treated as config text in
			// configFileOku's layout.
			string messageSent="2\n";
			string response;


			Socket sender = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
			
			try{
				IPEndPoint remote_ep = new IPEndPoint(IPAddress.Parse(hostIp), port);
				sender.Connect(remote_ep);
				
				bytesSent = Encoding.ASCII.GetBytes(messageSent);
				sender.Send(bytesSent);

				response = null;

				// Reads until Receive returns 0, which happens when the server closes the
				// connection. The reply can therefore span many 1024-byte chunks.
				while(true){
					bytesReceived = new byte[1024];
					int bytes = sender.Receive(bytesReceived);
					response = response + Encoding.ASCII.GetString(bytesReceived,0,bytes);
					if(bytes == 0)
						break;
				}
				// Parsing happens before Shutdown. An exception in the parser is caught below and
				// closes the form.
				serverdanGelenMenuparser(response);
				sender.Shutdown(SocketShutdown.Both);
				sender.Close();
			}catch (Exception ex){
				MessageBox.Show("Ana makine ile baglantida hata olustu. Lutfen yeniden deneyiniz.");
				//Mono, Load icinde kapanan formun menusunu yeniden kurmaya calisip hata veriyor
				Menu = null;
				Close();
			}
		}

		private void serverdanGelenMenuparser(string data){

			string dosyaAdi = "\\Program Files\\POSSession\\config.txt";
			try{
				//Dosyamızı yazmak icin
				FileStream fs = new FileStream(dosyaAdi, FileMode.Create,FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs);

				//Dosyamizin icine texti alttirdik
				sw.Write(data);
				sw.Close();

				//streami kapat
				fs.Close();
			}catch(Exception e){
				MessageBox.Show("serverdan gelen menu parserdayim.");
			}
			//dosyayi okuyacak fonksiyon
			configFileOku();
		}

		private void lblMasa_ParentChanged(object sender, System.EventArgs e){
		
		}

//masanin uygun olup olmadigini servera sorar
//server "y" ile cevap verirse masa acilabilir
		public bool availableControl(string masa){

			// Sends "3\n", then the table number and "\n". Reading stops at the first newline or
			// when the connection closes, and only the first character decides: "y" returns true.
			Socket sender = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
			IPEndPoint remote_ep = new IPEndPoint(IPAddress.Parse(hostIp), port);
			
			bool geriDonuscek = false;
			byte[] bytesSent;
			string messageSent="3\n";
			messageSent = messageSent + masa+"\n";
			string response ;
			byte[] bytesReceived;


			try{
				sender.Connect(remote_ep);
				
				bytesSent = Encoding.ASCII.GetBytes(messageSent);
				sender.Send(bytesSent);

				response = null;

				while(true){
					bytesReceived = new byte[1024];
					int bytes = sender.Receive(bytesReceived);
					response = response + Encoding.ASCII.GetString(bytesReceived,0,bytes);
					if(bytes == 0 || response.IndexOf("\n")>-1)
						break;
				}
				// An empty reply makes Substring(0,1) throw. The catch then shows a message and
				// false is returned, as it is for any connection failure.
				response = response.Substring(0,1);
				if(response.Equals("y"))
					geriDonuscek = true;
				else
					geriDonuscek = false;
				sender.Shutdown(SocketShutdown.Both);
				sender.Close();
			}catch (Exception ex){
				MessageBox.Show("Hocam olay availabLeControlda() da");
			}
			return geriDonuscek;
		}

		private void btnSiparis_Click(object sender, System.EventArgs e){
			
			try
			{
				// Both sentinels must be replaced by real picks before the server is asked.
				if(garson.Equals("_default")||masa.Equals("_default"))
					MessageBox.Show("Lütfen Garson ve Masa Seçiniz");
				else if(availableControl(masa))
				{
					

					// Removes by combobox index, which points to the same table in
					// availableMasalar because both hold the same items in the same order.
					availableMasalar.RemoveAt(selectedMasa);
					
					//AVAILABLE MASALARI SIRALAMA ADIMI
					//1)
					ArrayList masalarOrdered = new ArrayList();
					for(int i=0;i<availableMasalar.Count;i++)
						masalarOrdered.Add(short.Parse(availableMasalar[i].ToString()));
					//2)
					masalarOrdered.Sort();
					//3)
					availableMasalar.Clear();
					//4)
					for(int i=0;i<masalarOrdered.Count;i++)
						availableMasalar.Add(masalarOrdered[i].ToString());

					//COMBOBOXU TEMIZLE ADIMI
					cmbMasa.Items.Clear();
					// Refilling from availableMasalar keeps combobox indices aligned with the list
					// for the next RemoveAt.
					for(int i=0;i<availableMasalar.Count;i++)
						cmbMasa.Items.Add(availableMasalar[i]);
				

					//ACIK MASALARI SIRALAMA ADIMI
					//1)
					masalarOrdered.Clear();
					// The new table is appended and then sorted numerically. For example, open
					// tables "3" and "12" plus "5" become 3, 5, 12.
					acikMasalar.Add(masa);
					for(int i=0;i<acikMasalar.Count;i++)
						masalarOrdered.Add(short.Parse(acikMasalar[i].ToString()));
					//2)
					masalarOrdered.Sort();
					//3)
					acikMasalar.Clear();
					//4)
					for(int i=0;i<masalarOrdered.Count;i++)
						
						acikMasalar.Add(masalarOrdered[i].ToString());
					//LISTBOXU TEMIZLE ADIMI
					lstAcikMasalar.Items.Clear();
					for(int i=0;i<acikMasalar.Count;i++)
						lstAcikMasalar.Items.Add(acikMasalar[i]);
					

					// masaNo indexes siparisEkranlari directly. masa is reset so the next table
					// must be picked again.
					masaNo = short.Parse(masa);
					masa = "_default";

					// Each table keeps one form for the whole session, so reopening a table shows
					// the same form object.
					FrmSiparisEkrani siparisEkrani = (FrmSiparisEkrani)siparisEkranlari[masaNo];
					siparisEkrani.masaNo = masaNo;
					siparisEkrani.garson = garson;
					garson = "_default";

					// Rebuilding the items clears the waiter selection, matching the garson reset
					// above.
					cmbGarson.Items.Clear();
					int x = garsonlar.Count;
					for(int i=0;i<x;i++)
						cmbGarson.Items.Add(garsonlar[i]);
					siparisEkrani.Show();
					siparisEkrani.BringToFront();
				}
				else
					MessageBox.Show("Sectiginiz masa su an dolu, yeni bir masa seciniz.");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
	}

		private void cmbGarson_SelectedIndexChanged(object sender, System.EventArgs e){

			try{
				// When items are cleared, SelectedItem is null and ToString throws. The empty
				// catch keeps the previous value, which btnSiparis_Click has already reset.
				garson = cmbGarson.SelectedItem.ToString();
			}catch(System.Exception exx){}
		}
		private void cmbMasa_SelectedIndexChanged(object sender, System.EventArgs e){
			try{
				masa = cmbMasa.SelectedItem.ToString();
				selectedMasa = cmbMasa.SelectedIndex;
			}catch(System.Exception exx){}
		}
		private void FrmAcilisEkrani_LostFocus(object sender, System.EventArgs e)
		{
		}

		private void mnCikis_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void lstAcikMasalar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is -1 when the list has no selection, for example after Items.Clear in
			// btnSiparis_Click.
			int i = lstAcikMasalar.SelectedIndex;
			if(i < 0)
				return;
			// The list text is the table number, used as the index into siparisEkranlari.
			int x = short.Parse(lstAcikMasalar.Items[i].ToString());
			((FrmSiparisEkrani)siparisEkranlari[x]).Show();
			((FrmSiparisEkrani)siparisEkranlari[x]).BringToFront();


		}

		private void mnCikisKomutu_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FrmAcilisEkrani_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FrmAcilisEkrani_Closed(object sender, System.EventArgs e)
		{
		}
		}
		//SubMenuClass class  lisesi.
public class SubMenuClass{
	/// <summary>
	/// Holds MenuContentPair items of one category, in the order they were read.
	/// </summary>
	public ArrayList subMenuContents = new ArrayList();
	public string subMenuName;

	}
//MenuClass class  lisesi.
public class MenuClass{
	/// <summary>
	/// Holds SubMenuClass categories in the order they appear in config.
	/// </summary>
	public ArrayList anaMenu= new ArrayList();

	}

		/// <summary>
		/// Menu item as read from config: numeric id, name, and price kept as text.
		/// </summary>
		public class MenuContentPair{

			//icinde id,content name ve content price tutan menu pair class
			public MenuContentPair(int id,string name,string price){
				menuContentId = id;
				menuContentName = name;
				menuContentPrice = price;
			}
			public string menuContentName;
			public int menuContentId;
			public string menuContentPrice;
		}
}
