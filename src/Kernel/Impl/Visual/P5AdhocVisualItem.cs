using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Utils.Xml;
using System.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
    /// <summary>
    /// Base class for any visual item.
    /// </summary>
    public abstract class P5AdhocVisualItem : P5AdhocNamedItem
    {
        //---- F I E L D S -------

        /// <summary>
        /// Item Owner.
        /// </summary>
        private P5AdhocContainer owner;

        /// <summary>
        /// Stylye of visual item. 
        /// </summary>
        private P5AdhocStyle style;

        /// <summary>
        /// Тема 
        /// </summary>
        private AdhocTheme theme;

        /// <summary>
        /// Visible flag.
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// Grid layout data.
        /// </summary>
        private P5AdhocLayoutData layoutData = new P5AdhocLayoutData();

        /// <summary>
        /// Visual items parameters.
        /// </summary>
        private AdhocParams parameters = new AdhocParams();

        /// <summary>
        /// Params binding.
        /// </summary>
        private AdhocVisualItemParamsBinding paramsBinding = new AdhocVisualItemParamsBinding();

        //------ P U B L I C -----

        public P5AdhocVisualItem(P5AdhocContainer owner)
        {
            // Owner is null for a top-level view, as P5AdhocView passes null to this constructor.
            this.owner = owner;
            // Links the binding back to this item so bindings can tell which item owns each
            // parameter.
            paramsBinding.SetVisualItem(this);
        }

        public bool IsVisible()
        {
            return visible;
        }

        public void SetVisible(bool visible)
        {
            this.visible = visible;
        }

        public P5AdhocLayoutData GetLayoutData()
        {
            return layoutData;
        }

        public void SetLayoutData(P5AdhocLayoutData layoutData)
        {
            // Accepts null; the field starts out as a fresh P5AdhocLayoutData.
            this.layoutData = layoutData;
        }

        public P5AdhocStyle GetStyle()
        {
            return style;
        }

        public void SetStyle(P5AdhocStyle style)
        {
            this.style = style;
        }

        public AdhocTheme GetTheme()
        {
            return theme;
        }

        public void SetTheme(AdhocTheme theme)
        {
            this.theme = theme;
        }

        public AdhocParams GetParameters()
        {
            return parameters;
        }

        public AdhocVisualItemParamsBinding GetParamsBinding()
        {
            return paramsBinding;
        }

        public void SetParamsBinding(AdhocVisualItemParamsBinding paramsBinding)
        {
            // The new binding is not pointed at this item; the caller has to call SetVisualItem on
            // it.
            this.paramsBinding = paramsBinding;
        }
    }


    /// <summary>
    /// Base class for containers, i.e. GridPanel or StackPanel. 
    /// </summary>
    public abstract class P5AdhocContainer : P5AdhocVisualItem
    {
        public P5AdhocContainer(P5AdhocContainer owner) : base(owner)
        {
        }
    }
    
    
    /// <summary>
    /// View Element.
    /// View system is the orginal binding betwing Model and View.
    /// The view is connection between model (report)
    /// and visual control which a user may operates with.
    /// Views also may be considered as "rendering constraint"
    /// i.e. any property changes does not influence on report
    /// itself, but may affect on its version.
    /// </summary>
    public sealed class P5AdhocView : P5AdhocContainer
    {
        //---- F I E L D S ---------

        /// <summary>
        /// Content.
        /// </summary>
        private P5AdhocVisualItem content;

        /// <summary>
        /// Report.
        /// </summary>
        private P5AdhocReport report;

        /// <summary>
        /// A view is a root and has no owning container.
        /// </summary>
        public P5AdhocView(P5AdhocReport report) : base(null)
        {
            this.report = report;
        }

        public P5AdhocVisualItem GetContent()
        {
            return content;
        }

        public void SetContent(P5AdhocVisualItem content)
        {
            // Views cannot be nested; any other visual item, or null, is accepted as content.
            if (content is P5AdhocView)
                AdhocError.Throw("View not allowed");

            this.content = content;
        }
    }


    /// <summary>
    /// Serializes AdhocView.
    /// </summary>
    public sealed class AdhocViewSerializer
    {
        public XmlElement Serialize(P5AdhocView adhocView, XmlElement xml, List<IAdhocReferenceResolver> verifyReferences)
        {
            XmlBuilder builder = new XmlBuilder(xml);
            builder.CreateChild("View");

            // Container attributes are written before the content element, and the deserializer
            // relies on that layout.
            new P5AdhocContainerSerializer(adhocView, "View", verifyReferences).Serialize(builder.GetCurrentElement());

            if (adhocView.GetContent() != null)
            {
                IAdhocVisualItemSerializer childSerializer = AdhocVisualItemSerializersHolder.INST.GetSerializer(adhocView.GetContent());
                childSerializer.Serialize(adhocView.GetContent(), builder.GetCurrentElement(), verifyReferences);
            }
            return builder.GetCurrentElement();
        }
    }


    /// <summary>
    /// AdhocView DeSerializer.
    /// </summary>
    public sealed class AdhocViewDeSerializer
    {
        public P5AdhocView DeSerialize(P5AdhocReport report, XmlElement xml, List<IAdhocReferenceResolver> unresolvedReferences)
        {
            P5AdhocView adhocView = new P5AdhocView(report);

            new P5AdhocContainerDeSerializer(adhocView, "View", unresolvedReferences).DeSerialize(xml);

            XmlBrowser browser = new XmlBrowser(xml);

            // At most one child element is allowed because a view holds a single content item.
            if (browser.ChildrenCount() > 1)
                AdhocError.Throw(browser.GetCurrentElement(), "View may contain only one child");

            if (browser.ChildrenCount() > 0)
            {
                // Moves to the first child and then steps once more with MoveToNextSibling before
                // reading the content element, so the content comes after that first position.
                browser.MoveToChild();
                browser.MoveToNextSibling();
                IAdhocVisualItemDeSerializer childDeSerializer = AdhocVisualItemSerializersHolder.INST.GetDeSerializer(browser.GetCurrentElement());
                adhocView.SetContent(childDeSerializer.DeSerialize(adhocView, browser.GetCurrentElement(), unresolvedReferences));
            }
            return adhocView;
        }
    }
}
