/*
 * One pie slice: the label, and the value CreateChart binds as its size.
 */
namespace Monitor.Model.Charts
{
    public class ChartData
    {
        public string Label { get; set; }
        public double chartValueUse { get; set; }
    }
}
