/*
 * Holds a frame's decorative settings, background colors and images for caption and body plus
 * fixed slots of C and L resources, and converts them to and from attributes of the frame element.
 * Colors are parsed straight from their text, but each resource is written as an AdhocResourceUri
 * string and on reading becomes a resolver that later looks the URI up as a binary resource and
 * fills the slot. The serializer likewise queues a VerifyResourceRef for every resource it writes,
 * so both directions hand reference work to a list.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
	/// <summary>
	/// Хранит визуализирующие ссылки.
	/// </summary>
	public sealed class AdhocFrameVisualData
	{
	    /// <summary>
	    /// Slot counts for the C and L arrays; both serializer loops use them, so changing one
	    /// changes which numbered attributes are written and read.
	    /// </summary>
	    public const int C_COUNT = 6;
	    public const int L_COUNT = 7;

	    private AdhocColor captionBackgroundColor;
		private AdhocResource captionBackgroundImage;
		private AdhocColor bodyBackgroundColor;
		private AdhocResource bodyBackgroundImage;

        /// <summary>
        /// Slots are null until set; a null slot is simply skipped when writing.
        /// </summary>
        private AdhocResource[] c = new AdhocResource[C_COUNT];
		private AdhocResource[] l = new AdhocResource[L_COUNT];
		
		public AdhocColor GetCaptionBackgroundColor()
		{
			return captionBackgroundColor;
		}

		public void SetCaptionBackgroundColor(AdhocColor captionBackgroundColor)
		{
			this.captionBackgroundColor = captionBackgroundColor;
		}

		public AdhocResource GetCaptionBackgroundImage()
		{
			return captionBackgroundImage;
		}

		public void SetCaptionBackgroundImage(AdhocResource captionBackgroundImage)
		{
			this.captionBackgroundImage = captionBackgroundImage;
		}

		public AdhocColor GetBodyBackgroundColor()
		{
			return bodyBackgroundColor;
		}

		public void SetBodyBackgroundColor(AdhocColor bodyBackgroundColor)
		{
			this.bodyBackgroundColor = bodyBackgroundColor;
		}

		public AdhocResource GetBodyBackgroundImage()
		{
			return bodyBackgroundImage;
		}

		public void SetBodyBackgroundImage(AdhocResource bodyBackgroundImage)
		{
			this.bodyBackgroundImage = bodyBackgroundImage;
		}

	    /// <summary>
	    /// index is zero-based; values outside 0 to L_COUNT-1 throw IndexOutOfRangeException from
	    /// the array.
	    /// </summary>
	    public AdhocResource GetL( int index )
		{
			return l[index];
		}

		public void SetL( int index, AdhocResource l )
		{
			this.l[index] = l;
		}

		public AdhocResource GetC( int index )
		{
			return c[index];
		}

		public void SetC( int index, AdhocResource c )
		{
			this.c[index] = c;
		}
	}
	

	#region Сериализация/Десериализация.

	/// <summary>
	/// Writes the visual data as attributes directly on the given element, with no child elements.
	/// </summary>
	public sealed class AdhocFrameVisualDataSerializer : IAdhocVisualDataSerializer
	{
		/// <summary>
		/// Lets a caller pick this serializer by checking the data's runtime type.
		/// </summary>
		public bool IsMyData( object data )
		{
			return data is AdhocFrameVisualData;
		}

		public void Serialize( object data, System.Xml.XmlElement xml, System.Collections.Generic.List<IAdhocReferenceResolver> verifyReferences )
		{
			AdhocFrameVisualData visualData = (AdhocFrameVisualData) data;
		
			Dorlalix.P5.Utils.Xml.XmlBuilder xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);

			// Only non-null values become attributes, so a missing attribute on reading means
			// null.
			if (visualData.GetCaptionBackgroundColor() != null)
			{
				xmlBuilder.CreateAttr( "CaptionBackgroundColor", visualData.GetCaptionBackgroundColor().ToString() );
			}
			if (visualData.GetCaptionBackgroundImage() != null)
			{
				xmlBuilder.CreateAttr( "CaptionBackgroundImage", new AdhocResourceUri( visualData.GetCaptionBackgroundImage() ).ToString() );
				// Each written resource is added to verifyReferences so the list's owner can check
				// it later.
				verifyReferences.Add( new VerifyResourceRef( visualData.GetCaptionBackgroundImage() ) );
			}
		
			if (visualData.GetBodyBackgroundColor() != null)
			{
				xmlBuilder.CreateAttr( "BodyBackgroundColor", visualData.GetBodyBackgroundColor().ToString() );
			}	
			if (visualData.GetBodyBackgroundImage() != null)
			{
				xmlBuilder.CreateAttr( "BodyBackgroundImage", new AdhocResourceUri( visualData.GetBodyBackgroundImage() ).ToString() );
				verifyReferences.Add( new VerifyResourceRef( visualData.GetBodyBackgroundImage() ) );
			}

			for (int i = 0; i < AdhocFrameVisualData.C_COUNT; i++)
			{
			    if ( visualData.GetC( i ) != null )
			    {
			        // Attribute names are one-based: slot 0 is written as C1 and slot 5 as C6.
			        xmlBuilder.CreateAttr( "C" + (i + 1), new AdhocResourceUri( visualData.GetC( i ) ).ToString() );
			        verifyReferences.Add( new VerifyResourceRef( visualData.GetC( i ) ) );
			    }
			}

	        for ( int i = 0; i < AdhocFrameVisualData.L_COUNT; i++ )
			{
				if (visualData.GetL( i ) != null )
				{
					// L slots follow the same one-based naming, L1 to L7.
					xmlBuilder.CreateAttr( "L" + (i + 1), new AdhocResourceUri( visualData.GetL( i ) ).ToString() );
					verifyReferences.Add( new VerifyResourceRef( visualData.GetL( i ) ) );
				}				
			}
		}
	}

	/// <summary>
	/// Reads the attributes written by AdhocFrameVisualDataSerializer back into an existing
	/// AdhocFrameVisualData; image attributes are turned into resolvers appended to
	/// unresolvedReferences, so their slots stay null until those resolvers run.
	/// </summary>
	public sealed class AdhocFrameVisualDataDeSerializer: IAdhocVisualDataDeSerializer
	{
		public bool IsMyData( object data )
		{
			return data is AdhocFrameVisualData;
		}

		public void DeSerialize( object data, System.Xml.XmlElement xml, System.Collections.Generic.List<IAdhocReferenceResolver> unresolvedReferences )
		{
			AdhocFrameVisualData visualData = (AdhocFrameVisualData) data;
			Dorlalix.P5.Utils.Xml.XmlBrowser xmlBrowser = new Dorlalix.P5.Utils.Xml.XmlBrowser( xml );

			// Everything is reset to null first, so a reused object keeps no values that the XML
			// no longer has.
			visualData.SetCaptionBackgroundColor( null );
			visualData.SetCaptionBackgroundImage( null );
			visualData.SetBodyBackgroundColor( null );
			visualData.SetBodyBackgroundImage( null );

			if (xmlBrowser.IsAttrExists( "CaptionBackgroundColor" ))
			{ 
				// Colors need no lookup and are set at once; images are only queued below.
				visualData.SetCaptionBackgroundColor( AdhocColor.Parse( xmlBrowser.GetAttrValue( "CaptionBackgroundColor" ) ) );
			}
			if (xmlBrowser.IsAttrExists( "CaptionBackgroundImage" ))
			{
				unresolvedReferences.Add( new CaptionBackgroundImageResolveRef( visualData, xmlBrowser.GetAttrValue( "CaptionBackgroundImage" ) ) );
			}

			if (xmlBrowser.IsAttrExists( "BodyBackgroundColor" ))
			{ 
				visualData.SetBodyBackgroundColor( AdhocColor.Parse( xmlBrowser.GetAttrValue( "BodyBackgroundColor" ) ) );
			}
			if (xmlBrowser.IsAttrExists( "BodyBackgroundImage" ))
			{
				unresolvedReferences.Add( new BodyBackgroundImageResolveRef( visualData, xmlBrowser.GetAttrValue( "BodyBackgroundImage" ) ) );
			}

		    for ( int i = 0; i < AdhocFrameVisualData.C_COUNT; i++ )
			{
				// Each slot is cleared before its attribute is checked; e.g. for i = 2 the
				// attribute read is C3.
				visualData.SetC( i, null ); 				
				if (xmlBrowser.IsAttrExists( "C" + (i + 1) ))
				{
					// The resolver captures i, so the image returns to the same slot it was
					// written from.
					unresolvedReferences.Add( new ResolveCReference( visualData, i, xmlBrowser.GetAttrValue( "C" + (i + 1))) );
				}
			}

		    for ( int i = 0; i < AdhocFrameVisualData.L_COUNT; i++ )
			{
				visualData.SetL( i, null ); 				
				if (xmlBrowser.IsAttrExists( "L" + (i + 1) ))
				{
					unresolvedReferences.Add( new ResolveLReference( visualData, i, xmlBrowser.GetAttrValue( "L" + (i + 1))) );
				}
			}
		}

		#region Вспомогательные классы.

		private sealed class CaptionBackgroundImageResolveRef: IAdhocReferenceResolver
		{
			private AdhocFrameVisualData visualData;
			private AdhocUri imageUri;

			public CaptionBackgroundImageResolveRef( AdhocFrameVisualData visualData, string imageUri )
			{
				this.visualData = visualData;
				// The URI text is parsed here, while deserializing, not when ResolveReference
				// runs.
				this.imageUri = AdhocUri.Parse( imageUri );
			}

			public void ResolveReference( IAdhocReferencesHolder referencesHolder )
			{
				// Resources are looked up as binary; a missing one raises AdhocError and the
				// property stays null.
				AdhocResource image = referencesHolder.FindResource( imageUri, AdhocResourceType.astBinary );
				if (image == null)
				{
					AdhocError.Throw( "Can not resolve reference to image:", imageUri );
				}
				visualData.SetCaptionBackgroundImage( image );
			}
		}

		private sealed class BodyBackgroundImageResolveRef: IAdhocReferenceResolver
		{
			private AdhocFrameVisualData visualData;
			private AdhocUri imageUri;

			public BodyBackgroundImageResolveRef( AdhocFrameVisualData visualData, string imageUri )
			{
				this.visualData = visualData;
				this.imageUri = AdhocUri.Parse( imageUri );
			}

			public void ResolveReference( IAdhocReferencesHolder referencesHolder )
			{
				AdhocResource image = referencesHolder.FindResource( imageUri, AdhocResourceType.astBinary );
				if (image == null)
				{
					AdhocError.Throw( "Can not resolve reference to image:", imageUri );
				}
				visualData.SetBodyBackgroundImage( image );
			}
		}

		private sealed class ResolveCReference: IAdhocReferenceResolver
		{
			private AdhocFrameVisualData visualData;
			private int index;
			private AdhocUri imageUri;

			public ResolveCReference( AdhocFrameVisualData visualData, int index, string imageUri )
			{
				this.visualData = visualData;
				this.index = index;
				this.imageUri = AdhocUri.Parse( imageUri );
			}

			public void ResolveReference( IAdhocReferencesHolder referencesHolder )
			{
				AdhocResource image = referencesHolder.FindResource( imageUri, AdhocResourceType.astBinary );
				if (image == null)
				{
					AdhocError.Throw( "Can not resolve reference to image:", imageUri );
				}
				// Fills the slot recorded at construction, e.g. attribute C4 lands in index 3.
				visualData.SetC( index, image );
			}
		}

        private sealed class ResolveLReference : IAdhocReferenceResolver
        {
            private AdhocFrameVisualData visualData;
            private int index;
            private AdhocUri imageUri;

            public ResolveLReference( AdhocFrameVisualData visualData, int index, string imageUri )
            {
                this.visualData = visualData;
                this.index = index;
                this.imageUri = AdhocUri.Parse( imageUri );
            }

            public void ResolveReference( IAdhocReferencesHolder referencesHolder )
            {
                AdhocResource image = referencesHolder.FindResource( imageUri, AdhocResourceType.astBinary );
                if (image == null)
                {
                    AdhocError.Throw( "Can not resolve reference to image:", imageUri );
                }
                // Same lookup as the other resolvers, but writing into the L slot captured at
                // construction.
                visualData.SetL( index, image );
            }
        }

		#endregion
	}

	#endregion
}
