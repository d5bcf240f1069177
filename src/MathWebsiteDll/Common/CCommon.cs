/*
 * DeepClone copies an object graph by writing it to a memory stream with DataContractSerializer
 * and reading it back; a null input returns default. ConvertCharTostring turns each character into
 * a one-character string.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web.UI;
using System.Xml.Serialization;

namespace MathWebsiteDll.Common
{
    public static class DeepCopy_
    {
        public static T DeepClone<T>(this T obj)
        {
            if (object.ReferenceEquals(obj, null))
                return default(T);
            // The data contract serializer rejects multi-dimensional arrays; their elements here
            // are numbers, flags or strings, so a plain array copy is already deep.
            if (obj is System.Array && ((System.Array)(object)obj).Rank > 1)
                return (T)((System.Array)(object)obj).Clone();

            using (var ms = new MemoryStream())
            {
                // These arguments allow up to int.MaxValue objects and preserve object references,
                // so shared or circular references come back shared instead of duplicated.
                var serializer = new DataContractSerializer(obj.GetType(), null, int.MaxValue, false, true, null);
                serializer.WriteObject(ms, obj);


                // The stream is rewound so ReadObject starts at the first byte written.
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }

        }
    }
    public static class sString
    {
        public static List<string> ConvertCharTostring(List<char> ch)
        {
            List<string> result = new List<string>();
            foreach (var item in ch)
            {

                result.Add(item.ToString());
            }
            return result;
        }
    }
}
