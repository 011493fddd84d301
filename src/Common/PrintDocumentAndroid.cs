/*
 * Registers the Android IPrint service; as shown, IsOnline returns false for any printer, and
 * Print and PrintReceipt return without doing anything.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Android.Content;
using Android.Util;
using Android.Webkit;
using Common.Model;

[assembly: Xamarin.Forms.Dependency(typeof(Common.PrintDocumentAndroid))]

namespace Common
{
    public class PrintDocumentAndroid : IPrint
    {
        public async Task<bool> IsOnline(EVVATRADevice printer)
        {
            return false;
        }

        /// <summary>
        /// As async void methods, these cannot be awaited and callers cannot catch their
        /// exceptions.
        /// </summary>
        public async void Print(EVVATRADevice printer)
        {
           
        }

        public async void PrintReceipt(List<ReceiptLine> lines, EVVATRADevice printer,string imageItemID)
        {
           

        }
    }
}
