using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace AutomationWeb.CommenLayer.Services
{
    /// <summary>
    /// Saves uploaded files under wwwroot/Upload/{path} and answers the new file name.
    /// </summary>
    public interface IUploadFiles
    {
        string UploadFileFunc(IEnumerable<IFormFile> filearray, string path);

        string UploadAttachmenrFunc(IEnumerable<IFormFile> filearray, string path, string userName);
    }
}
