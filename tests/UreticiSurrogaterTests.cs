/*
 * Tests UreticiSurrogater directly: type mapping, object swapping in both directions, and type
 * lookup on import. They also test SurrogaterAttribute on contracts prepared by
 * Program.SurrogateBagla, where every operation has a serializer behavior.
 */
using System.ServiceModel.Description;
using System.Runtime.Serialization;
using Ureticiler;
using UrunYonetim;
using Xunit;

public class UreticiSurrogaterTests
{
    /// <summary>
    /// A derived type checks that mapping covers subclasses, not only the exact Uretici type.
    /// </summary>
    class AltUretici : Uretici
    {
        public AltUretici() : base(2, "Alt", "Alt adres") { }
    }

    readonly UreticiSurrogater surrogater = new UreticiSurrogater();

    [Fact]
    public void UreticiVeAltSiniflariUreticiSurrogatedOlur()
    {
        Assert.Equal(typeof(UreticiSurrogated), surrogater.GetDataContractType(typeof(Uretici)));
        Assert.Equal(typeof(UreticiSurrogated), surrogater.GetDataContractType(typeof(AltUretici)));
        Assert.Equal(typeof(Urun), surrogater.GetDataContractType(typeof(Urun)));
    }

    [Fact]
    public void UreticiGidipGelir_DigerNesnelerDokunulmadanGecer()
    {
        var vrg = Assert.IsType<UreticiSurrogated>(surrogater.GetObjectToSerialize(new Uretici(4, "Ad", "Adres"), typeof(UreticiSurrogated)));
        Assert.Equal(new object[] { 4, "Ad", "Adres" }, new object[] { vrg.Id, vrg.Ad, vrg.Adres });
        var ur = Assert.IsType<Uretici>(surrogater.GetDeserializedObject(vrg, typeof(Uretici)));
        Assert.Equal(new object[] { 4, "Ad", "Adres" }, new object[] { ur.Id, ur.Ad, ur.Adres });

        var urun = new Urun();
        // Objects other than Uretici are expected back as the same reference, not as copies.
        Assert.Same(urun, surrogater.GetObjectToSerialize(urun, typeof(Urun)));
        Assert.Same(urun, surrogater.GetDeserializedObject(urun, typeof(Urun)));
    }

    [Fact]
    public void IceAktarimdaYalnizcaVendorAdiUreticiOlur()
    {
        Assert.Equal(typeof(Uretici), surrogater.GetReferencedTypeOnImport("Vendor", "", null));
        // The lower-case name returning null shows the import lookup is case-sensitive.
        Assert.Null(surrogater.GetReferencedTypeOnImport("vendor", "", null));
        Assert.Null(surrogater.GetReferencedTypeOnImport("UreticiSurrogated", "", null));
    }

    /// <summary>
    /// Mirrors HostOlustur's endpoint setup without opening a host, so the serializer behaviors are
    /// present to inspect.
    /// </summary>
    static ContractDescription SozlesmeDavranislariyla()
    {
        ServiceEndpoint endpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(IUrunYonetici)));
        Program.SurrogateBagla(endpoint);
        return endpoint.Contract;
    }

    static DataContractSerializerOperationBehavior Davranis(ContractDescription sozlesme, int sira)
    {
        return sozlesme.Operations[sira].Behaviors.Find<DataContractSerializerOperationBehavior>();
    }

    [Fact]
    public void SurrogaterHerOperasyonaUreticiSurrogaterKoyar()
    {
        ContractDescription istemci = SozlesmeDavranislariyla(), sunucu = SozlesmeDavranislariyla();
        new SurrogaterAttribute().ApplyClientBehavior(istemci, null, null);
        new SurrogaterAttribute().ApplyDispatchBehavior(sunucu, null, null);
        // Checks the first two operations, which assumes IUrunYonetici has at least two.
        for (int i = 0; i < 2; i++)
        {
            Assert.IsType<UreticiSurrogater>(Davranis(istemci, i).DataContractSurrogate);
            Assert.IsType<UreticiSurrogater>(Davranis(sunucu, i).DataContractSurrogate);
        }
    }

    class BaskaSurrogate : UreticiSurrogater { }

    [Fact]
    public void SurrogaterVarOlanSurrogateiKorur_DavranissizOperasyonaDokunmaz()
    {
        ContractDescription sozlesme = SozlesmeDavranislariyla();
        var baska = new BaskaSurrogate();
        Davranis(sozlesme, 0).DataContractSurrogate = baska;
        // Removing the behavior from the second operation shows the attribute does not add one
        // back.
        sozlesme.Operations[1].Behaviors.Remove<DataContractSerializerOperationBehavior>();
        new SurrogaterAttribute().ApplyDispatchBehavior(sozlesme, null, null);
        Assert.Same(baska, Davranis(sozlesme, 0).DataContractSurrogate);
        Assert.Null(Davranis(sozlesme, 1));
    }
}
