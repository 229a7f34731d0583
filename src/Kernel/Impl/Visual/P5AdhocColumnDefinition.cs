/*
 * Describes one grid column, which either fills the available width or has a fixed width, with a
 * minimum width in both cases.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class P5AdhocColumnDefinition {

        private int minWidth;
        /// <summary>
        /// This starts true, so a column made with the parameterless constructor fills. Its width
        /// stays an empty AdhocSize, which the serializer does not write.
        /// </summary>
        private bool fillHorizontal = true;
        private AdhocSize width = new AdhocSize();

        public P5AdhocColumnDefinition() {
        }

        /// <summary>
        /// Creates a fixed column and clears fillHorizontal. For example, width w with minWidth 30
        /// gives a non-filling column with a minimum of 30.
        /// </summary>
        public P5AdhocColumnDefinition(AdhocSize width, int minWidth) {
            fillHorizontal = false;
            this.width = width;
            this.minWidth = minWidth;
        }

        public bool IsFillHorizontal() {
            return fillHorizontal;
        }

        public void SetFillHorizontal(bool fillHorizontal) {
            this.fillHorizontal = fillHorizontal;
        }

        public AdhocSize GetWidth() {
            return width;
        }

        public void SetWidth(AdhocSize width) {
            this.width = width;
        }

        public int GetMinWidth() {
            return minWidth;
        }

        public void SetMinWidth(int minWidth) {
            this.minWidth = minWidth;
        }

    }

}
