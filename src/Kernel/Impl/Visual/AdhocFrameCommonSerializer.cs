/*
 * Writes a P5AdhocFrame into an existing XML element, mirroring AdhocFrameCommonDeSerializer:
 * attributes and caption, data source binding, visualizer, then parameters. Each step makes its
 * own XmlBuilder on the same element, so the four Serialize methods can also be called separately;
 * SerializeAll fixes their order in the output. Resources and references met on the way are added
 * to verifyReferences for later checking.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocFrameCommonSerializer
	{
		private List<IAdhocReferenceResolver> verifyReferences;
		private P5AdhocFrame adhocFrame;
		private string xmlPrefix;
		private P5AdhocVisualItemSerializer visualItemSerializer;
	
		public AdhocFrameCommonSerializer( P5AdhocFrame adhocFrame, string xmlPrefix, List<IAdhocReferenceResolver> verifyReferences )
		{
			this.verifyReferences = verifyReferences;
			this.adhocFrame = adhocFrame;
			this.xmlPrefix = xmlPrefix;
	
			visualItemSerializer = new P5AdhocVisualItemSerializer( adhocFrame, xmlPrefix, verifyReferences );
		}

		public void SerializeAll( XmlElement xml )
		{
			SerializeAttributes( xml );
			SerializeDS( xml );
			SerializeVisualizer( xml );
			SerializeParams( xml );
		}

		public void SerializeAttributes( XmlElement xml )
		{
			XmlBuilder xmlBuilder = new XmlBuilder( xml );
			visualItemSerializer.SerializeAttrs( xml );
		
			new AdhocFrameVisualDataSerializer().Serialize( adhocFrame.GetVisualData(), xml, verifyReferences );
			// ShowHeader is always written, as True or False from bool.ToString, whereas the
			// reader treats it as optional.
			xmlBuilder.CreateAttr( "ShowHeader", adhocFrame.IsShowHeader().ToString() );
		
			if (adhocFrame.IsComplexCaption())
			{
				// сериализация составного, двууровневого заголовка.
				xmlBuilder.CreateChild( xmlPrefix + ".Caption" );
				xmlBuilder.CreateChild( "Caption" );
				xmlBuilder.CreateAttrNotEmpty( "Text", adhocFrame.GetCaption() );
				xmlBuilder.CreateAttrNotEmpty( "SubText", adhocFrame.GetSubCaption() );
			
				// Two CloseBranch calls climb back from Caption and the prefixed property element
				// to the frame element, so later attributes land on the frame.
				xmlBuilder.CloseBranch();
				xmlBuilder.CloseBranch();
			}
			else
			{
				// сериализация простого, одноуровневого заголовка.
				xmlBuilder.CreateAttrNotEmpty( "Caption", adhocFrame.GetCaption() );
			}

			// Внутренний отступ. Задается всегда, даже если не отображается заголовок отчетной области.
			if ( adhocFrame.GetInnerMargin().IsNotEmpty() )
			{
				xmlBuilder.CreateAttr( "InnerMargin", adhocFrame.GetInnerMargin().ToString() );
			}
		}

		public void SerializeDS( XmlElement xml )
		{
			XmlBuilder xmlBuilder = new XmlBuilder( xml );

			// Without a data source nothing is written here, parameter binding included, and the
			// whole DataSourceBinding element is omitted.
			if (adhocFrame.GetDataSource() != null)
			{
				xmlBuilder.CreateChild( xmlPrefix + ".DataSourceBinding" );
				xmlBuilder.CreateChild( "DataSourceBinding" );
			
				xmlBuilder.CreateAttr( "DataSourceId", adhocFrame.GetDataSource().GetId() );

				if (adhocFrame.GetDataSourceParamsBinding() != null)
				{
					// сериализовать привязку параметров к источнику данных для текущей отчетной области.
					AdhocDataSourceParamsBindingSerializer dsbinding = new AdhocDataSourceParamsBindingSerializer( adhocFrame.GetDataSourceParamsBinding(), xmlPrefix, verifyReferences);
					// The parameter binding is written inside the DataSourceBinding element, where
					// the deserializer looks for it.
					dsbinding.Serialize( xmlBuilder.GetCurrentElement() );
				}
			
				xmlBuilder.CloseBranch();
				xmlBuilder.CloseBranch();
			}
		}

		public void SerializeVisualizer( XmlElement xml )
		{
			XmlBuilder xmlBuilder = new XmlBuilder( xml );
		
			// сериализовать визуализатор
			if ( adhocFrame.GetVisualizer() != null )
			{
				xmlBuilder.CreateChild( xmlPrefix + ".Visualizer" );
			
				IAdhocVisualizerSerializer visualizerSerializer = AdhocVisualizersSerializersHolder.INST.GetSerializer( adhocFrame.GetVisualizer() );
				// The holder chooses the serializer from the visualizer itself; what it writes
				// goes under the prefixed property element, which the reader takes back as that
				// element's first child.
				visualizerSerializer.Serialize( adhocFrame.GetVisualizer(), xmlBuilder.GetCurrentElement(), verifyReferences );

				xmlBuilder.CloseBranch();
			}
		}

		public void SerializeParams( XmlElement xml )
		{
			visualItemSerializer.SerializeParams( xml );
			// The binding goes under the frame element itself.
			visualItemSerializer.SerializeParamsBinding( xml );
		}
	}
}
