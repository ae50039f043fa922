// Stand-in for the platform's shop product, which can't be had.
namespace Elvavex.Shop.Models;

public class Product : Contents.ContentBase { }
