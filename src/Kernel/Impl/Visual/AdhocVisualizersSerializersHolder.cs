/*
 * Keeps the single shared registry of visualizer serializers and deserializers, reached through
 * INST. The private constructor registers eight serializer and deserializer pairs. GetSerializer
 * and GetDeSerializer return the first registered entry whose IsMyVisualizer or IsMyXml test
 * accepts the visualizer or element. When none accepts it, they report an error through
 * AdhocError.Throw. Both lookups scan in registration order, so if two entries accept the same
 * input, the earlier one is chosen.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocVisualizersSerializersHolder {

        /// <summary>
        /// This instance is created once, when the class is first used, and every caller shares its
        /// lists.
        /// </summary>
        public readonly static AdhocVisualizersSerializersHolder INST = new AdhocVisualizersSerializersHolder();

        /// <summary>
        /// Serializers and deserializers live in separate lists and are matched independently, so a
        /// pair registered together need not agree on which inputs they accept.
        /// </summary>
        private List<IAdhocVisualizerSerializer> serializers = new List<IAdhocVisualizerSerializer>();
        private List<IAdhocVisualizerDeSerializer> deSerializers = new List<IAdhocVisualizerDeSerializer>();

        private AdhocVisualizersSerializersHolder() {
            RegisterSerializer(new AdhocHtmlTextVisualizerSerializer());
            RegisterDeSerializer(new AdhocHtmlTextVisualizerDeSerializer());
            RegisterSerializer(new AdhocFusionChartVisualizerSerializer());
            RegisterDeSerializer(new AdhocFusionChartVisualizerDeSerializer());
            RegisterSerializer(new FlashMapVisualizerSerializer());
            RegisterDeSerializer(new FlashMapVisualizerDeSerializer());
            RegisterSerializer(new AdhocComboBoxVisualizerSerializer());
            RegisterDeSerializer(new AdhocComboBoxVisualizerDeSerializer());
            RegisterSerializer(new SimpleTabsVisualizerSerializer());
            RegisterDeSerializer(new SimpleTabsVisualizerDeSerializer());
            RegisterSerializer(new AdhocTableVisualizerSerializer());
            RegisterDeSerializer(new AdhocTableVisualizerDeSerializer());
            RegisterSerializer(new P5ExpressReportVisualizerSerializer());
            RegisterDeSerializer(new P5ExpressReportVisualizerDeSerializer());
            RegisterSerializer(new P5ProceduralReportVisualizerSerializer());
            RegisterDeSerializer(new P5ProceduralReportVisualizerDeSerializer());
        }

        /// <summary>
        /// Entries are appended at the end, so one added later is chosen only for inputs that no
        /// built-in entry already accepts.
        /// </summary>
        public void RegisterSerializer(IAdhocVisualizerSerializer serializer) {
            serializers.Add(serializer);
        }

        public void RegisterDeSerializer(IAdhocVisualizerDeSerializer deSerializer) {
            deSerializers.Add(deSerializer);
        }

        public IAdhocVisualizerSerializer GetSerializer(AdhocVisualizer visualizer) {
            IAdhocVisualizerSerializer serializer = P5Enumerable.FirstOrDefault(serializers,
                delegate(IAdhocVisualizerSerializer s) {
                    return s.IsMyVisualizer(visualizer);
                }
            );
            if (serializer == null) {
                // The error names the runtime type of the visualizer that no serializer accepted.
                AdhocError.Throw("No serializer for", visualizer.GetType().Name);
            }
            return serializer;
        }

        public IAdhocVisualizerDeSerializer GetDeSerializer(XmlElement xml) {
            IAdhocVisualizerDeSerializer deSerializer = P5Enumerable.FirstOrDefault(deSerializers,
                delegate(IAdhocVisualizerDeSerializer d) {
                    return d.IsMyXml(xml);
                }
            );
            if (deSerializer == null) {
                // The error names the element that no deserializer claimed.
                AdhocError.Throw("No deserializer for", xml.Name);
            }
            return deSerializer;
        }

    }

}
