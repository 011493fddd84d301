/*
 * Contract for a platform service giving a version string and an integer build number.
 */
namespace Common
{
    public interface IAppVersion
    {
        string GetVersion();
        int GetBuild();
    }
}
