using System.Xml;

using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Utils.Strings;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для сериализации параметров источника данных
    /// </summary>
    public sealed class AdhocDataSourceParamsSerializer
    {
        /// <summary>
        /// Сериализует параметры источника данных
        /// </summary>
        /// <param name="dataSourceParams">Параметры источника данных</param>
        /// <param name="xml">XML-элемент сериализации</param>
        public void Serialize(AdhocDataSourceParams dataSourceParams, XmlElement xml)
        {
            XmlBuilder builder = new XmlBuilder(xml);

            builder.CreateChild("DataSourceParams");
            foreach (AdhocParam param in dataSourceParams)
            {
                // Сохраняем только пользовательские параметры
                if (!dataSourceParams.IsReserved(param))
                {
                    builder.CreateChild("DataSourceParam");

                    builder.CreateAttr("DataType", AdHocDataTypes.DataTypeToString(param.GetDataType()));
                    builder.CreateAttr("Name", param.GetName());

                    if (!P5StringUtils.IsEmpty(param.GetDescription()))
                    {
                        builder.CreateAttr("Description", param.GetDescription());
                    }

                    // A custom parameter without a default value throws here, partway through
                    // writing, because Value is the only value that is stored.
                    if (param.GetDefaultValue() == null)
                    {
                        AdhocError.Throw("Data source parameter should have default value:", param.GetName());
                    }

                    // The default is written with the invariant culture and read back with
                    // ParseAdhocValue for the saved type.
                    builder.CreateAttr("Value", System.Convert.ToString(param.GetDefaultValue(), System.Globalization.CultureInfo.InvariantCulture));
                    builder.CloseBranch();
                }
            }
            builder.CloseBranch();
        }
    }

    /// <summary>
    /// Класс, предоставляющий десериализацию параметров источника данных
    /// </summary>
    public sealed class AdhocDataSourceParamsDeSerializer
    {
        /// <summary>
        /// Десериализует параметры источника данных
        /// </summary>
        /// <param name="result">Параметры источника данных</param>
        /// <param name="xml">XML-элемент десериализации</param>
        public void DeSerialize(AdhocDataSourceParams result, XmlElement xml)
        {
            // Clear keeps the reserved parameters, so a saved custom parameter with the same name
            // as one of them throws in AddParam.
            result.Clear();

            XmlBrowser browser = new XmlBrowser(xml);
            browser.MoveToChild();
            while (browser.MoveToNextSibling())
            {
                // When the DataType attribute is missing, the enum's default member is used both
                // as the type and as the parser for Value.
                DataType type = default(DataType);

                if (browser.IsAttrExists("DataType"))
                {
                    type = AdHocDataTypes.ParseDataType(browser.GetAttrValue("DataType"));
                }
                AdhocParam param = new AdhocParam(browser.GetAttrValue("Name"), type,
                    AdHocDataTypes.ParseAdhocValue(type, browser.GetAttrValue("Value")));

                if (browser.IsAttrExists("Description"))
                {
                    param.SetDescription(browser.GetAttrValue("Description"));
                }
                result.AddParam(param);
            }
        }
    }
}
