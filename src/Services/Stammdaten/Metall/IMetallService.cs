/*
 * Empty contract in the Stammdaten namespace, resolved to the class named without I.
 */
namespace Api.Gt.Client.Services.Stammdaten.Metall
{
    public interface IMetallService
    {
    }
}
