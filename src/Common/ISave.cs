/*
 * Contract to save a stream's bytes under a file name and content type, then view them.
 */
using System.IO;
using System.Threading.Tasks;

namespace Common
{
    public interface ISave
    {
        Task SaveAndView(string fileName, string contentType, MemoryStream stream);
    }
}
