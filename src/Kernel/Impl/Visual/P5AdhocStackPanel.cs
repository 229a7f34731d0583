/*
 * Defines a container that holds an ordered collection of child visual items with a horizontal or
 * vertical orientation. It also maps the orientation to and from "Horizontal" and "Vertical" and
 * serializes the panel to XML. The serializer writes a StackPanel element with the common
 * container data, an Orientation attribute, and one element per child from the serializer the
 * holder picks for that child. The deserializer rebuilds the panel, reads the orientation, and
 * walks the child elements. It creates each child with the panel as owner and appends it in
 * document order.
 */
using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Xml;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    public sealed class P5AdhocStackPanel : P5AdhocContainer
    {
        //---   F I E L D S   ----------

        private StackPanelOrientation orientation;

        /// <summary>
        /// Because the children live in a P5AdhocCollection, each child id must be unique within
        /// one panel.
        /// </summary>
        private P5AdhocCollection<P5AdhocVisualItem> children = new P5AdhocCollection<P5AdhocVisualItem>();

        //---   P U B L I C   ----------

        public P5AdhocStackPanel(P5AdhocContainer owner) : base(owner)
        {
        }

        public StackPanelOrientation GetOrientation()
        {
            return orientation;
        }

        public void SetOrientation(StackPanelOrientation orientation)
        {
            this.orientation = orientation;
        }

        public P5AdhocCollection<P5AdhocVisualItem> GetChildren()
        {
            return children;
        }

        public void SetChildren(P5AdhocCollection<P5AdhocVisualItem> children)
        {
            this.children = children;
        }
    }


    public static class P5AdhocStackPanelOrientation
    {
        public static string ToStr(StackPanelOrientation orientation)
        {
            switch (orientation)
            {
                case StackPanelOrientation.spoHorizontal:
                    return "Horizontal";
                case StackPanelOrientation.spoVertical:
                    return "Vertical";
            }
            // Returns null for any value outside the two named cases.
            return null;
        }

        public static StackPanelOrientation Parse(string s)
        {
            // Matching is exact and case-sensitive; any other string reaches AdhocError.Throw.
            if (s == "Vertical")
                return StackPanelOrientation.spoVertical;
            if (s == "Horizontal")
                return StackPanelOrientation.spoHorizontal;

            AdhocError.Throw("Incorrect stack panel orientation:", s);
            return StackPanelOrientation.spoVertical;
        }
    }


    /// <summary>
    /// StackPanelSerializer
    /// </summary>
    public sealed class StackPanelSerializer : IAdhocVisualItemSerializer
    {
        public bool IsMyVisualItem(P5AdhocVisualItem visualItem)
        {
            return visualItem is P5AdhocStackPanel;
        }

        public XmlElement Serialize(P5AdhocVisualItem visualItem, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            P5AdhocStackPanel stackPanel = (P5AdhocStackPanel)visualItem;
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("StackPanel");

            // Container data is written onto the new StackPanel element before the Orientation
            // attribute and the child elements.
            new P5AdhocContainerSerializer(stackPanel, "StackPanel", verifyReferences).Serialize(builder.GetCurrentElement());

            builder.CreateAttr("Orientation", P5AdhocStackPanelOrientation.ToStr(stackPanel.GetOrientation()));

            // Children are written in collection order, which is the order the deserializer later
            // appends them.
            foreach (P5AdhocVisualItem child in stackPanel.GetChildren())
            {
                IAdhocVisualItemSerializer childSerializer = AdhocVisualItemSerializersHolder.INST.GetSerializer(child);
                childSerializer.Serialize(child, builder.GetCurrentElement(), verifyReferences);
            }
            return builder.GetCurrentElement();
        }
    }


    /// <summary>
    /// StackPanelDeSerializer
    /// </summary>
    public sealed class StackPanelDeSerializer : IAdhocVisualItemDeSerializer
    {
        public bool IsMyXml(XmlElement xml)
        {
            return xml.Name == "StackPanel";
        }

        public P5AdhocVisualItem DeSerialize(P5AdhocContainer owner, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            P5AdhocStackPanel stackPanel = new P5AdhocStackPanel(owner);
            XmlBrowser browser = new XmlBrowser(xml);

            new P5AdhocContainerDeSerializer(stackPanel, "StackPanel", unresolvedReferences).DeSerialize(xml);

            stackPanel.SetOrientation(P5AdhocStackPanelOrientation.Parse(browser.GetAttrValue("Orientation")));

            // The browser steps into the children and the loop advances one sibling at a time, the
            // same two-step move the View deserializer uses to reach its single child.
            browser.MoveToChild();
            while (browser.MoveToNextSibling())
            {
                IAdhocVisualItemDeSerializer childDeSerializer = AdhocVisualItemSerializersHolder.INST.GetDeSerializer(browser.GetCurrentElement());
                // Each child is created with this panel as owner and added to the collection,
                // whose Add rejects a repeated id.
                stackPanel.GetChildren().Add(childDeSerializer.DeSerialize(stackPanel, browser.GetCurrentElement(), unresolvedReferences));
            }
            return stackPanel;
        }
    }
}
