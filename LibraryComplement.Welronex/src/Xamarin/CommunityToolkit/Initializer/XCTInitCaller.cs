using Xamarin.Forms;
using Xamarin.CommunityToolkit.Helpers;

[assembly: Dependency(typeof(Xamarin.CommunityToolkit.Initializer.XCTInitCaller))]
namespace Xamarin.CommunityToolkit.Initializer
{
    /// <summary>
	/// A class that launches the Xamarin.CommunityToolkit library
	/// You can use to initialize the Xamarin.CommunityToolkit library of 
	/// other libraries that depend on it
	/// </summary>
	internal sealed class XCTInitCaller
    {
        /// <summary>
        /// Startup method of the <see cref="Xamarin.CommunityToolkit"/> library.
        /// </summary>
        public void CallInit()
        {
            // Runs the toolkit's startup, so callers should invoke this once at launch before
            // toolkit features are used. The class is registered with the Forms DependencyService
            // above, so other assemblies can reach it without referencing it.
            XCT.Init();
        }
    }
}
