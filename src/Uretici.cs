namespace Ureticiler
{
    /// <summary>
    /// The producer of a product. It is not a data contract: it reaches the wire only through
    /// UreticiSurrogater's swap to UreticiSurrogated.
    /// </summary>
    public class Uretici
    {
        public Uretici(int id, string ad, string adres)
        {
            this.id = id;
            this.ad = ad;
            this.adres = adres;
        }
        int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        string ad;
        public string Ad
        {
            get { return ad; }
            set { ad = value; }
        }
        string adres;
        public string Adres
        {
            get { return adres; }
            set { adres = value; }
        }
    }
}
