/*
 * Writes a P5AdhocVisualItem to XML in three separate calls. SerializeAttrs writes the named-item
 * data, the layout data, and the style and theme ids as attributes; SerializeParams writes the
 * custom parameters; SerializeParamsBinding writes the parameter bindings. Child element names
 * start with the prefix given to the constructor. Each style or theme written appends an entry to
 * the caller's verifyReferences list, and that list is also passed to the binding serializer.
 */
#region

using System.Collections.Generic;
using System.Xml;
using Dorlalix.P5.Utils.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl.Visual
{
  /// <summary>
  /// Сериализатор P5AdhocVisualItem -> XmlElement и обратно
  /// </summary>
  /// <remarks>
  /// Устанавливает в xml визуализации все его неприавтные поля. Также запускат сериализаторы заимствованных проперти.
  /// </remarks>
  public class P5AdhocVisualItemSerializer
  {
    private string xmlPrefix;
    private P5AdhocVisualItem visualItem;
    private List<IAdhocReferenceResolver> verifyReferences;

    public P5AdhocVisualItemSerializer(P5AdhocVisualItem visualItem, string xmlPrefix, List<IAdhocReferenceResolver> verifyReferences)
    {
      this.visualItem = visualItem;
      this.xmlPrefix = xmlPrefix;
      this.verifyReferences = verifyReferences;
    }

    public void SerializeAttrs(XmlElement xml)
    {
      new AdhocNamedItemSerializer().Serialize(visualItem, xml);
      new P5AdhocLayoutDataSerializer().Serialize(xml, visualItem.GetLayoutData());

      XmlBuilder xmlBuilder = new XmlBuilder(xml);
      // Only the style's id goes into the attribute, and a VerifyStyleRef wrapping the style
      // object is appended to verifyReferences; the theme below is handled the same way.
      if (visualItem.GetStyle() != null)
      {
        xmlBuilder.CreateAttr("StyleId", visualItem.GetStyle().GetId());
        verifyReferences.Add(new VerifyStyleRef(visualItem.GetStyle()));
      }
      if (visualItem.GetTheme() != null)
      {
        xmlBuilder.CreateAttr("ThemeId", visualItem.GetTheme().GetId());
        verifyReferences.Add(new VerifyThemeRef(visualItem.GetTheme()));
      }
    }

    public void SerializeParams(XmlElement xml)
    {
      XmlBuilder xmlBuilder = new XmlBuilder(xml);
      // Writes the custom parameters only; the item's constructor adds the reserved ones on load.
      if (visualItem.GetParameters().GetCustomParamsCount() > 0)
      {
        xmlBuilder.CreateChild(xmlPrefix + ".CustomProperties");
        foreach (AdhocParam param in visualItem.GetParameters().GetCustomParams())
        {
          xmlBuilder.CreateChild("CustomProperty");
          xmlBuilder.CreateAttr("PropertyName", param.GetName());
          xmlBuilder.CreateAttr("DataType", AdHocDataTypes.DataTypeToString(param.GetDataType()));
          // A null default leaves out the DefaultValue attribute; any other value is written in
          // invariant culture.
          if (param.GetDefaultValue() != null)
            xmlBuilder.CreateAttr("DefaultValue", System.Convert.ToString(param.GetDefaultValue(), System.Globalization.CultureInfo.InvariantCulture));
          xmlBuilder.CloseBranch();
        }
        xmlBuilder.CloseBranch();
      }
    }

    public void SerializeParamsBinding(XmlElement xml)
    {
      // Nothing is written when there is no binding or when the binding holds no parameters.
      if (visualItem.GetParamsBinding() != null && visualItem.GetParamsBinding().GetBindedParamsCount() > 0)
      {
        new AdhocVisualItemParamsBindingSerializer(visualItem.GetParamsBinding(), xmlPrefix, verifyReferences).Serialize(xml);
      }
    }
  }
}
