/*
 * Converts source records of type From into content items of type To. ReadCsv loads the records
 * from a CSV file. The batch Import stores the options and passes each record to the abstract
 * single-item Import, which subclasses implement. DownloadImage copies a remote image into a local
 * file.
 */
using CsvHelper;
using Elvavex.Helpers;
using Elvavex.ImportLib.Models;
using System.Globalization;

namespace Elvavex.ImportLib
{
    public abstract class ImportBase<From,To> where To:Contents.ContentBase where From:class,new()
    {
        public abstract To Import(From from);

        public ImportOptions Options { get; set; }

        public void DownloadImage(string img, string localImg)
        {
            //util to download image to local path
            using (var input = WebHelper.RecieveStream(img))
            {
                // Save to file
                using (var file = File.Create(localImg))
                {
                    input.CopyTo(file);
                    file.Flush();
                    file.Close();
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator, so Options is set only when enumeration starts. The single-item
        /// Import sees the new options only once the result is enumerated.
        /// </summary>
        public virtual IEnumerable<To> Import(IEnumerable<From> from,ImportOptions importOptions)
        {
            Options = importOptions;
            foreach (var item in from)
            {
                yield return Import(item);
            }
        }

        public virtual IEnumerable<From> ReadCsv(string physicalPath,CsvOptions csvOptions)
        {
            using (var reader = new StreamReader(physicalPath, csvOptions.Encoding))
            using (var csv = new CsvReader(reader, CultureInfo.InvariantCulture))
            {
                // ToList reads every row before the reader is disposed, so callers never enumerate
                // a closed stream.
                return csv.GetRecords<From>().ToList();
            }
        }
    }
}
