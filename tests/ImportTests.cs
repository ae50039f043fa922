/*
 * Tests the import base through a minimal Row-to-product conversion. They cover CSV reading with a
 * chosen encoding, deferred conversion, mapping URLs to temp paths, and downloading images from a
 * local HTTP listener.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Elvavex.ImportLib;
using Elvavex.ImportLib.Models;
using Xunit;

public class Row { public string Id { get; set; } = ""; public string Name { get; set; } = ""; }

public class RowImport : ImportBase<Row, CustomProduct>
{
    public override CustomProduct Import(Row from) => new() { ImportFeed = from.Name, ImportFeedId = from.Id };
}

public class ImportTests
{
    /// <summary>
    /// One temp folder is created for the whole class, and each test works in its own file or
    /// subfolder inside it.
    /// </summary>
    static readonly string Temp = Directory.CreateTempSubdirectory().FullName;

    [Fact]
    public void ReadCsvUsesChosenEncoding()
    {
        var path = Path.Combine(Temp, "feed.csv");
        // Latin-1 stores the umlauts as single bytes, so they read back correctly only if ReadCsv
        // uses the encoding option.
        File.WriteAllText(path, "Id,Name\n7,Müller Öl\n", Encoding.Latin1);
        var row = Assert.Single(new RowImport().ReadCsv(path, new CsvOptions { Encoding = Encoding.Latin1 }));
        Assert.Equal(("7", "Müller Öl"), (row.Id, row.Name));
    }

    [Fact]
    public void ImportConvertsEachRecordAndSetsOptionsWhenEnumerated()
    {
        var import = new RowImport();
        var options = new ImportOptions();
        var products = import.Import(new[] { new Row { Id = "1" }, new Row { Id = "2" } }, options);
        // Import is deferred: Options stays null until the Select below enumerates the products.
        Assert.Null(import.Options);
        Assert.Equal(new[] { "1", "2" }, products.Select(p => p.ImportFeedId));
        Assert.Same(options, import.Options);
    }

    [Fact]
    public void GetTempPathMapsUrlPathAndCreatesOnlyItsFolder()
    {
        var model = new ShopImportModel<Row> { TempPath = Path.Combine(Temp, "map") };
        var path = model.GetTempPath("http://127.0.0.1/img/a.jpg");
        // The URL's path segments become subfolders and the file name under TempPath, and the host
        // is dropped.
        Assert.Equal(Path.Combine(Temp, "map", "img", "a.jpg"), path);
        Assert.True(Directory.Exists(Path.GetDirectoryName(path)));
        Assert.False(File.Exists(path));
        Assert.Throws<UriFormatException>(() => model.GetTempPath("img/a.jpg"));
    }

    [Fact]
    public async Task DownloadImageWritesServedBytesAndNeedsTheFolder()
    {
        // Binding to port 0 makes the OS pick a free port, which is released and then handed to
        // HttpListener.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
        free.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        var bytes = new byte[] { 137, 80, 78, 71, 0, 255 };
        var served = Task.Run(() =>
        {
            // One response is served for each DownloadImage call below, and awaiting served at the
            // end waits for both.
            for (var i = 0; i < 2; i++)
            {
                var response = listener.GetContext().Response;
                response.OutputStream.Write(bytes);
                response.Close();
            }
        });
        url += "img/p.png";
        var local = new ShopImportModel<Row> { TempPath = Path.Combine(Temp, "dl") }.GetTempPath(url);
        var import = new RowImport();
        import.DownloadImage(url, local);
        Assert.Equal(bytes, File.ReadAllBytes(local));
        // DownloadImage does not create missing folders, so the target folder must already exist,
        // as GetTempPath ensures.
        Assert.Throws<DirectoryNotFoundException>(() => import.DownloadImage(url, Path.Combine(Temp, "none", "p.png")));
        await served;
    }
}
