using System;

namespace SeismicLog.Graphing {
    /// <summary>
    /// A region of a graph as a graph context names it (IGraphContext.Region, ParentRegion).
    /// </summary>
    public interface IGraphRegion {
    }
    /// <summary>
    /// A graph header as a graph context names it (IGraphContext.Header).
    /// </summary>
    public interface IGraphHeader {
    }
    /// <summary>
    /// The arguments of GraphContextEventHandler.
    /// </summary>
    public class GraphContextEventArgs : EventArgs {
    }
}
