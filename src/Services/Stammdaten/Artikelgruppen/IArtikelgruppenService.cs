/*
 * Empty contract; resolving it yields the class of the same name minus I.
 */
namespace Api.Gt.Client.Services.Stammdaten.Artikelgruppen
{
    public interface IArtikelgruppenService
    {
    }
}
