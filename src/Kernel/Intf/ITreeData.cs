using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Result data made of root trees.
    /// </summary>
    public interface ITreeData
    {
        IEnumerable<ITreeNode> GetTrees();
    }
}
