/*
 * Connects UreticiSurrogater to WCF data contract serialization, both at runtime and during WSDL
 * metadata export. As a contract behavior it loops over every operation of the contract on the
 * client and service sides. As an operation behavior it handles one operation. Both routes end in
 * SurrogateUygula, which sets the surrogate on that operation's
 * DataContractSerializerOperationBehavior. ExportContract instead sets it on the
 * XsdDataContractExporter kept in the WsdlExporter's shared State, so generated schemas describe
 * the surrogated type. In each path a surrogate that is already assigned is left as it is.
 */
using System;
using System.ServiceModel.Description;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace UrunYonetim
{
    /// <summary>
    /// Implementing three behavior interfaces lets one attribute be placed on a contract interface
    /// or on a single operation; the members with empty bodies add nothing for this attribute.
    /// </summary>
    public class SurrogaterAttribute : Attribute, IContractBehavior, IOperationBehavior, IWsdlExportExtension        
        
    
    {

        # region IContractBehavior Members
      
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.icontractbehavior.addbindingparameters(v=vs.110).aspx        
        public void AddBindingParameters(ContractDescription description, ServiceEndpoint endpoint, BindingParameterCollection parameters)
        { }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.icontractbehavior.applyclientbehavior(v=vs.110).aspx        
        public void ApplyClientBehavior(ContractDescription description, ServiceEndpoint endpoint, ClientRuntime proxy)
        {
            // contract behavior için                                 
            foreach (OperationDescription operasyon in description.Operations)
                SurrogateUygula(operasyon);            
        }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.icontractbehavior.applydispatchbehavior(v=vs.110).aspx        
        public void ApplyDispatchBehavior(ContractDescription description, ServiceEndpoint endpoint, DispatchRuntime dispatch)
        {
            // This uses the same loop as the client path, so the client and the service both
            // serialize Uretici values through the same surrogate.
            foreach (OperationDescription operasyon in description.Operations)
                SurrogateUygula(operasyon);
        }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.icontractbehavior.validate(v=vs.110).aspx        
        public void Validate(ContractDescription description, ServiceEndpoint endpoint)
        { }

        #endregion
        #region IWsdlExportExtension Members
        
        // https://msdn.microsoft.com/en-us/library/system.servicemodel.description.iwsdlexportextension.exportcontract(v=vs.110).aspx
        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context)
        {
            // This fails at once with the parameter name, instead of failing later with a null
            // reference on exporter.State.
            if (exporter == null)
                throw new ArgumentNullException("exporter");

            object ext;
            XsdDataContractExporter xsd;
            // State is shared across export calls on one WsdlExporter. Reusing the exporter
            // already stored there keeps every contract writing into the same GeneratedXmlSchemas
            // set instead of creating a second exporter.
            if(!exporter.State.TryGetValue(typeof(XsdDataContractExporter),out ext))
            {
                xsd = new XsdDataContractExporter(exporter.GeneratedXmlSchemas);
                // The exporter is stored so that later ExportContract calls on the same
                // WsdlExporter take the else branch.
                exporter.State.Add(typeof(XsdDataContractExporter), xsd);

            }
            else
            {
                xsd = (XsdDataContractExporter)ext;   
            }

            // A new exporter may have no Options yet; without this, the surrogate assignment below
            // would throw a null reference.
            if (xsd.Options == null)
                xsd.Options = new ExportOptions();
            if (xsd.Options.DataContractSurrogate == null)  // eğer sınıfa daha önceden atanmadı ise
                // IDataContractSurrogate interfacei ile surrogation durumlarını yönetiriz
                xsd.Options.DataContractSurrogate = new UreticiSurrogater();
        }
        // https://msdn.microsoft.com/en-us/library/system.servicemodel.description.iwsdlexportextension.exportendpoint(v=vs.110).aspx
        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        { }
        #endregion
        #region IOperationBehavior Members

        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.ioperationbehavior.addbindingparameters(v=vs.110).aspx
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
        { }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.ioperationbehavior.applyclientbehavior(v=vs.110).aspx
        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            // operasyonlar için gerekli bu metod
            SurrogateUygula(description);
        }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.ioperationbehavior.applydispatchbehavior(v=vs.110).aspx
        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            // operasyonlar için gerekli bu metod
            SurrogateUygula(description);
        }
        //https://msdn.microsoft.com/en-us/library/system.servicemodel.description.ioperationbehavior.validate(v=vs.110).aspx
        public void Validate(OperationDescription description)
        { }
        #endregion
        /// <summary>
        /// Only operations that carry a DataContractSerializerOperationBehavior get the surrogate;
        /// operations without it are skipped silently.
        /// </summary>
        private static void SurrogateUygula(OperationDescription description)
        {
            DataContractSerializerOperationBehavior dataContractBehavior = description.Behaviors.Find<DataContractSerializerOperationBehavior>();

            if (dataContractBehavior != null)
            {
                // A surrogate assigned earlier, for example by the contract-level pass before the
                // operation-level one, is not replaced.
                if (dataContractBehavior.DataContractSurrogate == null)
                    dataContractBehavior.DataContractSurrogate = new UreticiSurrogater();
                
            }
        }
    }
}
