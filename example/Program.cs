/*
 * Reads the CSV feed named by the first argument and turns each record into a product tagged with
 * the feed's file name and the record's id. For records with an image URL, it downloads the image
 * to a path under the folder given as the second argument. It prints each product's feed, id and
 * image location with its size.
 */
using Elvavex.ImportLib;
using Elvavex.ImportLib.Models;

// Usage: feed.csv tempFolder. Reads the feed, imports each record and downloads its image.
var import = new FeedImport { Feed = Path.GetFileName(args[0]) };
var records = import.ReadCsv(args[0], new CsvOptions());
var model = new ShopImportModel<FeedRecord> { SourceItems = records, TempPath = args[1] };
// Zip pairs each record with the product made from it, so this relies on Import returning one
// product per record in the same order.
foreach (var (record, product) in records.Zip(import.Import(records, new ImportOptions())))
{
    model.ImportedProducts.Add(product);
    var image = "no image";
    // An empty Image skips the download, because GetTempPath throws UriFormatException on a URL
    // that isn't absolute.
    if (record.Image != "")
    {
        var local = model.GetTempPath(record.Image);
        import.DownloadImage(record.Image, local);
        image = $"{local} ({new FileInfo(local).Length} bytes)";
    }
    Console.WriteLine($"{product.ImportFeed} {product.ImportFeedId} {image}");
}

class FeedRecord
{
    public string Id { get; set; } = "";
    public string Image { get; set; } = "";
}

class FeedImport : ImportBase<FeedRecord, CustomProduct>
{
    public string Feed { get; set; } = "";

    /// <summary>
    /// Every product gets the same Feed value, the CSV file name, and only the id differs from
    /// record to record.
    /// </summary>
    public override CustomProduct Import(FeedRecord from) => new() { ImportFeed = Feed, ImportFeedId = from.Id };
}
