/*
 * Two values in declaration order: GO is 0 and TIGER is 1.
 */
namespace Galravia.Mobile.Enums
{
    public enum eLogoProgram
    {
        GO,
        TIGER
    }
}
