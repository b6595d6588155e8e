/*
 * Builds a new XmlSerializer for List<T> on each call and reads the whole string. XML that does
 * not match the list shape throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Galravia.Mobile
{
    public static class XmlHelpers
    {
        /// <summary>ArrayOf&lt;T&gt; kökü altındaki kayıtları okur.</summary>
        public static List<T> DeserializeObject<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(reader);
        }
    }
}
