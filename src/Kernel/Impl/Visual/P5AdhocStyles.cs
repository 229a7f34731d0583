/*
 * A collection of P5AdhocStyle with no members of its own.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocStyles : P5AdhocCollection<P5AdhocStyle>
    {
        public P5AdhocStyles()
        {
        }
    }
}
