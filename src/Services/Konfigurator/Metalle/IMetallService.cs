/*
 * Empty contract in the Konfigurator namespace, resolved to the class named without I.
 */
namespace Api.Gt.Client.Services.Konfigurator.Metalle
{
    public interface IMetallService
    {
    }
}
