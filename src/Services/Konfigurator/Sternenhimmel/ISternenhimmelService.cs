/*
 * Empty contract the container resolves to the class named without I.
 */
namespace Api.Gt.Client.Services.Konfigurator.Sternenhimmel
{
    public interface ISternenhimmelService
    {
    }
}
