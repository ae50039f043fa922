// Stand-in for the platform's category tree node, which can't be had.
namespace Elvavex.WebModules.Models;

public class Tree { }
