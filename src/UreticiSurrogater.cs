using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.CodeDom;
using System.Reflection;

namespace UrunYonetim
{
    // bazen sınıflarımız aldıkları hali ile serialize etmeye uygun olabilecekleri gibi;
    // dönüştürülmesi lazım gelebilir. Yani alınan nesne farklı bir tipte serialize edilmek
    // zorundadır. bu operasyonlar için bi tip grubu var. ISerializationSurrogate, 
    // IDataContractSurrogate ve IXmlSerializationSurrogate. IDataContractSurrogate genelde
    // interface lerin serileştirilmesi için kullanılıyor. Hatta interface'ler serileştirilebilir
    // bile değiller. İşte bunu bypass etmek için kullanmakdayız
     

    public class UreticiSurrogater : IDataContractSurrogate // surrogate dolayısı ile yerine kullanılacak taipti
    {
        // IDataContractSurrogate interfaceinde bize lazım olacak metodlar
        // GetCustomDataToExport  --> export edilen tiplerin serileştirilmesinde devreye giriyor
        // GetDataContractType --> Surrogate in devreye girdiği yer burası burada tip seçiliyor
        // GetDeserializedObject --> deserialization yapıldığında işler burada
        // GetObjectToSerialize --> serialization yapıldığında devreye giren metod burası
        // GetReferencedTypeOnImport  --> burada da istemci tarafı için kullanılacak tip söz konusu
        // ProcessImportedType --> server için kullanılacak serileştirme editörünün ayarlamalarını yapıyor. Link http://msdn.microsoft.com/en-us/library/system.runtime.serialization.idatacontractsurrogate.processimportedtype.aspx
  
        public object GetCustomDataToExport(Type clrType, Type dataContractType)
        { return null; }

        public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
        { return null; }

        /// <summary>
        /// Any Uretici or subtype is mapped to UreticiSurrogated. All other types keep their own
        /// contract.
        /// </summary>
        public Type GetDataContractType(Type type)
        {
            Console.WriteLine("GetDataContractType metodu çalıştırıldı TypeName: {0}", type.Name); 
            if (typeof(Ureticiler.Uretici).IsAssignableFrom(type))
                return typeof(UreticiSurrogated);
            else return type;
        }

        /// <summary>
        /// The reverse of GetObjectToSerialize. Id, Ad and Adres are copied back into a new
        /// Uretici, so any other Uretici state is not restored.
        /// </summary>
        public object GetDeserializedObject(object obj, Type targetType)
        {
            // serileştirilmiş nesneyi buradan alıyoruz  ve içerisindeki bilgilere göre biz yeni bir Uretici sınıfı türetiyoruz
            Console.WriteLine("GetDeserializedObject metodu çalıştırıldı object : {0} targetType :{1}", obj.GetType().Name, targetType.Name);
            // Objects that are not UreticiSurrogated are returned untouched, and null also fails
            // this check.
            if (obj is UreticiSurrogated)
            {
                UreticiSurrogated vrg = (UreticiSurrogated)obj;
                return new Ureticiler.Uretici(vrg.Id, vrg.Ad, vrg.Adres);
            }
            else
                return obj;
        }

        public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
        { }

        public object GetObjectToSerialize(object obj, Type targetType)
        {
            // Burday da serileştirilen nesnemize ait specific bilgileri atıyoruz
            // Böylece veri UreticiSurrogated tipine dönüşmüş oluyor
            Console.WriteLine("GetObjectToSerialize metodu çalıştırıldı object : {0} targetType :{1}", obj.GetType().Name, targetType.Name);
            // The copy covers only Ad, Id and Adres. Anything else on the producer is dropped on
            // the wire.
            if (obj is Ureticiler.Uretici)
            {
                Ureticiler.Uretici ur = (Ureticiler.Uretici)obj;
                UreticiSurrogated vrg = new UreticiSurrogated();
                vrg.Ad = ur.Ad;
                vrg.Id = ur.Id;
                vrg.Adres = ur.Adres;
                return vrg;
            }
            else
                return obj;

        }

        /// <summary>
        /// Only the "Vendor" name, UreticiSurrogated's data contract name, is mapped to Uretici on
        /// import. Returning null for any other name lets the importer generate that type normally.
        /// </summary>
        public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
        {
            // client side da kullanılan tip
            Console.WriteLine("GetReferencedTypeOnImport metodu çalıştırıldı typeName:{0}", typeName);
            // The match is an exact, case-sensitive string comparison, so renaming
            // the "Vendor" data contract means updating this string too.
            if (typeName == "Vendor")
                return typeof(Ureticiler.Uretici);
            else
                return null;
        }

        /// <summary>
        /// Imported types pass through unchanged.
        /// </summary>
        public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
        {
            return typeDeclaration;
        }
    }
}
