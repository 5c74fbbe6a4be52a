/*
 * Numbering starts at 1, so default(TypeOfDelivery), which is 0, matches no member.
 */
namespace Vallalor.Babel.BO
{
    public enum TypeOfDelivery
    {
        Customer = 1,
        Online = 2,
        Stock = 3,
        Unknown = 4
    }
}
