/*
 * Declares the WCF service contract for adding and updating a Urun; the Surrogater attribute
 * applies to every operation in the contract.
 */
using System.ServiceModel;

namespace UrunYonetim
{
    [Surrogater]
    [ServiceContract(Name="UrunServisi", Namespace="http://www.services.example/UrunServisi")]
    public interface IUrunYonetici
    {
        [OperationContract]
        void UrunEkle(Urun urun);
        [OperationContract]
        Urun UrunGuncelle(Urun urun);         
    }
}
