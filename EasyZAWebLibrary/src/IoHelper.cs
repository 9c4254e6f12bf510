/*
 * Round-trips a whole WebSite through one XML file with XmlSerializer. File.Create truncates an
 * existing file, so a save replaces the previous one, and ReadSiteFile casts the deserialized root
 * back to WebSite.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EasyZAWeb.Library;

namespace EazyGraphics
{
    /// <summary>
    /// Saves and loads a site as XML.
    /// </summary>
    public static class IoHelper
    {
        public static void WriteSiteFile(String fileName, WebSite site)
        {
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(WebSite)).Serialize(stream, site);
            }
        }

        public static WebSite ReadSiteFile(String fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                return (WebSite)new XmlSerializer(typeof(WebSite)).Deserialize(stream);
            }
        }
    }
}
