/*
 * Contract to free the screen orientation or lock it to landscape or portrait.
 */
namespace Common
{
    public interface IOrientationHandler
    {
        void AllowEither();
        void ForceLandscape();
        void ForcePortrait();
    }
}
