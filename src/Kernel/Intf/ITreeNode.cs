using System.Collections.Generic;

namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Node of tree data with a typed value, attributes and children.
    /// </summary>
    public interface ITreeNode
    {
        string GetName();

        DataType GetValueType();

        object GetValue();

        int GetAttributeCount();

        IEnumerable<IAttribute> GetAttributes();

        bool AttributeExists(string name);

        IAttribute GetAttribute(string name);

        int GetChildrenCount();

        IEnumerable<ITreeNode> GetChildren();

        bool ChildExists(string name);

        ITreeNode GetChild(string name);
    }
}
