using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace UrunYonetim
{
    public class Program
    {
        static void Main(string[] args)
        {
            string adres = args.Length > 0 ? args[0] : "http://localhost:8733/UrunServisi";
            using (ServiceHost host = HostOlustur(adres))
            {
                host.Open();
                Console.WriteLine("UrunServisi çalışıyor: {0}", adres);
                Console.WriteLine("Durdurmak için Enter'a basın.");
                Console.ReadLine();
                host.Close();
            }
        }

        public static ServiceHost HostOlustur(string adres)
        {
            ServiceHost host = new ServiceHost(typeof(UrunYonetici), new Uri(adres));
            SurrogateBagla(host.AddServiceEndpoint(typeof(IUrunYonetici), new BasicHttpBinding(), adres));
            ServiceMetadataBehavior metadata = new ServiceMetadataBehavior();
            metadata.HttpGetEnabled = true;
            host.Description.Behaviors.Add(metadata);
            return host;
        }

        /// <summary>
        /// Mono does not add the [Surrogater] attribute of the contract interface to the contract's
        /// behaviors, and gives an operation a DataContractSerializerOperationBehavior only under
        /// [DataContractFormat]. Both are added here when missing, so the surrogate is applied;
        /// on .NET Framework both are already there and nothing changes.
        /// </summary>
        public static void SurrogateBagla(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operasyon in endpoint.Contract.Operations)
                if (operasyon.Behaviors.Find<DataContractSerializerOperationBehavior>() == null)
                    operasyon.Behaviors.Add(new DataContractSerializerOperationBehavior(operasyon));
            if (endpoint.Contract.Behaviors.Find<SurrogaterAttribute>() == null)
                endpoint.Contract.Behaviors.Add(new SurrogaterAttribute());
        }
    }
}
