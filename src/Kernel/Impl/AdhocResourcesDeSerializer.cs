/*
 * Rebuilds an AdhocResources collection from XML, replacing whatever it held. Each child element
 * the browser visits yields one resource. Its name comes from AdhocNamedItemDeSerializer, its type
 * from the Type attribute and its content from the element text, mirroring what
 * AdhocResourcesSerializer writes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocResourcesDeSerializer
    {
        #region Fields

        private AdhocResources resources;
        private List<IAdhocReferenceResolver> unresolvedReferences;

        #endregion

        #region Constructors

        public AdhocResourcesDeSerializer(
            AdhocResources resources, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            this.resources = resources;
            this.unresolvedReferences = unresolvedReferences;
        }

        #endregion

        #region Public Methods

        public void DeSerialize(XmlElement xml)
        {
            // Clearing first makes a repeated call replace the collection instead of appending
            // duplicates.
            resources.Clear();

            XmlBrowser browser = new XmlBrowser(xml);

            browser.MoveToChild();
            while (browser.MoveToNextSibling())
            {
                AdhocResource res = new AdhocResource();
                
                new AdhocNamedItemDeSerializer().DeSerialize(res, browser.GetCurrentElement());
                // The parsed type decides whether SaveToFile later treats the content text as
                // Base64 or as plain text.
                res.SetResourceType(P5AdhocResourceType.Parse(browser.GetAttrValue("Type")));
                res.SetContent(browser.GetNodeText());
                resources.Add(res);
            }
        }

        #endregion
    }
}
