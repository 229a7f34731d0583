using System.Xml;
using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Utils.Xml;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для сериализации/десериализации данных.
    /// </summary>
    public sealed class P5DataXmlSerializer : IDataXmlSerializer
    {
        /// <summary>
        /// Сериализует данные в XML.
        /// </summary>
        /// <param name="data">Данные.</param>
        /// <param name="xml">XML, в котором расположены данные.</param>
        public void Serialize(IData data, XmlElement xml)
        {
            // Получаем сериализатор данных
            IP5DataXmlSerializer dataXmlSerializer = P5DataSerializersHolder.INST.GetSerializer(data);
            // Data with no registered serializer ends here with an error.
            if (dataXmlSerializer == null)
            {
                // Отсутствует сериализатор данных
                AdhocError.Throw("No serializer for data");
            }

            // Сериализация данных
            dataXmlSerializer.Serialize(data, xml);
        }

        /// <summary>
        /// Десериализует данные из XML.
        /// </summary>
        /// <param name="xml">XML, в котором расположены данные.</param>
        /// <returns>Данные.</returns>
        public IData DeSerialize(XmlElement xml)
        {
            // Получаем десериализатор данных
            IP5DataXmlSerializer dataSerializer = P5DataSerializersHolder.INST.GetSerializer(xml);
            // The holder chooses by the element, for example by the "TreeData" name that the tree
            // serializer checks.
            if (dataSerializer == null)
            {
                // Отсутствует десериализатор данных
                AdhocError.Throw("No deserializer for xml");
            }

            // Десериализация данных
            return dataSerializer.DeSerialize(xml);
        }
    }
}
