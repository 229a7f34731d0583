/*
 * Shared fallback visual data, the last layer AdhocStyleManager applies. Only backgrounds get
 * values here: white (255, 255, 255) for the grid, the frame body and the frame caption. Every
 * other slot keeps what a new instance holds. The getters return the shared instances themselves,
 * so changes made through them reach every later style computation.
 */
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    public sealed class DefaultVisualData
    {
        #region Static Fields

        public static readonly DefaultVisualData INST = new DefaultVisualData();

        #endregion

        #region Fields

        private AdhocGridVisualData gridVisualData = new AdhocGridVisualData();
        private AdhocFrameVisualData frameVisualData = new AdhocFrameVisualData();

        #endregion
        
        #region Constructors

        private DefaultVisualData()
        {
            //For grid.
            gridVisualData.SetBackgroundColor(new AdhocColor(255, 255, 255));
            
            //For Frame.
            frameVisualData.SetBodyBackgroundColor(new AdhocColor(255, 255, 255));
            frameVisualData.SetCaptionBackgroundColor(new AdhocColor(255, 255, 255));
        }

        #endregion

        #region Public Methods

        public AdhocGridVisualData GetGridVisualData()
        {
            return gridVisualData;
        }

        public AdhocFrameVisualData GetFrameVisualData()
        {
            return frameVisualData;
        }

        #endregion
    }
}
