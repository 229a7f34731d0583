namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для сериализации/десериализации деревьев.
    /// </summary>
    public sealed class P5TreeDataSerializer : IP5DataXmlSerializer
    {
        /// <summary>
        /// Определяет данный класс по входному хэндлеру как сериализующий.
        /// </summary>
        /// <param name="data">Входной хэндлер.</param>
        /// <returns>True если входной хэндлер имеет тип ITreeData, False в другом случае.</returns>
        public bool IsMyData(Intf.IData data)
        {
            return data is Intf.ITreeData;
        }

        /// <summary>
        /// Сериализует дерево в XML.
        /// </summary>
        /// <param name="data">Входное дерево.</param>
        /// <param name="xml">XML, в котором расположены данные.</param>
        public void Serialize(Intf.IData data, System.Xml.XmlElement xml)
        {
            // The cast assumes IsMyData already returned true for this value; any other IData type
            // fails here.
            Intf.ITreeData treeData = (Intf.ITreeData)data;
            Dorlalix.P5.Utils.Xml.XmlBuilder xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);

            //серилизации деревьев
            xmlBuilder.CreateChild("TreeData");
            foreach (Intf.ITreeNode treeNode in treeData.GetTrees())
            {
                // Each root tree is written into the "TreeData" element as a sibling, in GetTrees
                // order.
                SerializeTreeNode(treeNode, xmlBuilder.GetCurrentElement());
            }
            xmlBuilder.CloseBranch();
        }

        /// <summary>
        /// Сериализация дерева.
        /// </summary>
        /// <param name="treeNode">Входное дерево.</param>
        /// <param name="xml">Узел в который будут сериализованы данные.</param>
        private void SerializeTreeNode(Intf.ITreeNode treeNode, System.Xml.XmlElement xml)
        {
            Dorlalix.P5.Utils.Xml.XmlBuilder xmlBuilder = new Dorlalix.P5.Utils.Xml.XmlBuilder(xml);
            xmlBuilder.CreateChild("TreeNode");
            xmlBuilder.CreateAttr("Name", treeNode.GetName());

            //сериализация аттрибутов узла
            xmlBuilder.CreateChild("Attributes");
            foreach (Intf.IAttribute treeAttribute in treeNode.GetAttributes())
            {
                xmlBuilder.CreateChild("Attribute");
                xmlBuilder.CreateAttr("Name", treeAttribute.GetName());
                // The type is stored as a string so that reading can choose the parser before it
                // reads the text.
                xmlBuilder.CreateAttr("Type", AdHocDataTypes.DataTypeToString(treeAttribute.GetValueType()));

                // A null value gets no text at all. On reading, a missing text leaves the
                // attribute without a value, so null survives the round trip.
                if (treeAttribute.GetValue() != null)
                {
                    // The value is written with the invariant culture, so ParseAdhocValue has to
                    // accept that same text form for the declared type.
                    xmlBuilder.SetText(System.Convert.ToString(treeAttribute.GetValue(), System.Globalization.CultureInfo.InvariantCulture));
                }
                xmlBuilder.CloseBranch();
            }
            xmlBuilder.CloseBranch();

            //сериализация дочерних элементов дерева
            xmlBuilder.CreateChild("Children");
            foreach (Intf.ITreeNode childNode in treeNode.GetChildren())
            {
                SerializeTreeNode(childNode, xmlBuilder.GetCurrentElement());
            }
            xmlBuilder.CloseBranch();

            // This closes the "TreeNode" element; the two earlier CloseBranch calls close
            // "Attributes" and "Children".
            xmlBuilder.CloseBranch();
        }

        /// <summary>
        /// Определяет данный класс по входному XML-фрагменту как десериализующий.
        /// </summary>
        /// <param name="xml">Входной XML-фрагмент. </param>
        /// <returns>True если входной XML-фрагмент десериализуется по данному описанию, False в другом случае.</returns>
        public bool IsMyXml(System.Xml.XmlElement xml)
        {
            // Only the element name is checked, so the element passed in must be the "TreeData"
            // element itself and not its parent.
            return xml.Name == "TreeData";
        }

        /// <summary>
        /// Десериализует дерево из XML.
        /// </summary>
        /// <param name="xml">XML, в котором расположены данные.</param>
        /// <returns>Дерево.</returns>
        public Intf.IData DeSerialize(System.Xml.XmlElement xml)
        {
            Dorlalix.P5.Utils.Xml.XmlBrowser xmlBrowser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);

            // Trees are added in document order, which keeps the order in which they were written.
            P5TreeData treeData = new P5TreeData();
            //десериализация деревьев
            xmlBrowser.MoveToChild();
            while (xmlBrowser.MoveToNextSibling())
            {
                treeData.AddTree(DeSerializeTreeNode(xmlBrowser.GetCurrentElement()));
            }
            return treeData;
        }

        /// <summary>
        /// Десериализация дерева.
        /// </summary>
        /// <param name="xml">Узел в котором расположены данные.</param>
        /// <returns>Дерево.</returns>
        private P5TreeNode DeSerializeTreeNode(System.Xml.XmlElement xml)
        {
            P5TreeNode treeNode = new P5TreeNode();
            Dorlalix.P5.Utils.Xml.XmlBrowser xmlBrowser = new Dorlalix.P5.Utils.Xml.XmlBrowser(xml);
            treeNode.SetName(xmlBrowser.GetAttrValue("Name"));

            //десериализация аттрибутов
            if (xmlBrowser.ContainsChild("Attributes"))
            {
                // Push and Pop bracket the move into "Attributes", so the later "Children" lookup
                // starts from the node again.
                xmlBrowser.Push();
                xmlBrowser.MoveToChild("Attributes");
                xmlBrowser.MoveToChild();
                while (xmlBrowser.MoveToNextSibling())
                {
                    P5Attribute treeAttribute = new P5Attribute();
                    treeAttribute.SetName(xmlBrowser.GetAttrValue("Name"));
                    // The type is set before the value because the value parser takes the type
                    // read here.
                    treeAttribute.SetValueType(AdHocDataTypes.ParseDataType(xmlBrowser.GetAttrValue("Type")));

                    if (xmlBrowser.IsNodeTextExists())
                    {
                        // The text is parsed only when it exists, which mirrors Serialize writing
                        // text only for non-null values.
                        treeAttribute.SetValue(AdHocDataTypes.ParseAdhocValue(treeAttribute.GetValueType(), xmlBrowser.GetNodeText()));
                    }
                    treeNode.AddAttribute(treeAttribute);
                }
                xmlBrowser.Pop();
            }

            //десериализация дочерних элементов дерева
            if (xmlBrowser.ContainsChild("Children"))
            {
                xmlBrowser.Push();
                xmlBrowser.MoveToChild("Children");
                xmlBrowser.MoveToChild();
                while (xmlBrowser.MoveToNextSibling())
                {
                    treeNode.AddChild(DeSerializeTreeNode(xmlBrowser.GetCurrentElement()));
                }
                xmlBrowser.Pop();
            }
            return treeNode;
        }
    }
}
