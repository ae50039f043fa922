/*
 * Holds the text encoding used to read CSV files, UTF-8 by default.
 */
using System.Text;

namespace Elvavex.ImportLib.Models
{
    public class CsvOptions
    {
        public Encoding Encoding { get; set; }=Encoding.UTF8;
    }
}
