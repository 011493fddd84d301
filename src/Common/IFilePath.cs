/*
 * Contract for platform file work: reading and saving bytes by file name or by folder, writing log
 * entries, making directories and saving files.
 */
using System.Threading.Tasks;

namespace Common
{
    public interface IFilePath
    {
        byte[] GetBytes(string folderName, string fileName);
        Task<byte[]> GetBytesFromFile(string fileName);
        Task<bool> SaveBytesToFile(byte[] bytes, string fileName);
        Task AddToLog(string entry);
        Task RunProcess();
        Task CreateLocalDirectory(string directoryName);
        Task SaveFile(string folderName, string fileName);
    }
}
