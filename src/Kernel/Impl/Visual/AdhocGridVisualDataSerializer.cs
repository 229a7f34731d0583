/*
 * Writes an AdhocGridVisualData object as attributes on the given element. BackgroundColor is
 * written as its ToString text, and the background image and each set C and L slot are written as
 * resource URI text. Every resource written also gets a VerifyResourceRef in the caller's list.
 * IsMyData selects this serializer by the object's runtime type.
 */
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual {
    public sealed class AdhocGridVisualDataSerializer : IAdhocVisualDataSerializer{

        public bool IsMyData(object data) {
            return data is AdhocGridVisualData;
        }

        public void Serialize(object data, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences) {
            AdhocGridVisualData visualData = (AdhocGridVisualData)data;
            XmlBuilder xmlBuilder = new XmlBuilder(xml);

            if (visualData.GetBackgroundColor() != null) {
                xmlBuilder.CreateAttr("BackgroundColor", visualData.GetBackgroundColor().ToString());
            }

            if (visualData.GetBackgroundImage() != null) {
                xmlBuilder.CreateAttr("BackgroundImage",
                    new AdhocResourceUri(visualData.GetBackgroundImage()).ToString());
                verifyReferences.Add(new VerifyResourceRef(visualData.GetBackgroundImage()));
            }

            // Attribute names are 1-based while slots are 0-based, so with C_COUNT at 13, slot 0
            // becomes C1 and slot 12 becomes C13. A null slot leaves a gap in the numbering rather
            // than shifting the later ones.
            for (int i = 0; i < AdhocGridVisualData.C_COUNT; i++) {
                if (visualData.GetC(i) != null) {
                    xmlBuilder.CreateAttr("C" + (i + 1).ToString(),
                        new AdhocResourceUri(visualData.GetC(i)).ToString());
                    verifyReferences.Add(new VerifyResourceRef(visualData.GetC(i)));
                }
            }

            // The six L slots use the same scheme and become L1 to L6.
            for (int i = 0; i < AdhocGridVisualData.L_COUNT; i++) {
                if (visualData.GetL(i) != null) {
                    xmlBuilder.CreateAttr("L" + (i + 1).ToString(),
                        new AdhocResourceUri(visualData.GetL(i)).ToString());
                    verifyReferences.Add(new VerifyResourceRef(visualData.GetL(i)));
                }
            }

        }

    }

}
