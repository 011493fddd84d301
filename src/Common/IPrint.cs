/*
 * Contract for a printer: an asynchronous online check, plain printing, and printing receipt lines
 * with an image item ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Model;

namespace Common
{
    public interface IPrint
    {
        Task<bool> IsOnline(EVVATRADevice printer);
        void Print(EVVATRADevice printer);
        void PrintReceipt(List<ReceiptLine> lines, EVVATRADevice printer, string imageItemID);
    }
}
