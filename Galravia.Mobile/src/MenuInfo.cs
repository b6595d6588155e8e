using System.Xml.Serialization;

namespace Galravia.Mobile
{
    /// <summary>
    /// Menü ağacının bir satırı (Properties.Resources.MenuXml ya da MyMenu.xml).
    /// Langnr, treeView1 dil metninin numarasıdır.
    /// </summary>
    public class MenuInfo
    {
        [XmlAttribute] public byte MenuId { get; set; }
        [XmlAttribute] public byte MenuRef { get; set; }
        [XmlAttribute] public byte Level { get; set; }
        [XmlAttribute] public byte Langnr { get; set; }
        [XmlAttribute] public bool Visible { get; set; }
        [XmlAttribute] public bool Pos { get; set; }
    }
}
