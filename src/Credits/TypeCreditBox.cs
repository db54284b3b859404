/*
 * Tells whether a credits entry shows text or a logo.
 */
namespace Credits
{
    public enum TypeCreditBox { Text = 0, Logo = 1, }
}
