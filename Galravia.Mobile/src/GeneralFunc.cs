/*
 * Takes the physical address of the first non-loopback interface, in the order NetworkInterface
 * lists them, and skips interfaces whose address text is empty.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace Galravia.Mobile
{
    public class GeneralFunc
    {
        /// <summary>Cihazın ilk ağ kartının MAC adresi (ör. 0A1B2C3D4E5F); yoksa boş.</summary>
        public string GetMacAdress()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(m => m.Length > 0) ?? string.Empty;
        }
    }
}
