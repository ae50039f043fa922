/*
 * Extends Product with two optional fields for the import feed.
 */
using Elvavex.Shop.Models;

namespace Elvavex.ImportLib.Models;

public class CustomProduct:Product
{
    public string? ImportFeed { get; set; }

    public string? ImportFeedId { get; set; }
}
