/*
 * Holds the state of one report frame: its type, caption settings, header flag, visualizer, visual
 * data, inner margin, data source and the binding of data-source parameters. Most members are
 * plain get and set pairs. The one link between fields is that setting the data source also hands
 * it to the current parameter binding.
 */
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public class P5AdhocFrame : P5AdhocVisualItem
    {
        private AdhocFrameType frameType;
        private bool complexCaption;
        private string caption;
        private string subCaption;
        private bool showHeader;
        private AdhocVisualizer visualizer;
        /// <summary>
        /// visualData, dataSourceParamsBinding and innerMargin start as fresh objects, so they are
        /// non-null until a setter replaces them. caption, subCaption, visualizer and dataSource
        /// start null.
        /// </summary>
        private AdhocFrameVisualData visualData = new AdhocFrameVisualData();
        private AdhocDataSourceParamsBinding dataSourceParamsBinding = new AdhocDataSourceParamsBinding();
        private P5AdhocDataSource dataSource;
        private AdhocMargin innerMargin = new AdhocMargin();

        /// <summary>
        /// A frame created without a type is a text frame; deserializers that need another type
        /// call SetFrameType afterwards.
        /// </summary>
        public P5AdhocFrame(P5AdhocContainer owner)
            : this(owner, AdhocFrameType.aftText)
        { }

        public P5AdhocFrame(P5AdhocContainer owner, AdhocFrameType frameType)
            : base(owner)
        {
            this.frameType = frameType;
        }

        public AdhocFrameType GetFrameType()
        {
            return frameType;
        }

        public void SetFrameType(AdhocFrameType frameType)
        {
            this.frameType = frameType;
        }

        public bool IsComplexCaption()
        {
            return complexCaption;
        }

        public void SetComplexCaption(bool complexCaption)
        {
            this.complexCaption = complexCaption;
        }

        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string caption)
        {
            this.caption = caption;
        }

        public string GetSubCaption()
        {
            return subCaption;
        }

        public void SetSubCaption(string subCaption)
        {
            this.subCaption = subCaption;
        }

        public bool IsShowHeader()
        {
            return showHeader;
        }

        public void SetShowHeader(bool showHeader)
        {
            this.showHeader = showHeader;
        }

        public P5AdhocDataSource GetDataSource()
        {
            return dataSource;
        }

        public void SetDataSource(P5AdhocDataSource dataSource)
        {
            this.dataSource = dataSource;
            // Keeps the binding pointed at the same source as the frame; passing null hands null
            // to both.
            this.dataSourceParamsBinding.SetDataSource(dataSource);
        }

        public AdhocVisualizer GetVisualizer()
        {
            return visualizer;
        }

        public void SetVisualizer(AdhocVisualizer visualizer)
        {
            this.visualizer = visualizer;
        }

        public AdhocFrameVisualData GetVisualData()
        {
            return visualData;
        }

        public void SetVisualData(AdhocFrameVisualData visualData)
        {
            this.visualData = visualData;
        }

        public AdhocMargin GetInnerMargin()
        {
            return innerMargin;
        }

        public void SetInnerMargin(AdhocMargin innerMargin)
        {
            this.innerMargin = innerMargin;
        }

        public AdhocDataSourceParamsBinding GetDataSourceParamsBinding()
        {
            return dataSourceParamsBinding;
        }

        /// <summary>
        /// Replacing the binding does not copy the current data source into it, so call
        /// SetDataSourceParamsBinding before SetDataSource when both change.
        /// </summary>
        public void SetDataSourceParamsBinding(AdhocDataSourceParamsBinding dataSourceParamsBinding)
        {
            this.dataSourceParamsBinding = dataSourceParamsBinding;
        }
    }
}
