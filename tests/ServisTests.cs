/*
 * Runs the service in-process through Program.HostOlustur and calls it over HTTP with a channel
 * whose endpoint is also bound with SurrogateBagla. xUnit builds a new instance for each test, so
 * each test opens and aborts its own host on the same fixed port.
 */
using System;
using System.IO;
using System.ServiceModel;
using Ureticiler;
using UrunYonetim;
using Xunit;

public class ServisTests : IDisposable
{
    const string Adres = "http://localhost:8791/UrunServisiTest";
    readonly ServiceHost host = Program.HostOlustur(Adres);
    readonly ChannelFactory<IUrunYonetici> fabrika = new ChannelFactory<IUrunYonetici>(new BasicHttpBinding(), Adres);
    readonly IUrunYonetici istemci;

    public ServisTests()
    {
        host.Open();
        // The client endpoint needs the surrogate too, so that the Uretici it sends and receives
        // is swapped to and from UreticiSurrogated.
        Program.SurrogateBagla(fabrika.Endpoint);
        istemci = fabrika.CreateChannel();
    }

    public void Dispose()
    {
        // Abort rather than Close, so teardown does not wait on or throw from a faulted channel.
        fabrika.Abort();
        host.Abort();
    }

    [Fact]
    public void UrunGuncelleStokFiyatVeUreticiyiDegistirir()
    {
        // The Uretici sent here is expected to be replaced: the reply carries a different producer
        // and changed stock and price, with the name unchanged.
        Urun urun = istemci.UrunGuncelle(new Urun { Id = 3, Ad = "Kalem", StokMiktari = 5, BirimFiyat = 2.0, Ureten = new Uretici(9, "İstemci", "Bir yer") });
        Assert.Equal(15, urun.StokMiktari);
        // Compared to 10 decimal places, so a floating-point result near 3.1 still passes.
        Assert.Equal(3.1, urun.BirimFiyat, 10);
        Assert.Equal("Kalem", urun.Ad);
        Assert.IsType<Uretici>(urun.Ureten);
        Assert.Equal(new object[] { 1, "Adventure Vendor", "Adventure yolu üzeri" }, new object[] { urun.Ureten.Id, urun.Ureten.Ad, urun.Ureten.Adres });
    }

    [Fact]
    public void UrunEkleUrunuYazar_NullUrunHataDoner()
    {
        TextWriter eski = Console.Out;
        var yazilan = new StringWriter();
        // The host runs in this process, so the service's console output lands in this writer;
        // Synchronized guards against writes from a service thread.
        Console.SetOut(TextWriter.Synchronized(yazilan));
        try
        {
            istemci.UrunEkle(new Urun { Id = 42, Ad = "Defter", Ureten = new Uretici(5, "Ad", "Adres") });
        }
        finally
        {
            // Restored in finally so a failed call does not leave other tests writing into this
            // buffer.
            Console.SetOut(eski);
        }
        Assert.Contains("42 numaralı Defter ürün eklenmiştir", yazilan.ToString());

        Assert.ThrowsAny<FaultException>(() => istemci.UrunEkle(null));
    }
}
