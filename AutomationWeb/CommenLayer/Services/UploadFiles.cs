using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IO;

namespace AutomationWeb.CommenLayer.Services
{
    public class UploadFiles : IUploadFiles
    {
        private readonly IWebHostEnvironment _environment;

        public UploadFiles(IWebHostEnvironment environment)
        {
            _environment = environment;
        }

        /// <summary>
        /// Each file gets a new unique name that keeps its extension; the name of the last file is
        /// answered, the one the form stores.
        /// </summary>
        public string UploadFileFunc(IEnumerable<IFormFile> filearray, string path)
        {
            return Save(filearray, path, "");
        }

        /// <summary>
        /// As UploadFileFunc, with the sender's user name at the front of the stored name.
        /// </summary>
        public string UploadAttachmenrFunc(IEnumerable<IFormFile> filearray, string path, string userName)
        {
            return Save(filearray, path, userName + "_");
        }

        private string Save(IEnumerable<IFormFile> filearray, string path, string prefix)
        {
            string folder = Path.Combine(_environment.WebRootPath, "Upload", Path.GetFileName(path ?? ""));
            Directory.CreateDirectory(folder);
            string fileName = null;
            foreach (IFormFile file in filearray ?? new List<IFormFile>())
            {
                fileName = prefix + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
                using (FileStream stream = new FileStream(Path.Combine(folder, fileName), FileMode.Create))
                {
                    file.CopyTo(stream);
                }
            }
            return fileName;
        }
    }
}
