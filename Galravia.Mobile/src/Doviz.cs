namespace Galravia.Objects
{
    /// <summary>
    /// Belge ekranının döviz durumu: bulunan fiyatın dövizi ve tutarı, raporlama ve işlem dövizi kurları ile
    /// belge toplamının o dövizlerdeki karşılıkları.
    /// </summary>
    public class DovizBilgi
    {
        public short priceCurrency;
        public double pricePrice;
        public double reportRate;
        public double reportNet;
        public short trCurr;
        public double trRate;
        public double trNet;

        public void Reset()
        {
            priceCurrency = 0;
            pricePrice = 0;
            reportRate = 0;
            reportNet = 0;
            trCurr = 0;
            trRate = 0;
            trNet = 0;
        }
    }
}
