// Stand-in for the platform's gallery image, which can't be had.
namespace Elvavex.WebModules.Models;

public class GalleryImage { }
