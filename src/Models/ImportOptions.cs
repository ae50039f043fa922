/*
 * Carries the SaveData switch that ImportBase.Options holds during an import.
 */
namespace Elvavex.ImportLib.Models;

public class ImportOptions
{
    public bool SaveData { get; set; }
}
