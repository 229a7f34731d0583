/*
 * Holds typed tree data and builds it step by step. P5TreeData keeps a list of root P5TreeNode
 * objects. Each node carries a name, a DataType tag with an untyped value, ordered child nodes and
 * ordered P5Attribute entries. P5TreeDataBuilder fills a P5TreeData through a stack of open nodes:
 * AddTree starts a new root, CreateChild opens a node under the current one, CloseBranch returns
 * to its parent, and SetValue and AddAttribute act on the node on top of the stack. Nothing here
 * checks that a DataType tag agrees with the stored value's runtime type.
 */
using System;
using System.Collections.Generic;
using Dorlalix.P5.Utils;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5Attribute : IAttribute
    {
        private string name;
        private DataType valueType;
        private object value;

        public P5Attribute()
        { }

        public string GetName()
        {
            return name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public DataType GetValueType()
        {
            return valueType;
        }

        public void SetValueType(DataType valueType)
        {
            this.valueType = valueType;
        }

        public object GetValue()
        {
            return value;
        }

        public void SetValue(object value)
        {
            this.value = value;
        }
    }

    public sealed class P5TreeNode : ITreeNode
    {
        private string name;
        private DataType valueType;
        private object value;

        /// <summary>
        /// Children and attributes keep insertion order and accept duplicate names. Lookups by name
        /// compare with string ==, which is ordinal and case-sensitive.
        /// </summary>
        private List<ITreeNode> children = new List<ITreeNode>();
        private List<IAttribute> attributes = new List<IAttribute>();

        public P5TreeNode()
        { }

        public string GetName()
        {
            return name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public DataType GetValueType()
        {
            return valueType;
        }

        public void SetValueType(DataType valueType)
        {
            this.valueType = valueType;
        }

        public object GetValue()
        {
            return value;
        }

        public void SetValue(object value)
        {
            this.value = value;
        }

        public int GetAttributeCount()
        {
            return attributes.Count;
        }

        public IEnumerable<IAttribute> GetAttributes()
        {
            // Returns the internal list itself, so entries added later appear through an
            // enumeration already handed out. Adding while that enumeration is in progress makes
            // List<T> throw InvalidOperationException.
            return attributes;
        }

        public void AddAttribute(IAttribute attribute)
        {
            attributes.Add(attribute);
        }

        public bool AttributeExists(string name)
        {
            // True when at least one attribute has exactly this name; false for an empty list.
            return attributes.Exists(delegate(IAttribute a) { return a.GetName() == name; });
        }

        public IAttribute GetAttribute(string name)
        {
            // Delegates to P5Enumerable.First with the same name test that AttributeExists uses,
            // so callers can check AttributeExists beforehand.
            return P5Enumerable.First<IAttribute>(attributes, delegate(IAttribute a) { return a.GetName() == name; });
        }

        public int GetChildrenCount()
        {
            return children.Count;
        }

        public IEnumerable<ITreeNode> GetChildren()
        {
            // Same live-list behaviour as GetAttributes.
            return children;
        }

        public void AddChild(ITreeNode child)
        {
            children.Add(child);
        }

        public bool ChildExists(string name)
        {
            return children.Exists(delegate(ITreeNode node) { return node.GetName() == name; });
        }

        public ITreeNode GetChild(string name)
        {
            return P5Enumerable.First<ITreeNode>(children, delegate(ITreeNode node) { return node.GetName() == name; });
        }
    }

    public sealed class P5TreeData : ITreeData, IData
    {
        /// <summary>
        /// Root nodes, in the order AddTree was called.
        /// </summary>
        private List<ITreeNode> trees = new List<ITreeNode>();

        public P5TreeData()
        { }

        public DataFormat getFormat()
        {
            // Reports dfTree whatever the trees hold.
            return DataFormat.dfTree;
        }

        public IEnumerable<ITreeNode> GetTrees()
        {
            return trees;
        }

        public void AddTree(ITreeNode tree)
        {
            trees.Add(tree);
        }
    }

    public sealed class P5TreeDataBuilder
    {
        private P5TreeData product;
        /// <summary>
        /// Path of open nodes from the current root down to the node being filled. The top is the
        /// target of SetValue, AddAttribute and CreateChild.
        /// </summary>
        private Stack<P5TreeNode> stack = new Stack<P5TreeNode>();

        /// <summary>
        /// Builds into an existing product, so new trees are appended after any it already holds.
        /// </summary>
        public P5TreeDataBuilder(P5TreeData product)
        {
            this.product = product;
        }

        public P5TreeDataBuilder()
            : this(new P5TreeData())
        { }

        public P5TreeData GetProduct()
        {
            return product;
        }

        public void AddTree(string name)
        {
            // Clearing drops any branches left open from the previous tree, so the new root
            // becomes the only open node even when CloseBranch calls were missing.
            stack.Clear();
            P5TreeNode child = new P5TreeNode();
            child.SetName(name);
            stack.Push(child);
            product.AddTree(child);
        }

        /// <summary>
        /// Each SetValue overload writes the tag that matches its parameter type and replaces any
        /// earlier value on the current node.
        /// </summary>
        public void SetValue(string value)
        {
            GetCurrentNode().SetValueType(DataType.dtString);
            GetCurrentNode().SetValue(value);
        }

        public void SetValue(decimal value)
        {
            GetCurrentNode().SetValueType(DataType.dtNumeric);
            GetCurrentNode().SetValue(value);
        }

        public void SetValue(DateTime value)
        {
            GetCurrentNode().SetValueType(DataType.dtDateTime);
            GetCurrentNode().SetValue(value);
        }

        public void SetValue(bool value)
        {
            GetCurrentNode().SetValueType(DataType.dtBoolean);
            GetCurrentNode().SetValue(value);
        }

        /// <summary>
        /// Example: AddTree("r"), CreateChild("a"), SetValue(1m), CloseBranch(), SetValue("x")
        /// leaves "a" with dtNumeric 1 and "r" with dtString "x".
        /// </summary>
        public void CreateChild(string name)
        {
            P5TreeNode child = new P5TreeNode();
            child.SetName(name);
            GetCurrentNode().AddChild(child);
            stack.Push(child);
        }

        public void CloseBranch()
        {
            // Popping the root empties the stack. After that, SetValue, AddAttribute, CreateChild
            // or another CloseBranch throw InvalidOperationException from Stack<T> until AddTree
            // is called again.
            stack.Pop();
        }

        /// <summary>
        /// General form behind the typed overloads. Here the caller supplies the tag, and it is
        /// stored as given without looking at the value.
        /// </summary>
        public void AddAttribute(string name, DataType valueType, object value)
        {
            P5Attribute attr = new P5Attribute();
            attr.SetName(name);
            attr.SetValueType(valueType);
            attr.SetValue(value);
            GetCurrentNode().AddAttribute(attr);
        }

        public void AddAttribute(string name, bool value)
        {
            AddAttribute(name, DataType.dtBoolean, value);
        }

        public void AddAttribute(string name, string value)
        {
            AddAttribute(name, DataType.dtString, value);
        }

        public void AddAttribute(string name, decimal value)
        {
            AddAttribute(name, DataType.dtNumeric, value);
        }

        public void AddAttribute(string name, DateTime value)
        {
            AddAttribute(name, DataType.dtDateTime, value);
        }

        private P5TreeNode GetCurrentNode()
        {
            // Peek throws InvalidOperationException when no tree has been started or every branch
            // has been closed.
            return stack.Peek();
        }
    }
}
