using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для сериализации привязки параметров источника данных
    /// </summary>
    public sealed class AdhocDataSourceParamsBindingSerializer
    {
        /// <summary>
        /// Префикс для узлов XML
        /// </summary>
        private string xmlPrefix;

        /// <summary>
        /// Привязка параметров источника данных
        /// </summary>
        private AdhocDataSourceParamsBinding paramsBinding;

        /// <summary>
        /// Список с проверками ссылок
        /// </summary>
        private List<IAdhocReferenceResolver> verifyReferences;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="paramsBinding">Привязка параметров источника данных</param>
        /// <param name="xmlPrefix">Префикс для узлов XML</param>
        /// <param name="verifyReferences">Список с проверками ссылок</param>
        public AdhocDataSourceParamsBindingSerializer(AdhocDataSourceParamsBinding paramsBinding, string xmlPrefix,
            List<IAdhocReferenceResolver> verifyReferences)
        {
            this.paramsBinding = paramsBinding;
            this.xmlPrefix = xmlPrefix;
            this.verifyReferences = verifyReferences;
        }

        /// <summary>
        /// Сериализует привязку параметров источника данных
        /// </summary>
        /// <param name="xml">XML-элемент сериализации</param>
        public void Serialize(XmlElement xml)
        {
            XmlBuilder builder = new XmlBuilder(xml);
            AdhocVisualItemParam binding;
            foreach (AdhocParam source in paramsBinding.GetBindedParams())
            {
                builder.CreateChild("Param");
                builder.CreateAttr("ParamName", source.GetName());
                binding = paramsBinding.GetBinding(source);
                // Every bound owner is cast to P5AdhocFrame, so a binding whose owner is any other
                // kind of visual item throws here.
                builder.CreateAttr("SourceBlockId", binding.GetParamOwner().GetId());
                // A check for each referenced frame is queued in the shared list, outside the XML.
                verifyReferences.Add(new VerifyFrameRef((P5AdhocFrame)binding.GetParamOwner()));
                builder.CreateAttr("SourceProperty", binding.GetParam().GetName());
                builder.CloseBranch();
            }
        }
    }

    /// <summary>
    /// Класс, предоставляющий десериализацию привязки параметров источника данных
    /// </summary>
    public sealed class AdhocDataSourceParamsBindingDeSerializer
    {
        /// <summary>
        /// Префикс для узлов XML
        /// </summary>
        private string xmlPrefix;

        /// <summary>
        /// Привязка параметров источника данных
        /// </summary>
        private AdhocDataSourceParamsBinding paramsBinding;

        /// <summary>
        /// Список неразрешенных ссылок
        /// </summary>
        private List<IAdhocReferenceResolver> unresolvedReferences;

        /// <summary>
        /// Конструктор пречязки параметров источника данных
        /// </summary>
        /// <param name="paramsBinding">Привязка параметров источника данных</param>
        /// <param name="xmlPrefix">Префикс для узлов XML</param>
        /// <param name="unresolvedReferences">Список неразрешенных ссылок</param>
        public AdhocDataSourceParamsBindingDeSerializer(AdhocDataSourceParamsBinding paramsBinding, string xmlPrefix,
            List<IAdhocReferenceResolver> unresolvedReferences)
        {
            this.paramsBinding = paramsBinding;
            this.xmlPrefix = xmlPrefix;
            this.unresolvedReferences = unresolvedReferences;
        }

        /// <summary>
        /// Десериализует привязку параметров источника данных
        /// </summary>
        /// <param name="xml">XML-элемент десериализации</param>
        public void DeSerialize(XmlElement xml)
        {
            // Очищаем предыдущие привязки
            paramsBinding.Clear();

            XmlBrowser browser = new XmlBrowser(xml);
            browser.MoveToChild();

            while (browser.MoveToNextSibling())
            {
                // Для разрешения ссылок на параметры фреймов создаем дополнительный
                // класс-обертку
                unresolvedReferences.Add(new ResolveParamBinding(paramsBinding,
                    browser.GetAttrValue("ParamName"), browser.GetAttrValue("SourceBlockId"),
                    browser.GetAttrValue("SourceProperty")));
            }
        }

        /// <summary>
        /// Класс, обертывающий сериализованную ссылку на источник
        /// привязки для разрешения ссылки через механизм отложенного
        /// разрешения ссылок
        /// </summary>
        private sealed class ResolveParamBinding : IAdhocReferenceResolver
        {
            private AdhocDataSourceParamsBinding paramsBinding;

            private string dataSourceParamName;

            private string frameId;

            private string frameParamName;

            public ResolveParamBinding(AdhocDataSourceParamsBinding paramsBinding, string dataSourceParamName,
                string frameId, string frameParamName)
            {
                this.paramsBinding = paramsBinding;
                this.dataSourceParamName = dataSourceParamName;
                this.frameId = frameId;
                this.frameParamName = frameParamName;
            }

            /// <summary>
            /// Разрешает ссылку
            /// </summary>
            /// <param name="referencesHolder">Контейнер ссылок</param>
            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                P5AdhocFrame adhocFrame = referencesHolder.FindFrame(frameId);

                AdhocParam dataSourceParam = paramsBinding.GetDataSource().GetParameters().GetParam(dataSourceParamName);
                if (dataSourceParam == null)
                {
                    AdhocError.Throw("Parameter does not belong to data source:", dataSourceParamName);
                }

                if (adhocFrame == null)
                {
                    AdhocError.Throw("Can not resolve reference to frame. Id=", frameId);
                }

                AdhocParam frameParam = adhocFrame.GetParameters().GetParam(frameParamName);
                if (frameParam == null)
                {
                    AdhocError.Throw("Parameter does not belong to frame:", frameParamName);
                }
                // This overload wraps the frame and its parameter, so a frame parameter that does
                // not belong to the frame throws there.
                paramsBinding.AddBinding(dataSourceParam, adhocFrame, frameParam);
            }
        }
    }
}
