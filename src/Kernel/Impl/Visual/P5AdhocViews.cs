using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    /// <summary>
    /// Represents collection of P5AdhocView
    /// </summary>
    public sealed class P5AdhocViews:P5AdhocCollection<P5AdhocView>
    {
    }
}
