/*
 * Provides named object styles tied to a StyleAppliedTo kind, and their XML form as an ObjectStyle
 * element. P5StyleAppliedTo converts the kind to and from the AppliedTo attribute text. The
 * generic style serializer and deserializer handle the name and AppliedTo, then delegate the
 * style's visual data to AdhocVisualDataSerializersHolder, which works on the same element.
 * P5AdhocObjectStyleSerializersHolder keeps one shared list of each and returns the first entry
 * that accepts a style or an element, so deserializers are effectively chosen by the AppliedTo
 * value.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Utils.Xml;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public static class P5StyleAppliedTo
	{
		/// <summary>
		/// A kind with no case goes to AdhocError.Throw; the null after that call is returned only
		/// if the call comes back.
		/// </summary>
		public static String ToStr(StyleAppliedTo appliedTo)
		{
			switch (appliedTo)
			{
				case StyleAppliedTo.satGrid:
					return "Grid";
				case StyleAppliedTo.satFrame:
					return "Frame";
				case StyleAppliedTo.satHtmlTextVisualizer:
					return "HtmlTextVisualizer";
				case StyleAppliedTo.satFusionChartVisualizer:
					return "FusionChartVisualizer";
                case StyleAppliedTo.satFlashMapVisualizer:
                    return "FlashMapVisualizer";
				default:
					AdhocError.Throw("Bad AppliedTo value", appliedTo.ToString()); return null;
			}
		}

		/// <summary>
		/// Matches exactly and case-sensitively the strings ToStr produces, so ToStr followed by
		/// Parse returns the same kind for all five listed values. Any other text, such as "grid",
		/// goes to AdhocError.Throw, and satGrid is returned only if that call comes back.
		/// </summary>
		public static StyleAppliedTo Parse(String s)
		{
			switch (s)
			{
				case "Grid":
					return StyleAppliedTo.satGrid;
				case "Frame":
					return StyleAppliedTo.satFrame;
				case "HtmlTextVisualizer":
					return StyleAppliedTo.satHtmlTextVisualizer;
				case "FusionChartVisualizer":
					return StyleAppliedTo.satFusionChartVisualizer;
                case "FlashMapVisualizer":
                    return StyleAppliedTo.satFlashMapVisualizer;
				default:
					AdhocError.Throw("Bad AppliedTo value", s);
					return StyleAppliedTo.satGrid;
			}
		}
	}

	public class P5AdhocObjectStyle : P5AdhocNamedItem
	{
		private StyleAppliedTo appliedTo;

		public P5AdhocObjectStyle(StyleAppliedTo appliedTo)
		{
			this.appliedTo = appliedTo;
		}

		public StyleAppliedTo GetAppliedTo()
		{
			return appliedTo;
		}
	}

	/// <summary>
	/// VisualData must be a class with a parameterless constructor, so each style starts with its
	/// own newly created, non-null visual data object.
	/// </summary>
	public class P5AdhocObjectStyleExt<VisualData> : P5AdhocObjectStyle
		where VisualData : class, new()
	{
		private VisualData visualData = new VisualData();

		public P5AdhocObjectStyleExt(StyleAppliedTo appliedTo)
			: base(appliedTo)
		{
		}

		public VisualData GetVisualData()
		{
			return visualData;
		}

		public void SetVisualData(VisualData visualData)
		{
			this.visualData = visualData;
		}
	}

	public sealed class P5AdhocObjectStyleSerializer<Style, VisualData> : IAdhocObjectStyleSerializer
		where Style : P5AdhocObjectStyleExt<VisualData>
		where VisualData : class, new()
	{
		public Boolean IsMyObjectStyle(P5AdhocObjectStyle style)
		{
			return style is Style;
		}

		public XmlElement Serialize(P5AdhocObjectStyle style, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
		{
			Style objStyle = (Style)style;
			XmlBuilder xmlBuilder = new XmlBuilder(xml);
			xmlBuilder.CreateChild("ObjectStyle");
			new AdhocNamedItemSerializer().Serialize(objStyle, xmlBuilder.GetCurrentElement());
			// The visual data serializer is looked up by the runtime type of the data object and
			// writes onto the ObjectStyle element itself.
			xmlBuilder.CreateAttr("AppliedTo", P5StyleAppliedTo.ToStr(objStyle.GetAppliedTo()));
			AdhocVisualDataSerializersHolder.INST.GetSerializer(objStyle.GetVisualData()).Serialize(objStyle.GetVisualData(), xmlBuilder.GetCurrentElement(), verifyReferences);
			return xmlBuilder.GetCurrentElement();
		}
	}

	public sealed class P5AdhocObjectStyleDeSerializer<Style, VisualData> : IAdhocObjectStyleDeSerializer
		where Style : P5AdhocObjectStyleExt<VisualData>, new()
		where VisualData : class, new()
	{
		private StyleAppliedTo appliedTo;

		public P5AdhocObjectStyleDeSerializer(StyleAppliedTo appliedTo)
		{
			this.appliedTo = appliedTo;
		}

		public Boolean IsMyXml(XmlElement xml)
		{
			XmlBrowser browser = new XmlBrowser(xml);
			// An AppliedTo containing a dot is rejected before it reaches Parse. Otherwise Parse
			// runs for each registered deserializer in turn until one matches, so an unknown value
			// such as "Chart" reaches AdhocError.Throw at the first generic deserializer checked.
			if (Dorlalix.P5.Utils.Strings.P5StringUtils.Contains(browser.GetAttrValue("AppliedTo"),'.')) return false;
			return P5StyleAppliedTo.Parse(browser.GetAttrValue("AppliedTo")) == appliedTo;
		}

		public P5AdhocObjectStyle DeSerialize(XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
		{
			// Style needs a parameterless constructor. The kind comes from that constructor, not
			// from the XML; IsMyXml has already checked that the two agree.
			Style style = new Style();
			new AdhocNamedItemDeSerializer().DeSerialize(style, xml);
			// The deserializer is chosen by the fresh visual data object the style created, and it
			// fills that object in place.
			AdhocVisualDataSerializersHolder.INST.GetDeSerializer(style.GetVisualData()).DeSerialize(style.GetVisualData(), xml, unresolvedReferences);
			return style;
		}

	}

	public sealed class P5AdhocObjectStyleSerializersHolder
	{
		public static readonly P5AdhocObjectStyleSerializersHolder INST = new P5AdhocObjectStyleSerializersHolder();

		private List<IAdhocObjectStyleSerializer> serializers = new List<IAdhocObjectStyleSerializer>();
		private List<IAdhocObjectStyleDeSerializer> deSerializers = new List<IAdhocObjectStyleDeSerializer>();

		private P5AdhocObjectStyleSerializersHolder()
		{
			// Serializers match by style type and deserializers by the kind passed here, so each
			// pair must name the same style and data types and give the kind that style's
			// constructor sets.
			RegisterSerializer(new P5AdhocObjectStyleSerializer<P5AdhocGridStyle, AdhocGridVisualData>());
			RegisterDeSerializer(new P5AdhocObjectStyleDeSerializer<P5AdhocGridStyle, AdhocGridVisualData>(StyleAppliedTo.satGrid));
			RegisterSerializer(new P5AdhocObjectStyleSerializer<P5AdhocFrameStyle, AdhocFrameVisualData>());
			RegisterDeSerializer(new P5AdhocObjectStyleDeSerializer<P5AdhocFrameStyle, AdhocFrameVisualData>(StyleAppliedTo.satFrame));
			RegisterSerializer(new P5AdhocObjectStyleSerializer<P5AdhocHtmlTextVisualizerStyle, AdhocHtmlTextVisualizerData>());
			RegisterDeSerializer(new P5AdhocObjectStyleDeSerializer<P5AdhocHtmlTextVisualizerStyle, AdhocHtmlTextVisualizerData>(StyleAppliedTo.satHtmlTextVisualizer));

			// The fusion chart pair uses its own classes instead of the generic ones.
			RegisterSerializer(new FusionChartVisualizerStyleSerializer());
			RegisterDeSerializer(new FusionChartVisualizersStyleDeSerializer());

			RegisterSerializer(new P5AdhocObjectStyleSerializer<FlashMapVisualizerStyle, FlashMapVisualizerData>());
			RegisterDeSerializer(new P5AdhocObjectStyleDeSerializer<FlashMapVisualizerStyle, FlashMapVisualizerData>(StyleAppliedTo.satFlashMapVisualizer));
		}

		public void RegisterSerializer(IAdhocObjectStyleSerializer serializer)
		{
			serializers.Add(serializer);
		}

		public void RegisterDeSerializer(IAdhocObjectStyleDeSerializer deSerializer)
		{
			deSerializers.Add(deSerializer);
		}

		public IAdhocObjectStyleSerializer GetSerializer(P5AdhocObjectStyle objectStyle)
		{
			// Scans in registration order; with no match, the failure goes to AdhocError.Throw
			// with the style's runtime type name.
			IAdhocObjectStyleSerializer serializer = P5Enumerable.FirstOrDefault(serializers, (s) => s.IsMyObjectStyle(objectStyle));
			if (serializer == null)
			{
				AdhocError.Throw("No serializer for", objectStyle.GetType().Name);
			}
			return serializer;
		}

		public IAdhocObjectStyleDeSerializer GetDeSerializer(XmlElement xml)
		{
			// The generic deserializers test the AppliedTo attribute, so the element passed here
			// must be the ObjectStyle element itself.
			IAdhocObjectStyleDeSerializer deSerializer = P5Enumerable.FirstOrDefault(deSerializers, s => s.IsMyXml(xml));
			if (deSerializer == null)
			{
				AdhocError.Throw("No deserializer for", xml.Name);
			}
			return deSerializer;
		}
	}
}
