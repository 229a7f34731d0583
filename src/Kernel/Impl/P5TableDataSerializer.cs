/*
 * Converts ITableData to and from a "TableData" XML element. Serialize writes optional TopHeader
 * and LeftHeader trees of nested Header elements carrying a Name attribute, then a ColumnTypes
 * list, then Rows of Row/Cell elements whose text is the cell value. DeSerialize reads the same
 * layout back through P5TableDataBuilder, and column types come first because each cell's text is
 * parsed by its column's type. IsMyData and IsMyXml test whether the data is ITableData and
 * whether the element is named TableData.
 */
#region using

using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Xml;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Сериализатор P5TableData -> XmlElement и обратно
  /// </summary>
  public sealed class P5TableDataSerializer : IP5DataXmlSerializer
  {
    public bool IsMyData(IData data)
    {
      return data is ITableData;
    }

    /// <summary>
    /// <see cref="IP5DataXmlSerializer"/>
    /// </summary>
    public void Serialize(IData data, XmlElement xml)
    {
      ITableData tableData = (ITableData) data;

      XmlBuilder xmlBuilder = new XmlBuilder(xml);
      xmlBuilder.CreateChild("TableData");

      if (tableData.GetTopHeader() != null)
      {
        xmlBuilder.CreateChild("TopHeader");
        foreach (var item in tableData.GetTopHeader().GetItems())
        {
          SerializeHeader(item, xmlBuilder.GetCurrentElement());
        }
        xmlBuilder.CloseBranch();
      }

      if (tableData.GetLeftHeader() != null)
      {
        xmlBuilder.CreateChild("LeftHeader");
        foreach (var item in tableData.GetLeftHeader().GetItems())
        {
          SerializeHeader(item, xmlBuilder.GetCurrentElement());
        }
        xmlBuilder.CloseBranch();
      }

      xmlBuilder.CreateChild("ColumnTypes");
      for (int i = 0; i < tableData.GetColumnsCount(); i++)
      {
        xmlBuilder.CreateChild("ColumnType");
        xmlBuilder.SetText(AdHocDataTypes.DataTypeToString(tableData.GetColumnType(i)));
        xmlBuilder.CloseBranch();
      }
      xmlBuilder.CloseBranch();

      xmlBuilder.CreateChild("Rows");
      foreach (var row in tableData.GetRows())
      {
        xmlBuilder.CreateChild("Row");
        // Cells are written by column index rather than by stored cell, so every Row gets
        // GetColumnsCount Cell elements. A null value leaves an empty Cell, which DeSerialize
        // turns back into null.
        for (int i = 0; i < tableData.GetColumnsCount(); i++)
        {
          xmlBuilder.CreateChild("Cell");
          if(row.GetCellValue(i) != null)
            xmlBuilder.SetText(System.Convert.ToString(row.GetCellValue(i), System.Globalization.CultureInfo.InvariantCulture));
          xmlBuilder.CloseBranch();
        }
        xmlBuilder.CloseBranch();
      }

      // These two calls close Rows and then TableData, leaving the builder back at the element
      // that was passed in.
      xmlBuilder.CloseBranch();
      xmlBuilder.CloseBranch();
    }

    /// <summary>
    /// Recurses depth-first, so each child's Header element is nested inside its parent's, and
    /// child order is kept.
    /// </summary>
    private void SerializeHeader(ITableHeaderItem header, XmlElement xml)
    {
      XmlBuilder b = new XmlBuilder(xml);
      b.CreateChild("Header");
      b.CreateAttr("Name", header.GetName());
      foreach (var child in header.GetChildren())
      {
        SerializeHeader(child, b.GetCurrentElement());
      }
      b.CloseBranch();
    }

    /// <summary>
    /// <see cref="IP5DataXmlSerializer"/>
    /// </summary>
    public bool IsMyXml(XmlElement xml)
    {
      return xml.Name == "TableData";
    }

    /// <summary>
    /// <see cref="IP5DataXmlSerializer"/>
    /// </summary>
    public IData DeSerialize(XmlElement xml)
    {
      // Expects xml to be the TableData element itself, whereas Serialize takes that element's
      // parent and creates TableData under it.
      XmlBrowser xmlBrowser = new XmlBrowser(xml);

      P5TableDataBuilder builder = new P5TableDataBuilder();
      if (xmlBrowser.ContainsChild("TopHeader"))
      {
        // Push and Pop return the browser to the TableData element after descending, so the next
        // ContainsChild looks at the right level.
        xmlBrowser.Push();
        xmlBrowser.MoveToChild("TopHeader");
        builder.SetTopHeader(DeSerializeHeader(xmlBrowser.GetCurrentElement()));
        xmlBrowser.Pop();
      }

      if (xmlBrowser.ContainsChild("LeftHeader"))
      {
        xmlBrowser.Push();
        xmlBrowser.MoveToChild("LeftHeader");
        builder.SetLeftHeader(DeSerializeHeader(xmlBrowser.GetCurrentElement()));
        xmlBrowser.Pop();
      }

      xmlBrowser.Push();
      xmlBrowser.MoveToChild("ColumnTypes");

      // Columns are added in the order the browser visits the ColumnType elements, and that order
      // fixes the index each cell is later parsed by.
      xmlBrowser.MoveToChild();
      while (xmlBrowser.MoveToNextSibling())
      {
	    builder.AddColumn(AdHocDataTypes.ParseDataType(xmlBrowser.GetNodeText()));
      }
      xmlBrowser.Pop();

      xmlBrowser.Push();
      xmlBrowser.MoveToChild("Rows");
      xmlBrowser.MoveToChild();
      while (xmlBrowser.MoveToNextSibling())
      {
        builder.AddRow();
        // A Row with no Cell children still adds a row through AddRow above, so it comes back as
        // an empty row.
        if (xmlBrowser.ChildrenCount() > 0)
        {
          xmlBrowser.Push();
          xmlBrowser.MoveToChild();
          while (xmlBrowser.MoveToNextSibling())
          {
            // A Cell with text is parsed by its column's type; an empty Cell becomes null,
            // matching how Serialize writes null values.
            if (xmlBrowser.IsNodeTextExists())
              builder.AddCellParseValue(xmlBrowser.GetNodeText());
            else
              builder.AddCell(null);
          }
          xmlBrowser.Pop();
        }
      }
      xmlBrowser.Pop();

      return builder.GetProduct();
    }

    /// <summary>
    /// The children of the header element become top-level items, and DeSerializeHeaderItem
    /// recurses through nested Header elements. Only the Name attribute is restored.
    /// </summary>
    private ITableHeader DeSerializeHeader(XmlElement xml)
    {
      TableHeader result = new TableHeader();
      XmlBrowser xmlBrowser = new XmlBrowser(xml);
      xmlBrowser.MoveToChild();
      while (xmlBrowser.MoveToNextSibling())
      {
	    result.AddItem(DeSerializeHeaderItem(xmlBrowser.GetCurrentElement()));
      }
      return result;
    }

    private ITableHeaderItem DeSerializeHeaderItem(XmlElement xml)
    {
      TableHeaderItem result = new TableHeaderItem();
      XmlBrowser xmlBrowser = new XmlBrowser(xml);
      result.SetName(xmlBrowser.GetAttrValue("Name"));
      if (xmlBrowser.ChildrenCount() > 0)
      {
        xmlBrowser.MoveToChild();
        while (xmlBrowser.MoveToNextSibling())
        {
                result.AddChild(DeSerializeHeaderItem(xmlBrowser.GetCurrentElement()));
        }
      }
      return result;
    }
  }
}
