/*
 * Declares an empty cache interface and an empty class that implements it.
 */
namespace ProjectManageApp.Core.Caching
{
    public interface ICacheManager
    {
    }

    public class CacheManager : ICacheManager
    {
    }
}
