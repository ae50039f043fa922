// Stand-in for the platform's content base type, which can't be had.
namespace Elvavex.Contents;

public class ContentBase { }
