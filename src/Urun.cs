/*
 * Data contract for a product exchanged by the service operations, with an id, a name, a unit
 * price, a stock quantity and a producer. The Ureten member is typed as Uretici, which the
 * registered surrogate swaps for UreticiSurrogated during serialization. Because of this, the wire
 * shape of a Urun depends on that surrogate being in place on both ends.
 */
using Ureticiler;
namespace UrunYonetim
{
    [System.Runtime.Serialization.DataContract(Name="Urun")]
    public class Urun
    {
        int id;
        [System.Runtime.Serialization.DataMember]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        string ad;
        [System.Runtime.Serialization.DataMember]
        public string Ad
        {
            get { return ad; }
            set { ad = value; }
        }
        double birimFiyat;
        [System.Runtime.Serialization.DataMember]
        public double BirimFiyat
        {
            get { return birimFiyat; }
            set { birimFiyat = value; }
        }
        int stokMiktari;
        [System.Runtime.Serialization.DataMember]
        public int StokMiktari
        {
            get { return stokMiktari; }
            set { stokMiktari = value; }
        }
        Uretici ureten;
        [System.Runtime.Serialization.DataMember]
        public Uretici Ureten
        {
            get { return ureten; }
            set { ureten = value; }
        }
    }
}
