/*
 * Reads, writes and creates files and folders under the app's ApplicationData folder for shared
 * code, registered as the IFilePath dependency. Image bytes go to and come from an "Images"
 * subfolder. Failures become return values (null, an empty array or false) rather than exceptions.
 */
using System;
using System.IO;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(Common.FilePath_Android))]

namespace Common
{
    public class FilePath_Android : IFilePath
    {
        /// <summary>
        /// Reads the file from the named folder under ApplicationData; returns null on failure.
        /// </summary>
        public byte[] GetBytes(string folderName, string fileName)
        {
            try
            {
                return File.ReadAllBytes(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folderName, fileName));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads ApplicationData/Images/fileName; a missing file or any read error yields an empty
        /// array, not null as GetBytes gives.
        /// </summary>
        public async Task<byte[]> GetBytesFromFile(string fileName)
        {
            try
            {
                var filePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),"Images");
                filePath= Path.Combine(filePath, fileName);
                return await File.ReadAllBytesAsync(filePath);
            }
            catch
            {
                return new byte[0];
            }
        }

        public async Task<bool> SaveBytesToFile(byte[] bytes, string fileName)
        {
            try
            {
                var filePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Images");
                // Creates the Images folder first so the first save succeeds; an existing folder
                // is left as it is.
                Directory.CreateDirectory(filePath);
                filePath = Path.Combine(filePath, fileName);
                // Overwrites any existing file with the same name; any exception makes the method
                // return false.
                File.WriteAllBytes(filePath, bytes);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// AddToLog, RunProcess and SaveFile have no body, so they finish at once and do nothing.
        /// </summary>
        public async Task AddToLog(string entry)
        {

        }

        public async Task RunProcess()
        {

        }

        public async Task CreateLocalDirectory(string directoryName)
        {
            // Succeeds too if the folder already exists, and runs synchronously despite the async
            // signature.
            Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), directoryName));
        }

       
        public async Task SaveFile(string folderName, string fileName)
        {

        }


        private async Task<byte[]>  GetFolder(string folderName, string fileName)
        {
            return null;
        }
    }
}
