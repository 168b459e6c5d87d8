/*
 * Empty contract the container resolves to the class named without I.
 */
namespace Api.Gt.Client.Services.Stammdaten.Farben
{
    public interface IFarbenService
    {
    }
}
