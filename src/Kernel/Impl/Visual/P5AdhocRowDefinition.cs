/*
 * Describes one grid row, which either fills the available height or has a fixed height, with a
 * minimum height in both cases.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class P5AdhocRowDefinition {

        private int minHeight;
        /// <summary>
        /// This starts true, so the parameterless constructor gives a filling row whose empty
        /// height AdhocRowSerializer does not write.
        /// </summary>
        private bool fillVertical = true;
        private AdhocSize height = new AdhocSize();

        public P5AdhocRowDefinition() {
        }

        /// <summary>
        /// Creates a fixed row and clears fillVertical. For example, height h with minHeight 20
        /// gives a non-filling row with a minimum of 20.
        /// </summary>
        public P5AdhocRowDefinition(AdhocSize height, int minHeight) {
            fillVertical = false;
            this.height = height;
            this.minHeight = minHeight;
        }

        public bool IsFillVertical() {
            return fillVertical;
        }

        public void SetFillVertical(bool fillVertical) {
            this.fillVertical = fillVertical;
        }

        public AdhocSize GetHeight() {
            return height;
        }

        public void SetHeight(AdhocSize height) {
            this.height = height;
        }

        public int GetMinHeight() {
            return minHeight;
        }

        public void SetMinHeight(int minHeight) {
            this.minHeight = minHeight;
        }

    }

}
