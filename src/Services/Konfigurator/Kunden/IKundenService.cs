/*
 * Empty contract; resolving it yields the class of the same name minus I.
 */
namespace Api.Gt.Client.Services.Konfigurator.Kunden
{
    public interface IKundenService
    {
    }
}
