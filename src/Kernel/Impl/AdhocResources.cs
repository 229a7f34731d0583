/*
 * Collection of AdhocResource items, with all behavior inherited from P5AdhocCollection.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocResources : P5AdhocCollection<AdhocResource>
    {
        public AdhocResources()
            : base()
        {
        }
    }
}
