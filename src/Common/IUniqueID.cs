/*
 * Contract for a service that returns the device's identifier as a string.
 */
namespace Common
{
    public interface IUniqueID
    {
        string Get();
    }
}
