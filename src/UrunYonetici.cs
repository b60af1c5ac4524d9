/*
 * Service implementation: UrunEkle only logs the product it receives. UrunGuncelle replaces the
 * producer, adds 10 to the stock and 1.1 to the price, for example 5.0 becomes 6.1, and returns
 * the same object.
 */
using System;
namespace UrunYonetim
{
    public class UrunYonetici : IUrunYonetici
    {
     
        public void UrunEkle(Urun urun)
        {

            Console.WriteLine("UrunEkle metodu çağırıldı"); 
              
           string mesaj = String.Format("{0} numaralı {1} ürün eklenmiştir",urun.Id,urun.Ad);
            Console.WriteLine(mesaj); 
               
        }

        public Urun UrunGuncelle(Urun urun)
        {
            Console.WriteLine("Urun güncelle metodu çağırıldı");
             urun.Ureten = new Ureticiler.Uretici(1, "Adventure Vendor", "Adventure yolu üzeri");
            urun.StokMiktari += 10;
            urun.BirimFiyat += 1.1;
            return urun;
        }
    }
}
