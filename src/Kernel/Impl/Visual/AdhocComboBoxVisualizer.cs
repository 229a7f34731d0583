/*
 * Defines a combo-box visualizer that adds no state of its own beyond the base visualizer,
 * together with its XML round trip. The serializer appends a ComboBoxVisualizer child and fills it
 * with the common visualizer serializer. The deserializer is chosen by that element name and reads
 * the element back through the common deserializer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocComboBoxVisualizer : AdhocVisualizer
	{
		public AdhocComboBoxVisualizer(P5AdhocFrame frame)
			: base(frame)
		{
		}
	}

	public sealed class AdhocComboBoxVisualizerSerializer : IAdhocVisualizerSerializer
	{
		public Boolean IsMyVisualizer(AdhocVisualizer visualizer)
		{
			return visualizer is AdhocComboBoxVisualizer;
		}

		public XmlElement Serialize(AdhocVisualizer visualizer, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			XmlBuilder x = new XmlBuilder(xml);
			x.CreateChild("ComboBoxVisualizer");
			new AdhocCommonVisualizerSerializer().Serialize(visualizer, x.GetCurrentElement(), verifyReferences);
			// CreateChild pushed the new element onto the builder, so this returns the
			// ComboBoxVisualizer child, not the xml that was passed in.
			return x.GetCurrentElement();
		}
	}

	public sealed class AdhocComboBoxVisualizerDeSerializer : IAdhocVisualizerDeSerializer
	{
		public Boolean IsMyXml(XmlElement xml)
		{
			return xml.Name == "ComboBoxVisualizer";
		}

		public AdhocVisualizer DeSerialize(P5AdhocFrame frame, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			AdhocComboBoxVisualizer visualizer = new AdhocComboBoxVisualizer(frame);
		    new AdhocCommonVisualizerDeSerializer().DeSerialize(visualizer, xml, unresolvedReferences);
			return visualizer;
		}
	}
}
