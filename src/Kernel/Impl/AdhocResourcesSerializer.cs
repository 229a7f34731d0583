/*
 * Writes an AdhocResources collection as XML: a "Resources" element under the given element,
 * holding one "Resource" element per item in collection order. Each one carries the named-item
 * data, a Type attribute and the content as CDATA, so binary resources stay as Base64 text.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocResourcesSerializer
    {
        #region Fields

        private AdhocResources resources;
        private List<IAdhocReferenceResolver> verifyReferences;

        #endregion

        #region Constructors

        public AdhocResourcesSerializer(
            AdhocResources resources, List<IAdhocReferenceResolver> verifyReferences)
        {
            this.resources = resources;
            this.verifyReferences = verifyReferences;
        }

        #endregion

        #region Public Methods

        public void Serialize(XmlElement xml)
        {
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("Resources");
            foreach (AdhocResource rc in resources)
            {
                // This CreateChild is matched by the CloseBranch at the end of the same pass. The
                // outer pair around the loop encloses every Resource in the single Resources
                // element.
                builder.CreateChild("Resource");
                new AdhocNamedItemSerializer().Serialize(rc, builder.GetCurrentElement());
                builder.CreateAttr("Type", P5AdhocResourceType.ToStr(rc.GetResourceType()));
                builder.SetTextCData(rc.GetContent());
                builder.CloseBranch();
            }
            builder.CloseBranch();
        }

        #endregion
    }
}
