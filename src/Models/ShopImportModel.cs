/*
 * Holds the state of one shop import: the source items, the categories, products and gallery
 * images produced, the root category and a temp directory. GetTempPath maps a file path or URL to
 * a path under TempPath and can create the needed directories.
 */
using Elvavex.Shop.Models;
using Elvavex.WebModules.Models;

namespace Elvavex.ImportLib.Models
{
    public class ShopImportModel<From> where From : class, new()
    {
        public List<Tree> ImportedCategories { get; set; } = new List<Tree>();

        public List<Product> ImportedProducts { get; set; } = new List<Product>();

        public List<GalleryImage> ImportedImages { get; set; } = new List<GalleryImage>();

        public IEnumerable<From> SourceItems { get; set; }

        public bool SaveData { get; set; }

        public string? RootCategoryName { get; set; }

        public Tree? RootCategory { get; set; }

        public string? TempPath { get; set; }

        public string GetTempPath(string fileOrUrl,bool createDirectory=true)
        {
            if (createDirectory)
            {
                if (!Directory.Exists(TempPath))
                    Directory.CreateDirectory(TempPath!);
            }
            // The Uri constructor throws on a relative string, so fileOrUrl must be absolute.
            Uri uri = new Uri(fileOrUrl);
            // A drive's colon becomes a separator, so a local file path still maps inside TempPath.
            var tmp = Path.Combine(TempPath!, uri.LocalPath.Replace('/', Path.DirectorySeparatorChar).Replace(Path.VolumeSeparatorChar, Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
            if (createDirectory)
            {
                if (!File.Exists(tmp))
                {
                    var file = new FileInfo(tmp);
                    file.Directory.Create();
                }
            }
            return tmp;
        }
    }
}
