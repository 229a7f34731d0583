/*
 * Selector frame whose type is fixed to aftTabControl at construction; it adds nothing else.
 */
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocTabControl : AdhocSelector
    {
        public P5AdhocTabControl(P5AdhocContainer owner) :
            base(owner, AdhocFrameType.aftTabControl)
        {
        }
    }
}
