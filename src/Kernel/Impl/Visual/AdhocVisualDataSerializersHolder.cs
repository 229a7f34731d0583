/*
 * Keeps one shared registry of serializers and deserializers for visual data objects, filled in
 * the private constructor with grid, frame, text/HTML and flash-map pairs. Each lookup scans its
 * list in registration order and returns the first entry whose IsMyData accepts the object. If two
 * entries match, the one registered earlier wins.
 */
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocVisualDataSerializersHolder
	{
		public static readonly AdhocVisualDataSerializersHolder INST = new AdhocVisualDataSerializersHolder();

		private List<IAdhocVisualDataSerializer> serializers = new List<IAdhocVisualDataSerializer>();
		private List<IAdhocVisualDataDeSerializer> deSerializers = new List<IAdhocVisualDataDeSerializer>();

		private AdhocVisualDataSerializersHolder()
		{
			RegisterSerializer(new AdhocGridVisualDataSerializer());
			RegisterDeSerializer(new AdhocGridVisualDataDeSerializer());

			RegisterSerializer(new AdhocFrameVisualDataSerializer());
			RegisterDeSerializer(new AdhocFrameVisualDataDeSerializer());

			RegisterSerializer(new AdhocTextHtmlVisualizerDataSerializer());
			RegisterDeSerializer(new AdhocTextVisualizerDataDeSerializer());

            RegisterSerializer(new FlashMapVisualizerDataSerializer());
            RegisterDeSerializer(new FlashMapVisualizerDataDeSerializer());
		}

		public void RegisterSerializer(IAdhocVisualDataSerializer serializer)
		{
			serializers.Add(serializer);
		}

		public IAdhocVisualDataSerializer GetSerializer(object data)
		{
			// With no match, the failure goes to AdhocError.Throw with the runtime type name,
			// which requires data to be non-null.
			IAdhocVisualDataSerializer serializer = P5Enumerable.FirstOrDefault(serializers, s => s.IsMyData(data));
			if (serializer == null)
			{
				AdhocError.Throw("No serializer for", data.GetType().Name);
			}
			return serializer;
		}

		public void RegisterDeSerializer(IAdhocVisualDataDeSerializer deSerializer)
		{
			deSerializers.Add(deSerializer);
		}

		public IAdhocVisualDataDeSerializer GetDeSerializer(object data)
		{
			// Deserializers are also chosen by the data object they will fill, not by the XML
			// element.
			IAdhocVisualDataDeSerializer deSerializer = P5Enumerable.FirstOrDefault(deSerializers, (s) => s.IsMyData(data));
			if (deSerializer == null)
			{
				AdhocError.Throw("No deserializer for", data.GetType().Name);
			}
			return deSerializer;
		}


	}
}
