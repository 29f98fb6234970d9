// Stand-in for the restaurant's main computer ("ana makine"), which is not in the repository.
// A small TCP server for POSSession's messages (../shared/JOBS.md), answered from its data file
// (the new config format) and the tables it keeps open for its run:
//   "2" menu: replies with the data file in one write;
//   "3" table free?: "y" and marks the table open while it is not open, else "n";
//   "1" order: reads it to its end, marks its table open and prints it.
// Started with --eski it takes 002's older order message instead (waiter id, table, item count, item ids).
// Usage: mono AnaMakine.exe [port (11000)] [data file (anamakine.txt beside the exe)] [--eski]
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AnaMakine
{
	public class AnaMakineSunucu
	{
		string menuVerisi;
		Hashtable garsonIsimleri = new Hashtable();
		Hashtable yemekIsimleri = new Hashtable();
		ArrayList acikMasalar = new ArrayList();
		bool eskiSiparis;
		TextWriter cikti;
		TcpListener dinleyici;

		public AnaMakineSunucu(string veriDosyasi, bool eskiSiparis, TextWriter cikti)
		{
			this.eskiSiparis = eskiSiparis;
			this.cikti = cikti;
			menuVerisi = File.ReadAllText(veriDosyasi);
			StringReader sr = new StringReader(menuVerisi);
			int i, j, sayi = int.Parse(sr.ReadLine());
			for(i=0; i<sayi; i++)
				garsonIsimleri[sr.ReadLine()] = sr.ReadLine();
			sayi = int.Parse(sr.ReadLine());
			for(i=0; i<sayi; i++)
				sr.ReadLine();
			sayi = int.Parse(sr.ReadLine());
			for(i=0; i<sayi; i++)
			{
				sr.ReadLine();
				int yemekSayisi = int.Parse(sr.ReadLine());
				for(j=0; j<yemekSayisi; j++)
				{
					yemekIsimleri[sr.ReadLine()] = sr.ReadLine();
					sr.ReadLine();
				}
			}
		}

		public void Baslat(int port)
		{
			dinleyici = new TcpListener(IPAddress.Loopback, port);
			dinleyici.Start();
			Thread t = new Thread(new ThreadStart(Dinle));
			t.IsBackground = true;
			t.Start();
		}

		public void Durdur()
		{
			dinleyici.Stop();
		}

		void Dinle()
		{
			while(true)
			{
				TcpClient istemci;
				try
				{
					istemci = dinleyici.AcceptTcpClient();
				}
				catch(Exception)
				{
					return;
				}
				try
				{
					Cevapla(istemci.GetStream());
				}
				catch(Exception ex)
				{
					cikti.WriteLine("hata: " + ex.Message);
				}
				istemci.Close();
			}
		}

		void Cevapla(NetworkStream ag)
		{
			StreamReader sr = new StreamReader(ag, Encoding.ASCII);
			if(eskiSiparis)
			{
				EskiSiparisYaz(sr.ReadToEnd().Split('\n'));
				return;
			}
			string komut = sr.ReadLine();
			if(komut == "2")
				Yaz(ag, menuVerisi);
			else if(komut == "3")
			{
				string masa = sr.ReadLine();
				if(acikMasalar.Contains(masa))
					Yaz(ag, "n\n");
				else
				{
					acikMasalar.Add(masa);
					Yaz(ag, "y\n");
				}
			}
			else if(komut == "1")
				SiparisYaz(sr.ReadToEnd().Split('\n'));
		}

		static void Yaz(NetworkStream ag, string metin)
		{
			byte[] veri = Encoding.ASCII.GetBytes(metin);
			ag.Write(veri, 0, veri.Length);
		}

		//garson id, masa, satir sayisi, toplam, her satir icin: id, isim, adet, birim fiyat, not
		void SiparisYaz(string[] s)
		{
			if(!acikMasalar.Contains(s[1]))
				acikMasalar.Add(s[1]);
			StringBuilder sb = new StringBuilder();
			sb.Append("Siparis: garson " + s[0] + " " + garsonIsimleri[s[0]] + ", masa " + s[1] + "\n");
			int satirSayisi = int.Parse(s[2]);
			for(int i=0; i<satirSayisi; i++)
			{
				int k = 4 + i * 5;
				sb.Append("  " + s[k+2] + " x " + s[k] + " " + s[k+1] + " @ " + s[k+3] + "\n");
			}
			sb.Append("Toplam: " + s[3]);
			cikti.WriteLine(sb.ToString());
		}

		//002: garson id, masa, yemek sayisi, her yemek icin id
		void EskiSiparisYaz(string[] s)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Siparis (eski): garson " + s[0] + " " + garsonIsimleri[s[0]] + ", masa " + s[1] + "\n");
			int yemekSayisi = int.Parse(s[2]);
			for(int i=0; i<yemekSayisi; i++)
				sb.Append("  " + s[3+i] + " " + yemekIsimleri[s[3+i]] + "\n");
			cikti.WriteLine(sb.ToString().TrimEnd('\n'));
		}

		static void Main(string[] args)
		{
			ArrayList konumlu = new ArrayList();
			bool eski = false;
			foreach(string a in args)
			{
				if(a == "--eski")
					eski = true;
				else
					konumlu.Add(a);
			}
			int port = konumlu.Count > 0 ? int.Parse((string)konumlu[0]) : 11000;
			string veriDosyasi = konumlu.Count > 1 ? (string)konumlu[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "anamakine.txt");
			AnaMakineSunucu sunucu = new AnaMakineSunucu(veriDosyasi, eski, Console.Out);
			sunucu.Baslat(port);
			Console.WriteLine("Ana makine " + port + " portunda dinliyor" + (eski ? " (eski siparis)" : ""));
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
