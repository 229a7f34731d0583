/*
 * Reads grid visual settings from an XML element into an AdhocGridVisualData in two phases.
 * DeSerialize first clears the background color, the background image and every C and L slot. It
 * then sets the color at once and, for each image reference present, queues a resolver in the
 * shared unresolvedReferences list. Later, each queued ResolveReference is run against an
 * IAdhocReferencesHolder, which looks the URI up as a binary resource and stores it in the
 * matching slot.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class AdhocGridVisualDataDeSerializer : IAdhocVisualDataDeSerializer
    {
        public bool IsMyData(object data)
        {
            // Callers test this before DeSerialize, whose cast throws InvalidCastException for any
            // other type.
            return data is AdhocGridVisualData;
        }

        public void DeSerialize(object data, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            AdhocGridVisualData visualData = (AdhocGridVisualData)data;
            XmlBrowser browser = new XmlBrowser(xml);

            // Clearing first means attributes missing from the XML leave nulls rather than values
            // from earlier state. The image stays null until its resolver runs.
            visualData.SetBackgroundColor(null);
            visualData.SetBackgroundImage(null);

            if (browser.IsAttrExists("BackgroundColor"))
            {
                visualData.SetBackgroundColor(AdhocColor.Parse(browser.GetAttrValue("BackgroundColor")));
            }

            if (browser.IsAttrExists("BackgroundImage"))
            {
                // AdhocUri.Parse runs in the resolver's constructor, so parsing happens during
                // DeSerialize; only the resource lookup is deferred.
                unresolvedReferences.Add(new ResolveBackgroundImageRef(visualData, browser.GetAttrValue("BackgroundImage")));
            }

            // Attribute names are one-based while slot indexes are zero-based: slot 0 reads "C1",
            // slot 1 reads "C2", and so on up to C_COUNT.
            for (int i = 0; i < AdhocGridVisualData.C_COUNT; i++)
            {
                visualData.SetC(i, null);
                if (browser.IsAttrExists("C" + (i + 1).ToString()))
                {
                    unresolvedReferences.Add(new ResolveCReference(visualData, i, browser.GetAttrValue("C" + (i + 1).ToString())));
                }
            }

            // Same scheme as the C loop, using "L" names and L_COUNT.
            for (int i = 0; i < AdhocGridVisualData.L_COUNT; i++)
            {
                visualData.SetL(i, null);
                if (browser.IsAttrExists("L" + (i + 1).ToString()))
                {
                    unresolvedReferences.Add(new ResolveLReference(visualData, i, browser.GetAttrValue("L" + (i + 1).ToString())));
                }
            }
        }

        private sealed class ResolveBackgroundImageRef : IAdhocReferenceResolver
        {
            private AdhocGridVisualData visualData;
            private AdhocUri backgroundImageUri;

            public ResolveBackgroundImageRef(AdhocGridVisualData visualData, string backgroundImageUri)
            {
                this.visualData = visualData;
                this.backgroundImageUri = AdhocUri.Parse(backgroundImageUri);
            }

            /// <summary>
            /// Looks the URI up only among binary resources. When nothing is found,
            /// AdhocError.Throw is called with the message and the URI before the setter line.
            /// </summary>
            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                AdhocResource backgroundImage = referencesHolder.FindResource(backgroundImageUri, AdhocResourceType.astBinary);
                if (backgroundImage == null)
                {
                    AdhocError.Throw("Can not resolve reference to background image:", backgroundImageUri);
                }
                visualData.SetBackgroundImage(backgroundImage);
            }
        }

        private sealed class ResolveCReference : IAdhocReferenceResolver
        {
            private AdhocGridVisualData visualData;
            private int index;
            private AdhocUri imageUri;

            public ResolveCReference(AdhocGridVisualData visualData, int index, string imageUri)
            {
                this.visualData = visualData;
                this.index = index;
                this.imageUri = AdhocUri.Parse(imageUri);
            }

            /// <summary>
            /// Stores the resolved resource at the index captured when the resolver was queued.
            /// </summary>
            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                AdhocResource image = referencesHolder.FindResource(imageUri, AdhocResourceType.astBinary);
                if (image == null)
                {
                    AdhocError.Throw("Can not resolve reference to image:", imageUri);
                }
                visualData.SetC(index, image);
            }
        }

        private sealed class ResolveLReference : IAdhocReferenceResolver
        {
            private AdhocGridVisualData visualData;
            private int index;
            private AdhocUri imageUri;

            public ResolveLReference(AdhocGridVisualData visualData, int index, string imageUri)
            {
                this.visualData = visualData;
                this.index = index;
                this.imageUri = AdhocUri.Parse(imageUri);
            }

            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                AdhocResource image = referencesHolder.FindResource(imageUri, AdhocResourceType.astBinary);
                if (image == null)
                {
                    AdhocError.Throw("Can not resolve reference to image:", imageUri);
                }
                visualData.SetL(index, image);
            }
        }
    }
}
