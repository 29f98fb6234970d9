/*
 * Edits an open table: picking a waiter sets that table's waiter, and picking a free table moves
 * the table's order screen to the new number. It shows the free tables and waiters taken from the
 * shared opening screen. Moving a table swaps the two numbers between the available and open
 * lists, puts a fresh form in the old slot, rebuilds the opening screen's lists and this form's
 * table list, and shows the moved form.
 */
using System;
using System.Drawing;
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
		/// This must be set to the table being edited before any selection, since both handlers
		/// index siparisEkranlari with it.
		/// </summary>
		public int masaNo;
		private System.Windows.Forms.Label lblMasa;
		private System.Windows.Forms.ListBox lstMasa;
		private System.Windows.Forms.Label lblGarson;
		private System.Windows.Forms.ListBox lstGarson;

		public FrmDegistir()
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
			this.lblMasa = new System.Windows.Forms.Label();
			this.lstMasa = new System.Windows.Forms.ListBox();
			this.lblGarson = new System.Windows.Forms.Label();
			this.lstGarson = new System.Windows.Forms.ListBox();
			//
			// lblMasa
			//
			this.lblMasa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMasa.ForeColor = System.Drawing.Color.Firebrick;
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
			this.lblGarson.ForeColor = System.Drawing.Color.Firebrick;
			this.lblGarson.Location = new System.Drawing.Point(8, 136);
			this.lblGarson.Size = new System.Drawing.Size(216, 20);
			this.lblGarson.Text = "Yeni Garson Seçiniz";
			//
			// lstGarson
			//
			this.lstGarson.Location = new System.Drawing.Point(8, 160);
			this.lstGarson.Size = new System.Drawing.Size(224, 93);
			this.lstGarson.SelectedIndexChanged += new System.EventHandler(this.lstGarson_SelectedIndexChanged);
			//
			// FrmDegistir
			//
			this.Controls.Add(this.lstGarson);
			this.Controls.Add(this.lblGarson);
			this.Controls.Add(this.lstMasa);
			this.Controls.Add(this.lblMasa);
			this.Text = "Degisiklik Ekranı";
			this.Load += new System.EventHandler(this.FrmDegistir_Load);
		}
		#endregion

		private void FrmDegistir_Load(object sender, System.EventArgs e)
		{
			int i;
			int len = FrmAcilisEkrani.acilisEkrani.garsonlar.Count;
			for (i=0; i<len; i++)
			{
				lstGarson.Items.Add(FrmAcilisEkrani.acilisEkrani.garsonlar[i]);
			}

			len = FrmAcilisEkrani.acilisEkrani.availableMasalar.Count;
			for (i=0; i<len; i++)
			{
				lstMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
			}
		}


		private void lstGarson_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FrmSiparisEkrani siparis = (FrmSiparisEkrani) FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo];
			// The waiter change applies only to that table's form, and this screen closes right
			// after.
			siparis.garson = lstGarson.SelectedItem.ToString();
			this.Close();
		}

		private void lstMasa_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			short selectedMasa = short.Parse((string) lstMasa.SelectedItem);
			FrmSiparisEkrani siparis = (FrmSiparisEkrani) FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo];
			siparis.masaNo = selectedMasa;
			// RemoveAt followed by Insert replaces the form in slot selectedMasa, keeping the
			// count. Moving table 3 to table 8 puts form 3 in slot 8 and a new empty form in slot
			// 3.
			FrmAcilisEkrani.acilisEkrani.siparisEkranlari.RemoveAt(selectedMasa);
			FrmAcilisEkrani.acilisEkrani.siparisEkranlari.Insert(selectedMasa, siparis);
			FrmAcilisEkrani.acilisEkrani.siparisEkranlari[masaNo] = new FrmSiparisEkrani();
			// The lookups use ToString of the parsed number, so table entries must be written as
			// plain numbers, such as 7 and not 07.
			int index = FrmAcilisEkrani.acilisEkrani.availableMasalar.IndexOf(selectedMasa.ToString());
			FrmAcilisEkrani.acilisEkrani.availableMasalar.RemoveAt(index);
			FrmAcilisEkrani.acilisEkrani.acikMasalar.Add(selectedMasa.ToString());
			index = FrmAcilisEkrani.acilisEkrani.acikMasalar.IndexOf(masaNo.ToString());
			FrmAcilisEkrani.acilisEkrani.acikMasalar.RemoveAt(index);
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Add(masaNo.ToString());
			FrmAcilisEkrani.acilisEkrani.acikMasalar.Sort();
			FrmAcilisEkrani.acilisEkrani.availableMasalar.Sort();
			
			FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Clear();
			int len = FrmAcilisEkrani.acilisEkrani.acikMasalar.Count;
			int i;
			for (i=0; i<len; i++)
			{
				FrmAcilisEkrani.acilisEkrani.lstAcikMasalar.Items.Add(FrmAcilisEkrani.acilisEkrani.acikMasalar[i]);
			}

			FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Clear();
			lstMasa.Items.Clear();
			len = FrmAcilisEkrani.acilisEkrani.availableMasalar.Count;
			for (i=0; i<len; i++)
			{
				FrmAcilisEkrani.acilisEkrani.cmbMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
				lstMasa.Items.Add(FrmAcilisEkrani.acilisEkrani.availableMasalar[i]);
			}
			// Later moves from this same screen start from the new table number.
			masaNo = selectedMasa;

			siparis = (FrmSiparisEkrani) FrmAcilisEkrani.acilisEkrani.siparisEkranlari[selectedMasa];
			siparis.Show();
			siparis.BringToFront();
		}
	}
}
