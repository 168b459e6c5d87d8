/*
 * Empty contract; resolving it yields the class of the same name minus I.
 */
namespace Api.Gt.Client.Services.Portal
{
    public interface IPortalService
    {
    }
}
