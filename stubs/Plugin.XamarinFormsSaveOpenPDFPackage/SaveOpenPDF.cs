// Stand-in for Plugin.XamarinFormsSaveOpenPDFPackage: the file is saved in the app data folder and the request to
// open it is printed ("[open] <path>").
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Plugin.XamarinFormsSaveOpenPDFPackage
{
    public enum PDFOpenContext
    {
        ChooseApp
    }

    public class SaveOpenPDFPackage
    {
        public Task SaveAndView(string fileName, string contentType, MemoryStream stream, PDFOpenContext context)
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, fileName);
            File.WriteAllBytes(path, stream.ToArray());
            Console.WriteLine($"[open] {path}");
            return Task.CompletedTask;
        }
    }

    public static class CrossXamarinFormsSaveOpenPDFPackage
    {
        public static SaveOpenPDFPackage Current { get; } = new SaveOpenPDFPackage();
    }
}
