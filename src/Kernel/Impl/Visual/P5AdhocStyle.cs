/*
 * A named style that holds object styles. GetObjectVisualData returns the typed visual data of the
 * first object style whose AppliedTo value matches the one requested.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocStyle : P5AdhocNamedItem
    {
        private P5AdhocCollection<P5AdhocObjectStyle> objectStyles = new P5AdhocCollection<P5AdhocObjectStyle>();

        public P5AdhocStyle()
        {
        }

        public P5AdhocCollection<P5AdhocObjectStyle> GetObjectStyles()
        {
            return objectStyles;
        }

        public void SetObjectStyles(P5AdhocCollection<P5AdhocObjectStyle> objectStyles)
        {
            // Replaces the collection reference. Later changes to the passed collection are seen
            // by this style.
            this.objectStyles = objectStyles;
        }

        public T GetObjectVisualData<T>(StyleAppliedTo appliedTo) where T : class, new()
        {
            foreach (P5AdhocObjectStyle objectStyle in GetObjectStyles())
            {
                // The first match in collection order wins. If nothing matches, the result is
                // null. The match is cast with "as" to P5AdhocObjectStyleExt<T>, so T must be that
                // object style's visual data type.
                if (objectStyle.GetAppliedTo() == appliedTo)
                    return (objectStyle as P5AdhocObjectStyleExt<T>).GetVisualData();
            }
            return null;
        }
    }
}
