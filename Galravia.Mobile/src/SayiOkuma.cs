/*
 * Spells an amount in Turkish words. Yazileyaz splits the text at the decimal separator and reads
 * both the whole part and the first two fraction digits through Oku. Oku walks the number in
 * groups of three digits from trillions down, and UcHane spells each group. A zero whole part is
 * written as sıfır, and a zero fraction is left out.
 */
using System;
using System.Collections.Generic;

namespace Galravia.Objects
{
    /// <summary>
    /// Tutarı Türkçe yazıya çevirir (ör. "1234,50" → "bin iki yüz otuz dört TL elli Krş.").
    /// </summary>
    public class SayiOkuma
    {
        private static readonly string[] Birler = { "", "bir", "iki", "üç", "dört", "beş", "altı", "yedi", "sekiz", "dokuz" };
        private static readonly string[] Onlar = { "", "on", "yirmi", "otuz", "kırk", "elli", "altmış", "yetmiş", "seksen", "doksan" };
        private static readonly string[] Basamaklar = { "", "bin", "milyon", "milyar", "trilyon" };

        /// <summary>Tutar, ondalık ayracıyla yazılmış metin; tam kısmı birimle, iki haneli kesri alt birimle okunur.</summary>
        public string Yazileyaz(string tutar, string ondalikAyrac, string birim, string altBirim)
        {
            // An empty separator falls back to a comma; text without the separator gives one part,
            // so the fraction is 0.
            string[] parca = tutar.Trim().Split(new[] { ondalikAyrac.Length == 0 ? "," : ondalikAyrac }, StringSplitOptions.None);
            // Dots, commas and spaces are removed as thousand separators, so "1.234" gives 1234;
            // any other non-digit makes Convert.ToInt64 throw.
            long tam = Convert.ToInt64(parca[0].Replace(".", "").Replace(",", "").Replace(" ", ""));
            // The fraction is padded and then cut to two digits: "5" gives "50", read as 50, and
            // "567" gives 56 (truncated, not rounded).
            int kesir = parca.Length > 1 ? Convert.ToInt32(parca[1].PadRight(2, '0').Substring(0, 2)) : 0;
            string yazi = (tam == 0 ? "sıfır" : Oku(tam)) + " " + birim;
            if (kesir != 0)
                yazi += " " + Oku(kesir) + " " + altBirim;
            return yazi;
        }

        private static string Oku(long sayi)
        {
            List<string> kelimeler = new List<string>();
            for (int basamak = Basamaklar.Length - 1; basamak >= 0; basamak--)
            {
                long bolen = (long)Math.Pow(1000, basamak);
                int grup = (int)(sayi / bolen % 1000);
                if (grup == 0)
                    continue;
                // A thousands group of exactly 1 adds only "bin", so 1234 reads "bin iki yüz otuz
                // dört"; for millions and above the word "bir" stays.
                if (!(basamak == 1 && grup == 1))
                    kelimeler.Add(UcHane(grup));
                // For the ones group the name is empty and the FindAll filter in the join drops
                // it.
                kelimeler.Add(Basamaklar[basamak]);
            }
            return string.Join(" ", kelimeler.FindAll(k => k.Length != 0).ToArray());
        }

        private static string UcHane(int grup)
        {
            List<string> kelimeler = new List<string>();
            // A hundreds digit of 1 gives "yüz" alone: 105 reads "yüz beş" and 305 reads "üç yüz
            // beş".
            if (grup / 100 > 1)
                kelimeler.Add(Birler[grup / 100]);
            if (grup / 100 > 0)
                kelimeler.Add("yüz");
            kelimeler.Add(Onlar[grup / 10 % 10]);
            kelimeler.Add(Birler[grup % 10]);
            return string.Join(" ", kelimeler.FindAll(k => k.Length != 0).ToArray());
        }
    }
}
