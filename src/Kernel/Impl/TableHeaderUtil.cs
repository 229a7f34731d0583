/*
 * Answers layout questions about a header tree: its leaves in order, a sub-header covering chosen
 * leaves, and the depth and width of each item. CalcDepth and CalcWidth store their results in
 * dictionaries keyed by item, so GetItemDepth and GetItemWidth throw for any item not covered by
 * the last matching Calc call, and GetDepth and GetTotalWidth return 0 until then.
 */
#region using

using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Заголовок таблицы
  /// </summary>
  /// <remarks>
  /// Пустой заголовок таблице можно задавать 3-мя способами - null, TableHeader без детей или TableHeader с детьми без имен
  /// </remarks>
  public sealed class TableHeaderUtil
  {
    private readonly ITableHeader header;

    private int depth;
    private int curDepth;

    private int totalWidth;

    private readonly Dictionary<ITableHeaderItem, int> item2depth = new Dictionary<ITableHeaderItem, int>();
    private readonly Dictionary<ITableHeaderItem, int> item2width = new Dictionary<ITableHeaderItem, int>();

    public TableHeaderUtil(ITableHeader header)
    {
      this.header = header;
    }

    public bool IsLeaf(ITableHeaderItem item)
    {
      return item.GetChildrenCount() == 0;
    }

    public List<ITableHeaderItem> GetLeafs()
    {
      List<ITableHeaderItem> result = new List<ITableHeaderItem>();
      foreach (var item in header.GetItems())
      {
        GatherLeafs(item, result);
      }
      return result;
    }

    /// <summary>
    /// Walks depth-first with children in order, so leaves come out in the order they appear across
    /// the header. An item with no children counts as a leaf even at the top level.
    /// </summary>
    private void GatherLeafs(ITableHeaderItem root, List<ITableHeaderItem> result)
    {
      if (IsLeaf(root))
      {
        result.Add(root);
        return;
      }
      foreach (var child in root.GetChildren())
      {
        GatherLeafs(child, result);
      }
    }

    /// <summary>
    /// Извлечь фрагмент целого заголовка, включающий только указанные элементы
    /// </summary>
    /// <param name="leafs">Список с листьями</param>
    /// <returns>Заголовок с указанными элементами</returns>
    public ITableHeader Extract(List<ITableHeaderItem> leafs)
    {
      TableHeader result = new TableHeader();
      foreach (ITableHeaderItem item in header.GetItems())
      {
        ITableHeaderItem ext = ExtractForLeafs(item, leafs);
        if (ext != null)
          result.AddItem(ext);
      }
      // Returns null rather than an empty header when no listed leaf was found.
      return result.GetItemCount() > 0 ? result : null;
    }
    
    /// <summary>
    /// A listed leaf is returned as the same object. An inner item is rebuilt as a new
    /// TableHeaderItem holding only the branches that reach a listed leaf, and it is dropped when
    /// none do. For example, A with leaves X, Y and Z, given [Y], yields a new A with the single
    /// child Y.
    /// </summary>
    private ITableHeaderItem ExtractForLeafs(ITableHeaderItem root, List<ITableHeaderItem> leafs)
    {
      if (leafs.Contains(root))
        return root;

      TableHeaderItem item = new TableHeaderItem();

      foreach (ITableHeaderItem child in root.GetChildren())
      {
        ITableHeaderItem extItem = ExtractForLeafs(child, leafs);
        if (extItem != null)
          item.AddChild(extItem);
      }

      if (item.GetChildrenCount() > 0)
      {
        item.SetName(root.GetName());
        return item;
      }

      return null;
    }

    public void CalcDepth()
    {
      depth = 0;
      item2depth.Clear();
      foreach (ITableHeaderItem item in header.GetItems())
      {
        curDepth = 0;
        CalcDepthVisit(item);
      }
    }

    public int GetDepth()
    {
      return depth;
    }

    public int GetItemDepth(ITableHeaderItem item)
    {
      return item2depth[item];
    }

    /// <summary>
    /// Top-level items get depth 1, and each child is one deeper; depth keeps the largest value
    /// seen. For example, A → B → C gives a depth of 3.
    /// </summary>
    private void CalcDepthVisit(ITableHeaderItem headerItem)
    {
      curDepth++;
      item2depth[headerItem] = curDepth;
      if (curDepth > depth)
        depth = curDepth;

      foreach (ITableHeaderItem child in headerItem.GetChildren())
      {
        CalcDepthVisit(child);
      }

      curDepth--;
    }

    public void CalcWidth()
    {
      totalWidth = 0;
      item2width.Clear();
      foreach (ITableHeaderItem item in header.GetItems())
      {
        totalWidth += CalcItemWidth(item);
      }
    }

    public int GetTotalWidth()
    {
      return totalWidth;
    }

    public int GetItemWidth(ITableHeaderItem item)
    {
      return item2width[item];
    }

    /// <summary>
    /// A leaf is one unit wide, and an inner item's width is the sum of its children's, which
    /// equals its leaf count. For example, A with children B (leaves X and Y) and C gives B 2, C 1
    /// and A 3.
    /// </summary>
    private int CalcItemWidth(ITableHeaderItem item)
    {
      int result = 0;
      if (item.GetChildrenCount() == 0)
      {
        result = 1;
      }
      else
        foreach (ITableHeaderItem child in item.GetChildren())
        {
            result += CalcItemWidth(child);
        }

      item2width[item] = result;
      return result;
    }
  }
}
