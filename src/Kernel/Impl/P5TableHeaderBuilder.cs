/*
 * Builds a TableHeader tree, keeping a stack whose top is the item that new children attach to.
 * AddHeaderItem starts a new top-level item, AddHeaderChild nests a child under the current item
 * and makes it current, and CloseHeaderBranch steps back up one level. PutPath merges a whole path
 * of names into the tree instead, reusing items whose names already match.
 */
#region

using System.Collections.Generic;
using Dorlalix.P5.Adhoc.Kernel.Intf;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// Билдер, используемый для построения заголовков таблиц
  /// </summary>
  public sealed class P5TableHeaderBuilder
  {
    private TableHeader product;
    private readonly Stack<TableHeaderItem> stack = new Stack<TableHeaderItem>();

    public P5TableHeaderBuilder(TableHeader product)
    {
      this.product = product;
    }

    public P5TableHeaderBuilder() : this(new TableHeader())
    {

    }

    public TableHeader GetProduct()
    {
      return product;
    }

    /// <summary>
    /// For example, after PutPath(["A","X"]), a call to PutPath(["A","Y"]) finds A at the top level
    /// and adds only Y under it, so A has children X and Y. The stack ends holding the path's items
    /// with the deepest on top, and an empty path leaves the stack empty.
    /// </summary>
    public void PutPath(IEnumerable<string> path)
    {
      stack.Clear();
      var enumerator = path.GetEnumerator();
      if (!enumerator.MoveNext())
        return;

      var headerItemName = enumerator.Current;

      TableHeaderItem innerHeaderItem = ((TableHeaderItem) P5Enumerable.FirstOrDefault<ITableHeaderItem>(product.GetItems(), i => i.GetName() == headerItemName));
      if (innerHeaderItem == null)
      {
        innerHeaderItem = new TableHeaderItem();
        innerHeaderItem.SetName(headerItemName);
        product.AddItem(innerHeaderItem);
      }
      stack.Push(innerHeaderItem);

      while (enumerator.MoveNext())
      {
        headerItemName = enumerator.Current;

        var innerChildren = innerHeaderItem.GetChildren();
        var prevHeaderItem = innerHeaderItem;
        innerHeaderItem =
          (TableHeaderItem) (P5Enumerable.FirstOrDefault<ITableHeaderItem>(innerChildren, c => c.GetName() == headerItemName));

        if (innerHeaderItem == null)
        {
          innerHeaderItem = new TableHeaderItem();
          innerHeaderItem.SetName(headerItemName);
          prevHeaderItem.AddChild(innerHeaderItem);
        }
        stack.Push(innerHeaderItem);
      }
    }

    public void AddHeaderItem(string name)
    {
      TableHeaderItem item = new TableHeaderItem();
      item.SetName(name);

      product.AddItem(item);
      // Clearing the stack drops any branch still open before this call, so later AddHeaderChild
      // calls attach to this new item.
      stack.Clear();
      stack.Push(item);
    }

    public TableHeaderItem GetCurrentHeaderItem()
    {
      return stack.Peek();
    }

    public void AddHeaderChild(string name)
    {
      TableHeaderItem item = new TableHeaderItem();
      item.SetName(name);

      GetCurrentHeaderItem().AddChild(item);

      stack.Push(item);
    }

    public void CloseHeaderBranch()
    {
      stack.Pop();
    }
  }
}
