/*
 * Empty contract the container maps to the class named without I.
 */
namespace Api.Gt.Client.Services.Stammdaten.DebitorConfig
{
    public interface IDebitorenConfigService
    {
    }
}
