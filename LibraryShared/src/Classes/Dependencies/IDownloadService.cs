/*
 * File contract: DownloadFileAsync consumes an HttpResponseMessage and accepts a cancellation
 * token, while OpenStream and OpenFile each take a path.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LibraryShared.Classes.Dependencies
{
    public interface IDownloadService
    {
        Task DownloadFileAsync(HttpResponseMessage response, CancellationToken cancelToken);

        Stream OpenStream(string path);

        Task OpenFile(string path);
    }
}
