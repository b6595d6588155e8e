namespace Galravia.Mobile
{
    /// <summary>Form1 yalnızca bu türde bir alan tutar.</summary>
    public class vadeKontrol
    {
    }

    /// <summary>Form1 yalnızca bu türde bir alan tutar.</summary>
    public class Calculator
    {
    }
}
