/*
 * Empty contract; the container resolves it to the class named without I.
 */
namespace Api.Gt.Client.Services.Konfigurator.Oberflaechen
{
    public interface IOberflaechenService
    {
    }
}
