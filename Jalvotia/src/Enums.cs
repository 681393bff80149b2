namespace Jalvotia
{
    /// <summary>
    /// Draco encoding speeds (0 compresses best, 10 is the fastest).
    /// </summary>
    public enum CompressionLimit
    {
        baseline = 3
    }
}

namespace JalvotiaSWsrc
{
    /// <summary>
    /// The decimals a vertex of that kind is rounded to.
    /// </summary>
    public enum cVertexType
    {
        Position = 6
    }
}
