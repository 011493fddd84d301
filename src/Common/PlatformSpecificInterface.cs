/*
 * Contract whose one method reports whether the app runs on a simulator.
 */
namespace Common
{
    public interface PlatformSpecificInterface
    {
        bool CheckIfSimulator();
    }
}
