/*
 * Empty model class; IPrint.PrintReceipt takes a list of these.
 */
namespace Common.Model
{
    public class ReceiptLine
    {
    }
}
