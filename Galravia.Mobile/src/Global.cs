/*
 * Holds shared settings as plain settable properties with no validation; only LogoProgramId gets a
 * starting value, and the rest keep their type defaults.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using Galravia.Mobile.Enums;

namespace Galravia.Mobile
{
    public class Global
    {
        public Global()
        {
            // Defaults to GO; the DateTime properties stay at DateTime.MinValue until they are
            // assigned.
            LogoProgramId = eLogoProgram.GO;
        }
        public eLogoProgram LogoProgramId { get; set; }
        public string serverIp { get; set; } //Barpost Object Service Ip
        public DateTime financialperiodBegDate { get; set; }
        public DateTime financialperiodEndDate { get; set; }
        public Int16 financialPerlocalctype { get; set; }
        public Int16 financialPerrepcurr { get; set; }
        public Int16 logomajversnr { get; set; }
        public bool OffOrOnline { get; set; }
    }
}
