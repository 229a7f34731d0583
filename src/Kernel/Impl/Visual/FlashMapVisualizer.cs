/*
 * Models a map visualizer that carries a top-base resource, a current region id and a
 * FlashMapVisualizerData, and moves it to and from XML. Serializing writes a FlashMapVisualizer
 * child with the common visualizer content, a TopoBase URI attribute when a top base is set, and
 * the data's attributes on that same child. Deserializing cannot look the resource up straight
 * away, so it queues a resolver in the unresolved-references list. The top base is set only when a
 * caller later runs ResolveReference with a references holder.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils.Strings;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class FlashMapVisualizer : AdhocVisualizer
    {
        public FlashMapVisualizer(P5AdhocFrame frame)
            : base(frame)
        {
        }

        private AdhocResource topBase;
        /// <summary>
        /// Not written by FlashMapVisualizerSerializer; AdhocMapFrameSerializer stores it as an
        /// attribute on the enclosing Map element instead.
        /// </summary>
        private int currentRegionId;
        /// <summary>
        /// Starts as an empty data object, so GetData returns non-null unless SetData was given
        /// null. The deserializer fills this instance in place.
        /// </summary>
        private FlashMapVisualizerData data = new FlashMapVisualizerData();

        public AdhocResource GetTopBase()
        {
            return topBase;
        }

        public void SetTopBase(AdhocResource topBase)
        {
            this.topBase = topBase;
        }

        public FlashMapVisualizerData GetData()
        {
            return data;
        }

        public void SetData(FlashMapVisualizerData data)
        {
            this.data = data;
        }

        public int GetCurrentRegionId()
        {
            return currentRegionId;
        }

        public void SetCurrentRegionId(int currentRegionId)
        {
            this.currentRegionId = currentRegionId;
        }
    }

    public sealed class FlashMapVisualizerSerializer : IAdhocVisualizerSerializer
    {
        public Boolean IsMyVisualizer(AdhocVisualizer visualizer)
        {
            return visualizer is FlashMapVisualizer;
        }

        public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            // Callers are expected to pick this serializer through IsMyVisualizer first; any other
            // visualizer type makes this cast throw InvalidCastException.
            FlashMapVisualizer flashMap = (FlashMapVisualizer)visualizer;

            XmlBuilder x = new XmlBuilder(xml);
            x.CreateChild("FlashMapVisualizer");
            new AdhocCommonVisualizerSerializer().Serialize(flashMap, x.GetCurrentElement(), verifyReferences);
            if (flashMap.GetTopBase() != null)
            {
                // Each written resource URI is paired with a VerifyResourceRef for the same
                // resource in verifyReferences.
                x.CreateAttr("TopoBase", new AdhocResourceUri(flashMap.GetTopBase()).ToString());
                verifyReferences.Add(new VerifyResourceRef(flashMap.GetTopBase()));
            }

            // The builder's current element is still the FlashMapVisualizer child, so the Pattern
            // attribute lands on that element rather than on a new child.
            new FlashMapVisualizerDataSerializer().Serialize(flashMap.GetData(), x.GetCurrentElement(), verifyReferences);
            return x.GetCurrentElement();
        }
    }

    public sealed class FlashMapVisualizerDeSerializer : IAdhocVisualizerDeSerializer
    {
        public Boolean IsMyXml(XmlElement xml)
        {
            return xml.Name == "FlashMapVisualizer";
        }

        private sealed class ResolveTopBaseRef : IAdhocReferenceResolver
        {
            private FlashMapVisualizer flashMap;
            private AdhocUri topBaseUri;

            public ResolveTopBaseRef(FlashMapVisualizer flashMap, String topBaseUri)
            {
                this.flashMap = flashMap;
                this.topBaseUri = AdhocUri.Parse(topBaseUri);
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                // The URI is looked up as a binary resource; when nothing is found, the failure
                // goes to AdhocError.Throw with the URI text.
                AdhocResource resource = referencesHolder.FindResource(topBaseUri, AdhocResourceType.astBinary);
                if (resource == null)
                {
                    AdhocError.Throw("Can not resolve reference to resource:", topBaseUri.ToString());
                }
                flashMap.SetTopBase(resource);
            }
        }

        public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            FlashMapVisualizer flashMap = new FlashMapVisualizer(frame);
            new AdhocCommonVisualizerDeSerializer().DeSerialize(flashMap, xml, unresolvedReferences);
            // The data deserializer only queues its own resolver, so the relative order of the
            // pattern and top-base resolvers in the list follows the order of these calls.
            new FlashMapVisualizerDataDeSerializer().DeSerialize(flashMap.GetData(), xml, unresolvedReferences);
            XmlBrowser xb = new XmlBrowser(xml);
            if (xb.IsAttrExists("TopoBase"))
            {
                unresolvedReferences.Add(new ResolveTopBaseRef(flashMap, xb.GetAttrValue("TopoBase")));
            }
            
            return flashMap;
        }
    }
}
