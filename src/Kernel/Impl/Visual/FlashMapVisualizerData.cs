/*
 * Holds the single pattern resource of a flash map and maps it to a Pattern attribute. The
 * serializer writes that attribute, plus a VerifyResourceRef, only when a pattern is set, and it
 * writes onto the element it is given rather than opening a child. The deserializer queues a
 * PatternRefResolve, which later looks the URI up as a text resource and sets the pattern. Until
 * references are resolved, a freshly read data object has no pattern.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils.Strings;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class FlashMapVisualizerData
    {
        /// <summary>
        /// Null means no pattern; in that case the serializer writes nothing.
        /// </summary>
        private AdhocResource pattern;

        public FlashMapVisualizerData()
        {
        }

        public AdhocResource GetPattern()
        {
            return pattern;
        }

        public void SetPattern(AdhocResource pattern)
        {
            this.pattern = pattern;
        }
    }

    public sealed class FlashMapVisualizerDataSerializer : IAdhocVisualDataSerializer
    {
        public Boolean IsMyData(Object data)
        {
            return data is FlashMapVisualizerData;
        }

        public void Serialize(Object data, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            FlashMapVisualizerData visualData = (FlashMapVisualizerData)data;
            // The builder is only used for CreateAttr here, so its current element stays xml
            // itself.
            XmlBuilder x = new XmlBuilder(xml);
            if (visualData.GetPattern() != null)
            {
                x.CreateAttr("Pattern", new AdhocResourceUri(visualData.GetPattern()).ToString());
                verifyReferences.Add(new VerifyResourceRef(visualData.GetPattern()));
            }
        }
    }
    public sealed class FlashMapVisualizerDataDeSerializer : IAdhocVisualDataDeSerializer
    {
        public Boolean IsMyData(Object data)
        {
            return data is FlashMapVisualizerData;
        }

        private sealed class PatternRefResolve : IAdhocReferenceResolver
        {
            FlashMapVisualizerData data;
            AdhocUri patternUri;

            public PatternRefResolve(FlashMapVisualizerData data, String patternUri)
            {
                this.data = data;
                this.patternUri = AdhocUri.Parse(patternUri);
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                // Looks the URI up as a text resource; when nothing is found, the failure goes to
                // AdhocError.Throw with the URI text.
                AdhocResource resource = referencesHolder.FindResource(patternUri, AdhocResourceType.astText);
                if (resource == null)
                {
                    AdhocError.Throw("Can not resolve reference to resource:", patternUri.ToString());
                }
                data.SetPattern(resource);
            }
        }

        public void DeSerialize(Object data, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            FlashMapVisualizerData visualData = (FlashMapVisualizerData)data;
            XmlBrowser xb = new XmlBrowser(xml);

            // Without a Pattern attribute no resolver is queued, and the pattern the object
            // already had is left as it was.
            if (xb.IsAttrExists("Pattern"))
            {
                unresolvedReferences.Add(new PatternRefResolve(visualData, xb.GetAttrValue("Pattern")));              
            }
        }
    }
}
