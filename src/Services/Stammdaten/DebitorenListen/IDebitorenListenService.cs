/*
 * Empty contract; resolving it yields the class of the same name minus I.
 */
namespace Api.Gt.Client.Services.Stammdaten.DebitorenListen
{
    public interface IDebitorenListenService
    {
    }
}
