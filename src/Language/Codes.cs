/*
 * Language codes for English and Spanish. EN is 0, so it is the default.
 */
namespace Language
{
    public enum Codes { EN = 0, ES = 1, }
}
