/*
 * Runs the opening screen of a table-ordering app: it reads waiters, table numbers and a six-part
 * menu from a text file, then lets the user pick a waiter and a free table to open an order
 * screen. Main runs the single static instance, and its Load handler fills the combo boxes, the
 * shared menu and one FrmSiparisEkrani per table number. Opening a table moves its number from
 * availableMasalar to acikMasalar, rebuilds both visible lists, and shows that table's form, found
 * by using the table number as the index. Tables already open are reopened by picking them in the
 * list. These lists and forms are public and are also changed by FrmDegistir through acilisEkrani.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace POSSession
{
	public class FrmAcilisEkrani : System.Windows.Forms.Form
	{
		public int selectedMasa;
		public int masaNo;
		public int maximumMasaNumarasi;
		public int status = 0;

		/// <summary>
		/// The file is opened when the form is constructed, which for acilisEkrani happens before
		/// Main runs, and FileMode.Open throws if it is absent. Load closes it after reading.
		/// </summary>
		public System.IO.FileStream configStream = new System.IO.FileStream("\\POSSession\\config.txt", FileMode.Open, FileAccess.Read);
		public ArrayList garsonlar = new ArrayList();
		public ArrayList garsonIdleri = new ArrayList();
		public ArrayList availableMasalar = new ArrayList();
		public ArrayList acikMasalar = new ArrayList();
		/// <summary>
		/// "_default" marks no selection for both garson and masa; btnSiparis_Click refuses to open
		/// a table while either still holds it.
		/// </summary>
		public string garson = "_default";
		public string masa = "_default";
		public MenuClass menu = new MenuClass();
		public ArrayList siparisEkranlari = new ArrayList();

		/// <summary>
		/// The one shared instance: Main runs it, and FrmDegistir reads and edits its lists through
		/// it.
		/// </summary>
		public static FrmAcilisEkrani acilisEkrani = new FrmAcilisEkrani();

		private System.Windows.Forms.ComboBox cmbGarson;
		public System.Windows.Forms.ComboBox cmbMasa;
		private System.Windows.Forms.Button btnSiparis;
		public System.Windows.Forms.ListBox lstAcikMasalar;
		private System.Windows.Forms.Label lblMasa;
		private System.Windows.Forms.Label lblGarson;
		private System.Windows.Forms.Label lblAcikMasalar;

		private System.Windows.Forms.MainMenu mnCikis;
		private System.Windows.Forms.MenuItem mnCikisKomutu;


		public FrmAcilisEkrani()
		{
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
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			Application.Run(acilisEkrani);
		}
		private void FrmAcilisEkrani_Load(object sender, System.EventArgs e)
		{
			// The waiter section starts on the third line and holds lines of the form id_name up
			// to a "---" line. Every section must end with "---": a missing one lets ReadLine
			// return null, and the Equals call then throws.
			System.IO.StreamReader sr = new System.IO.StreamReader(configStream);
			string satir;
			satir = sr.ReadLine();
			satir = sr.ReadLine();

			satir = sr.ReadLine();
			int currInd;
			string idStr;
			while (!satir.Equals("---"))
			{
				// Splits at the first underscore, so "12_A" adds "A" to the combo box and to
				// garsonlar, and 12 to garsonIdleri. A line with no underscore makes IndexOf
				// return -1, and Substring then throws.
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				garsonlar.Add(satir);
				garsonIdleri.Add((int) short.Parse(idStr));
				cmbGarson.Items.Add(satir);
				satir = sr.ReadLine();
			}
			// Two lines after the "---" are skipped, and the third is the first table number.
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			//MASALARI ALIYOR
			satir = sr.ReadLine();
			while (!satir.Equals("---"))
			{
				availableMasalar.Add(satir);
				satir = sr.ReadLine();
			}
			// Sorting compares strings, so "3", "12" and "7" become "12", "3", "7". The numeric
			// maximum is tracked on its own below.
			availableMasalar.Sort();
			int i;
			for (i=0; i<availableMasalar.Count; i++)
			{
				cmbMasa.Items.Add(availableMasalar[i]);
				maximumMasaNumarasi = Math.Max(maximumMasaNumarasi, short.Parse((string) availableMasalar[i]));
			}
			//FORM INSTANCE YARATMA BLOK

			siparisEkranlari.Add(new FrmSiparisEkrani());
			// Slot 0 plus one form for each number from 1 to the maximum. With a maximum of 12
			// there are 13 forms, indices 0 to 12, so a table number can index the list directly.
			for (i=1; i<maximumMasaNumarasi+1; i++)
			{
				siparisEkranlari.Add(new FrmSiparisEkrani());
			}

			// Four lines after the tables' "---" are skipped, and the fifth is the first soup
			// item.
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			//MENUYU ALIYOR
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass corbalarSub = new SubMenuClass();
			corbalarSub.subMenuName = "Çorbalar";
			string contentName;
			string contentPrice;
			while (!satir.Equals("---"))
			{
				// Each item is id_name_price. "5_X_12.50" gives id 5, name "X" and price "12.50";
				// the price keeps everything after the second underscore, including any later
				// underscores.
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				corbalarSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(corbalarSub);

			// Between the later menu sections two lines are skipped, and the third is the
			// section's first item.
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass kebaplarSub = new SubMenuClass();
			kebaplarSub.subMenuName = "Kebaplar";
			while (!satir.Equals("---"))
			{
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				kebaplarSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(kebaplarSub);

			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass pidelerSub = new SubMenuClass();
			pidelerSub.subMenuName = "Pideler";
			while (!satir.Equals("---"))
			{
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				pidelerSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(pidelerSub);

			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass tatlılarSub = new SubMenuClass();
			tatlılarSub.subMenuName = "Tatlilar";
			while (!satir.Equals("---"))
			{
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				tatlılarSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(tatlılarSub);

			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass salatalarSub = new SubMenuClass();
			salatalarSub.subMenuName = "Salatalar";
			while (!satir.Equals("---"))
			{
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				salatalarSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(salatalarSub);

			satir = sr.ReadLine();
			satir = sr.ReadLine();
			satir = sr.ReadLine();
			SubMenuClass iceceklerSub = new SubMenuClass();
			iceceklerSub.subMenuName = "Içecekler";
			while (!satir.Equals("---"))
			{
				currInd = satir.IndexOf("_");
				idStr = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				currInd = satir.IndexOf("_");
				contentName = satir.Substring(0, currInd);
				satir = satir.Remove(0, currInd+1);
				contentPrice = satir;
				iceceklerSub.subMenuContents.Add(new MenuContentPair(short.Parse(idStr), contentName, contentPrice));
				satir = sr.ReadLine();
			}
			menu.anaMenu.Add(iceceklerSub);
			
			sr.Close();
			configStream.Close();
		}

		private void lblMasa_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnSiparis_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (garson.Equals("_default") || masa.Equals("_default"))
				{
					MessageBox.Show("Lütfen Garson ve Masa Seçiniz");
					return;
				}
				// selectedMasa is an index into cmbMasa, which is always filled in the same order
				// as availableMasalar, so this removes the chosen table.
				availableMasalar.RemoveAt(selectedMasa);
				availableMasalar.Sort();
				cmbMasa.Items.Clear();
				for (int i=0; i<availableMasalar.Count; i++)
				{
					cmbMasa.Items.Add(availableMasalar[i]);
				}
				acikMasalar.Add(masa);
				acikMasalar.Sort();
				lstAcikMasalar.Items.Clear();
				for (int i=0; i<acikMasalar.Count; i++)
				{
					lstAcikMasalar.Items.Add(acikMasalar[i]);
				}

				// The table number selects its form in siparisEkranlari. masa and garson are then
				// reset so the next table needs a fresh choice.
				masaNo = short.Parse(masa);
				masa = "_default";
				FrmSiparisEkrani siparisEkrani = (FrmSiparisEkrani) siparisEkranlari[masaNo];
				siparisEkrani.masaNo = masaNo;
				siparisEkrani.garson = garson;
				garson = "_default";
				// Clearing and refilling the items drops the shown waiter selection to match the
				// reset garson.
				cmbGarson.Items.Clear();
				int len = garsonlar.Count;
				for (int i=0; i<len; i++)
				{
					cmbGarson.Items.Add(garsonlar[i]);
				}

				siparisEkrani.Show();
				siparisEkrani.BringToFront();
			}
			catch (Exception)
			{
			}
		}

		private void cmbGarson_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// When the selection is cleared, SelectedItem is null and ToString throws; the
				// catch leaves garson at its previous value.
				garson = cmbGarson.SelectedItem.ToString();
			}
			catch (Exception)
			{
			}
		}

		private void cmbMasa_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The text and the index are kept together, because btnSiparis_Click parses the
				// text and removes by the index.
				masa = cmbMasa.SelectedItem.ToString();
				selectedMasa = cmbMasa.SelectedIndex;
			}
			catch (Exception)
			{
			}
		}



		private void FrmAcilisEkrani_LostFocus(object sender, System.EventArgs e)
		{
		}

		private void mnCikis_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lstAcikMasalar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 after Items.Clear or when nothing is selected.
			int selectedIndex = lstAcikMasalar.SelectedIndex;
			if (selectedIndex < 0)
			{
				return;
			}
			// The item text is the table number, parsed to index the per-table form list.
			FrmSiparisEkrani siparisEkrani = (FrmSiparisEkrani) siparisEkranlari[short.Parse(lstAcikMasalar.Items[selectedIndex].ToString())];
			siparisEkrani.Show();
			siparisEkrani.BringToFront();
		}

		private void mnCikisKomutu_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FrmAcilisEkrani_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void FrmAcilisEkrani_Closed(object sender, System.EventArgs e)
		{
		}
	}
}
