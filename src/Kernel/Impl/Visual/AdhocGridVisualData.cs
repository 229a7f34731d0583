/*
 * Holds a grid's background color and image, plus two fixed-size arrays of resource slots with
 * C_COUNT and L_COUNT entries. Every value starts as null, and unset slots are skipped when
 * serialized.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocGridVisualData {

        public const int C_COUNT = 13;
        public const int L_COUNT = 6;

        private AdhocColor backgroundColor;
        private AdhocResource backgroundImage;
        /// <summary>
        /// Valid indexes run from 0 to C_COUNT - 1, and any other index throws
        /// IndexOutOfRangeException from the array access. The serializer writes slot 0 as C1.
        /// </summary>
        private AdhocResource[] c = new AdhocResource[C_COUNT];
        /// <summary>
        /// The same rule applies with L_COUNT: valid indexes are 0 to 5, serialized as L1 to L6.
        /// </summary>
        private AdhocResource[] l = new AdhocResource[L_COUNT];

        public AdhocColor GetBackgroundColor() {
            return backgroundColor;
        }

        public void SetBackgroundColor(AdhocColor backgroundColor) {
            this.backgroundColor = backgroundColor;
        }

        public AdhocResource GetBackgroundImage() {
            return backgroundImage;
        }

        public void SetBackgroundImage(AdhocResource backgroundImage) {
            this.backgroundImage = backgroundImage;
        }

        public AdhocResource GetC(int index) {
            return c[index];
        }

        public void SetC(int index, AdhocResource c) {
            this.c[index] = c;
        }

        public AdhocResource GetL(int index) {
            return l[index];
        }

        public void SetL(int index, AdhocResource l) {
            this.l[index] = l;
        }

    }

}
