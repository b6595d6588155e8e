namespace Galravia.Mobile
{
    public class Extends
    {
        /// <summary>Metnin dışına taşmayan Substring: taşan kısım kesilir, başlangıç dışarıdaysa boş döner.</summary>
        public string SafeSubstring(string text, int start, int length)
        {
            if (text == null || start >= text.Length)
                return string.Empty;
            return text.Substring(start, System.Math.Min(length, text.Length - start));
        }
    }
}
