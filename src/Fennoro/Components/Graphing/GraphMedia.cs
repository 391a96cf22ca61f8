namespace Fennoro.Components.Graphing
{
    /// <summary>
    /// Base of everything drawn over a graph's lines rather than from its data.
    /// </summary>
    public abstract class GraphMedia
    {
    }
}
