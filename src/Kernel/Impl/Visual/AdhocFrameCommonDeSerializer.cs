/*
 * Reads the settings shared by frame elements from XML into a P5AdhocFrame: common visual-item
 * attributes, visual data, header flag, margin, caption, data source binding and visualizer.
 * Anything that points elsewhere, such as the data source, is not looked up here but queued as an
 * IAdhocReferenceResolver in the shared list, to be resolved later against a references holder.
 * The xmlPrefix is the frame element's own name and forms property child names such as
 * Text.Caption.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	public sealed class AdhocFrameCommonDeSerializer
	{
		private string xmlPrefix;
		private P5AdhocFrame adhocFrame;
		private List<IAdhocReferenceResolver> unresolvedReferences;

		public AdhocFrameCommonDeSerializer( P5AdhocFrame adhocFrame, string xmlPrefix, List<IAdhocReferenceResolver> unresolvedReferences )
		{
			this.adhocFrame = adhocFrame;
			this.xmlPrefix = xmlPrefix;
			this.unresolvedReferences = unresolvedReferences;
		}

		public void DeSerialize( XmlElement xml )
		{
			XmlBrowser xmlBrowser = new XmlBrowser( xml );
		
			// десериализация общих атрибутов.
			new P5AdhocVisualItemDeSerializer( adhocFrame, xmlPrefix, unresolvedReferences ).DeSerialize( xml );


			new AdhocFrameVisualDataDeSerializer().DeSerialize( adhocFrame.GetVisualData(), xml, unresolvedReferences );
			// Absent attributes leave the frame's current values in place rather than resetting
			// them.
			if (xmlBrowser.IsAttrExists( "ShowHeader" ))
			{
				adhocFrame.SetShowHeader(  xmlBrowser.GetAttrValueAsBool( "ShowHeader" ) );
			}

			if ( xmlBrowser.IsAttrExists("InnerMargin") )
			{
				adhocFrame.SetInnerMargin( AdhocMargin.Parse(xmlBrowser.GetAttrValue("InnerMargin")) );
			}

			// A caption child element, not an attribute, marks the caption as complex; the flag is
			// set first because the branch below reads it back.
			adhocFrame.SetComplexCaption( xmlBrowser.ContainsChild(xmlPrefix + ".Caption") );
			if (adhocFrame.IsComplexCaption())
			{
				// Push saves the browser position so Pop can return to the frame element before
				// the next section is read.
				xmlBrowser.Push();
				
				xmlBrowser.MoveToChild( xmlPrefix + ".Caption" );
				xmlBrowser.MoveToChild( "Caption" );
				adhocFrame.SetCaption( xmlBrowser.GetAttrValueOrNull( "Text" ) );
				adhocFrame.SetSubCaption( xmlBrowser.GetAttrValueOrNull( "SubText" ) );

				xmlBrowser.Pop();
			}
			else
			{
				adhocFrame.SetCaption( xmlBrowser.GetAttrValueOrNull( "Caption" ) );
			}
		
			// десериализация привязки к источнику.
			if ( xmlBrowser.ContainsChild( xmlPrefix + ".DataSourceBinding" ) )
			{
				xmlBrowser.Push();
				xmlBrowser.MoveToChild( xmlPrefix + ".DataSourceBinding" );
				xmlBrowser.MoveToChild( "DataSourceBinding" );

				if (xmlBrowser.IsAttrExists( "DataSourceId" ))
				{
					unresolvedReferences.Add( new ResolveDataSourceRef( adhocFrame, xmlBrowser.GetAttrValue( "DataSourceId" ) ) );
				}

				// разрешить привязку параметров к текущему источнику данных для данной отчетной области.
				AdhocDataSourceParamsBindingDeSerializer deser = new AdhocDataSourceParamsBindingDeSerializer( adhocFrame.GetDataSourceParamsBinding(), null, unresolvedReferences );
				deser.DeSerialize( xmlBrowser.GetCurrentElement() );

				xmlBrowser.Pop();
			}

			// десерализация визуализатора.
			if ( xmlBrowser.ContainsChild( xmlPrefix + ".Visualizer" ) )
			{
				xmlBrowser.Push();
			
				xmlBrowser.MoveToChild( xmlPrefix +  ".Visualizer" );
				// The visualizer is the first child of the property element, whatever its name;
				// the serializer holder picks a deserializer from that element.
				xmlBrowser.MoveToChild( 0 );
				AdhocVisualizer visualizer = AdhocVisualizersSerializersHolder.INST.GetDeSerializer( xmlBrowser.GetCurrentElement() ).DeSerialize( adhocFrame, xmlBrowser.GetCurrentElement(), unresolvedReferences ); 
				adhocFrame.SetVisualizer( visualizer );
			
				xmlBrowser.Pop();
			}
		
		}

		#region Вспомогательные классы.

		private sealed class ResolveDataSourceRef : IAdhocReferenceResolver
		{
			private P5AdhocFrame adhocFrame;
			private string dataSourceId;

			public ResolveDataSourceRef( P5AdhocFrame adhocFrame, string dataSourceId )
			{
				this.adhocFrame = adhocFrame;
				this.dataSourceId = dataSourceId;
			}

			public void ResolveReference( IAdhocReferencesHolder referencesHolder )
			{
				P5AdhocDataSource ds = (P5AdhocDataSource) referencesHolder.FindDataSource( dataSourceId );

				// Throw raises an AdhocError, so an unknown Id stops resolution before the frame
				// is given a null data source.
				if (ds == null)
				{
					AdhocError.Throw( "Can not resolve reference to data source. Id=", dataSourceId );
				}

				adhocFrame.SetDataSource( ds );
			}
		}

		#endregion
	}
}
