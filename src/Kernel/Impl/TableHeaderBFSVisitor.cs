#region

using System.Collections.Generic;

#endregion

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
  /// <summary>
  /// BFS по заголовку таблицы
  /// </summary>
  public sealed class TableHeaderBFSVisitor
  {
    /// <summary>
    /// Two queues swap roles: one holds the current level, the other collects the next level's
    /// children.
    /// </summary>
    private readonly Queue<Intf.ITableHeaderItem>[] bfs = 
      new Queue<Intf.ITableHeaderItem>[] { new Queue<Intf.ITableHeaderItem>(), new Queue<Intf.ITableHeaderItem>() };

    private int curQ;
    private Intf.ITableHeaderItem current;
    //filled on each level switch
    private int levelNumber;
    private bool levelSwitched;

    public TableHeaderBFSVisitor(Intf.ITableHeader header)
    {
      //Заполняем очередь элементами первого уровня
      if (header.GetItemCount() > 0)
        foreach (Intf.ITableHeaderItem item in header.GetItems())
          bfs[curQ].Enqueue(item);
    }

    /// <summary>
    /// Returns items level by level, left to right. levelSwitched is true only on the first item of
    /// each new level after the first. levelNumber starts at 0 for the top level.
    /// </summary>
    public bool MoveNext()
    {
      current = null;
      levelSwitched = false;

      // Both queues empty means the whole header has been visited.
      if (bfs[0].Count + bfs[1].Count > 0)
      {
        //Есть какие-то элементы
        if (bfs[curQ].Count > 0)
          //в текущей очереди что-то есть - отдаем их
          current = bfs[curQ].Dequeue();
        else
        {
          //в текущей очереди ничего нет - что-то есть в другой - пора поменять очереди - видимо начался следующий уровень
          curQ = 1 - curQ;
          levelSwitched = true;
          levelNumber++;
          current = bfs[curQ].Dequeue();
        }

        //Добавляем детей в другую очередь
        foreach (Intf.ITableHeaderItem item in current.GetChildren())
          bfs[1 - curQ].Enqueue(item);

        return true;
      }
      else
        return false;
    }

    public int GetLevelNumber()
    {
      return levelNumber;
    }

    public bool IsLevelSwitched()
    {
      return levelSwitched;
    }

    public Intf.ITableHeaderItem GetCurrent()
    {
      return current;
    }
  }
    
}
