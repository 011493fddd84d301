/*
 * Empty model class, passed as the printer to each IPrint method.
 */
namespace Common.Model
{
    public class EVVATRADevice
    {
    }
}
