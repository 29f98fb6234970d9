/*
 * Dialog that moves an open order screen to another free table, or assigns a different waiter to
 * it. It reads and changes the shared lists on FrmAcilisEkrani.acilisEkrani: waiter names, free
 * table numbers, open table numbers and the order forms indexed by table number. It also rebuilds
 * the main screen's open-table list and table combo. The caller must set masaNo before showing it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace POSSession
{
	/// <summary>
	/// Summary description for FrmDegistir.
	/// </summary>
	public class FrmDegistir : System.Windows.Forms.Form
	{
		/// <summary>
		/// Table number of the order screen being changed, used as an index into siparisEkranlari;
		/// it is updated after a move so a second pick moves from the new table.
		/// </summary>
		public int masaNo;
		private System.Windows.Forms.Label lblMasa;
		private System.Windows.Forms.ListBox lstMasa;
		private System.Windows.Forms.Label lblGarson;
		private System.Windows.Forms.Button btnIptal;
		private System.Windows.Forms.ListBox lstGarson;

		public FrmDegistir()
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
			this.lblMasa = new System.Windows.Forms.Label();
			this.lstMasa = new System.Windows.Forms.ListBox();
			this.lblGarson = new System.Windows.Forms.Label();
			this.lstGarson = new System.Windows.Forms.ListBox();
			this.btnIptal = new System.Windows.Forms.Button();
			// 
			// lblMasa
			// 
			this.lblMasa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMasa.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(34)), ((System.Byte)(34)));
			this.lblMasa.Location = new System.Drawing.Point(8, 8);
			this.lblMasa.Size = new System.Drawing.Size(224, 20);
			this.lblMasa.Text = "Yeni Masa Seçiniz";
			// 
			// lstMasa
			// 
			this.lstMasa.Location = new System.Drawing.Point(8, 24);
			this.lstMasa.Size = new System.Drawing.Size(224, 93);
			this.lstMasa.SelectedIndexChanged += new System.EventHandler(this.lstMasa_SelectedIndexChanged);
			// 
			// lblGarson
			// 
			this.lblGarson.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblGarson.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(178)), ((System.Byte)(34)), ((System.Byte)(34)));
			this.lblGarson.Location = new System.Drawing.Point(8, 120);
			this.lblGarson.Size = new System.Drawing.Size(216, 20);
			this.lblGarson.Text = "Yeni Garson Seçiniz";
			// 
			// lstGarson
			// 
			this.lstGarson.Location = new System.Drawing.Point(8, 144);
			this.lstGarson.Size = new System.Drawing.Size(224, 93);
			this.lstGarson.SelectedIndexChanged += new System.EventHandler(this.lstGarson_SelectedIndexChanged);
			// 
			// btnIptal
			// 
			this.btnIptal.Location = new System.Drawing.Point(80, 248);
			this.btnIptal.Text = "Ýptal";
			this.btnIptal.Click += new System.EventHandler(this.btnIptal_Click);
			// 
			// FrmDegistir
			// 
			this.Controls.Add(this.btnIptal);
			this.Controls.Add(this.lstGarson);
			this.Controls.Add(this.lblGarson);
			this.Controls.Add(this.lstMasa);
			this.Controls.Add(this.lblMasa);
			this.Text = "Degisiklik Ekraný";
			this.Load += new System.EventHandler(this.FrmDegistir_Load);

		}
		#endregion

		/// <summary>
		/// Takes a snapshot of the waiter and free-table lists as they stand when the dialog loads.
		/// </summary>
		private void FrmDegistir_Load(object sender, System.EventArgs e)
		{
			int i,j;
			j=FrmAcilisEkrani.acilisEkrani.garsonlar.Count;
			for(i=0 ; i<j; i++)
			{
				lstGarson.Items.Add(FrmAcilisEkrani.acilisEkrani.garsonlar[i]);
			}
			j=FrmAcilisEkrani.acilisEkrani.availableMasalar.Count;
			for(i=0 ; i<j; i++)
			{
				lstMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
			}
		}

		private void lstGarson_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the waiter name on that table's form changes here; the form resolves the name
			// to an id when it next sends.
			FrmSiparisEkrani ekran=(FrmSiparisEkrani)(FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo]);
			ekran.garson = lstGarson.SelectedItem.ToString();
			Close();

		}

		private void lstMasa_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Items are table numbers stored as strings, so the number is parsed and, where
			// needed, turned back into a string to match entries in the shared lists.
			int i,j,masa=short.Parse((string)(lstMasa.SelectedItem));
			if(FrmAcilisEkrani.acilisEkrani.availableControl(masa.ToString()))
			{
				// Moves the form to slot masa and gives the old slot a fresh, empty form; RemoveAt
				// followed by Insert at the same index keeps the list length unchanged. For
				// example, moving from 3 to 5 puts table 3's form at index 5 and a new form at
				// index 3.
				FrmSiparisEkrani ekran = (FrmSiparisEkrani) (FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo]);
				ekran.masaNo = masa;
				FrmAcilisEkrani.acilisEkrani.siparisEkranlari.RemoveAt(masa);
				FrmAcilisEkrani.acilisEkrani.siparisEkranlari.Insert(masa,ekran);
				FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo] = new FrmSiparisEkrani();

				// Swaps the two numbers between the lists: the new table leaves the free list and
				// becomes open, and the old one goes the other way.
				i= FrmAcilisEkrani.acilisEkrani.availableMasalar.IndexOf(masa.ToString());
				FrmAcilisEkrani.acilisEkrani.availableMasalar.RemoveAt(i);
				FrmAcilisEkrani.acilisEkrani.acikMasalar.Add(masa.ToString());
				i=FrmAcilisEkrani.acilisEkrani.acikMasalar.IndexOf(masaNo.ToString());
				FrmAcilisEkrani.acilisEkrani.acikMasalar.RemoveAt(i);
				FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(masaNo.ToString());
				// Both lists are re-sorted as numbers, not strings, so "10" comes after "2" rather
				// than before it.
				ArrayList temparray=new ArrayList();
				for(i=0 ; i<FrmAcilisEkrani.acilisEkrani.acikMasalar.Count ; i++ )
				{
					temparray.Add(short.Parse(FrmAcilisEkrani.acilisEkrani.acikMasalar[i].ToString()));
				}
				temparray.Sort();
				FrmAcilisEkrani.acilisEkrani.acikMasalar.Clear();
				for(i=0 ; i < temparray.Count ; i++)
				{
					FrmAcilisEkrani.acilisEkrani.acikMasalar.Add(temparray[i].ToString());
				}
				temparray.Clear();

				for(i=0 ; i<FrmAcilisEkrani.acilisEkrani.availableMasalar.Count ; i++)
				{
					temparray.Add(short.Parse(FrmAcilisEkrani.acilisEkrani.availableMasalar[i].ToString()));
				}
				temparray.Sort();
				FrmAcilisEkrani.acilisEkrani.availableMasalar.Clear();
				for(i=0 ; i < temparray.Count ; i++)
				{
					FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(temparray[i].ToString());
				}

				// Main-screen controls are rebuilt from the sorted lists so they match the new
				// state.
				FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Clear();
				j=FrmAcilisEkrani.acilisEkrani.acikMasalar.Count;
				for(i=0 ; i < j ; i++ )
				{
					FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Add(FrmAcilisEkrani.acilisEkrani.acikMasalar[i]);
				}

				FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Clear();
				// This dialog's own table list is refilled too, so it now offers the old table and
				// no longer offers the new one.
				lstMasa.Items.Clear();
				j = FrmAcilisEkrani.acilisEkrani.availableMasalar.Count;
				for(i=0 ; i < j ;i++ )
				{
					FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
					lstMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
				}
				masaNo = masa;
				
				// Shows the moved form, which now answers for the new table number.
				ekran = (FrmSiparisEkrani) (FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masa]);
				ekran.Show();
				ekran.BringToFront();
			}
			else
				MessageBox.Show("Sectiginiz masa dolu, lutfen yeni bir masa seciniz.");
				
		}

		

		/// <summary>
		/// Closes without changing anything.
		/// </summary>
		private void btnIptal_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
