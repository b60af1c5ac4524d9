/*
 * Data contract that UreticiSurrogater sends on the wire in place of Uretici, carrying its Id, Ad
 * and Adres; its contract name Vendor is the exact string GetReferencedTypeOnImport checks.
 */
namespace UrunYonetim
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "Vendor")]
    public class UreticiSurrogated
    {
        int id;
        [System.Runtime.Serialization.DataMemberAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        string ad;
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Ad
        {
            get { return ad; }
            set { ad = value; }
        }
        string adres;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Adres
        {
            get { return adres; }
            set { adres = value; }
        }
    }
    
}
