using System.Collections.Generic;
using System.Xml;

using Dorlalix.P5.Utils.Xml;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс для сериализации привязки параметров визуальных объектов
    /// </summary>
    public sealed class AdhocVisualItemParamsBindingSerializer
    {
        /// <summary>
        /// Префикс для узлов XML
        /// </summary>
        private string xmlPrefix;

        /// <summary>
        /// Привязка параметров визуального объекта
        /// </summary>
        private AdhocVisualItemParamsBinding binding;

        /// <summary>
        /// Список с проверками ссылок
        /// </summary>
        private List<IAdhocReferenceResolver> verifyReferences;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="binding">Привязка</param>
        /// <param name="xmlPrefix">Префикс XML</param>
        /// <param name="verifyReferences">Список с проверками ссылок</param>
        public AdhocVisualItemParamsBindingSerializer(AdhocVisualItemParamsBinding binding, string xmlPrefix,
            List<IAdhocReferenceResolver> verifyReferences)
        {
            this.binding = binding;
            this.xmlPrefix = xmlPrefix;
            this.verifyReferences = verifyReferences;
        }

        /// <summary>
        /// Сериализует привязку параметров визуального объекта
        /// </summary>
        /// <param name="xml">XML-элемент сериализации</param>
        public void Serialize(XmlElement xml)
        {
            XmlBuilder builder = new XmlBuilder(xml);
            // There are two nested wrapper elements. The prefixed element is the one to pass back
            // to the deserializer, which looks for "PropertiesBinding" directly beneath it.
            builder.CreateChild(xmlPrefix + ".PropertiesBinding");
            builder.CreateChild("PropertiesBinding");
            AdhocVisualItemParam binding;

            foreach (AdhocParam target in this.binding.GetBindedParams())
            {
                builder.CreateChild("Binding");
                builder.CreateAttr("PropertyName", target.GetName());
                binding = this.binding.GetBinding(target);
                // The id written here is what ResolveBlockParam looks up with FindVisualItem after
                // loading.
                builder.CreateAttr("SourceBlockId", binding.GetParamOwner().GetId());
                builder.CreateAttr("SourceProperty", binding.GetParam().GetName());
                builder.CloseBranch();
            }
            builder.CloseBranch();
            // The two CloseBranch calls close the inner and outer wrapper elements.
            builder.CloseBranch();
        }
    }

    /// <summary>
    /// Класс, предоставляющий десериализацию привязки параметров визуальных объектов
    /// </summary>
    public sealed class AdhocVisualItemParamsBindingDeSerializer
    {
        /// <summary>
        /// Префикс для узлов XML
        /// </summary>
        private string xmlPrefix;

        /// <summary>
        /// Привязка параметров визуального объекта
        /// </summary>
        private AdhocVisualItemParamsBinding binding;

        /// <summary>
        /// Визуальный объект
        /// </summary>
        private P5AdhocVisualItem visualItem;

        /// <summary>
        /// Список неразрешенных ссылок
        /// </summary>
        private List<IAdhocReferenceResolver> unresolvedReferences;

        /// <summary>
        /// Конструктор привязки параметров визуальных объектов
        /// </summary>
        /// <param name="binding">Привязка визуального объекта</param>
        /// <param name="xmlPrefix">Префикс для узлов XML</param>
        /// <param name="unresolvedReferences">Список неразрешенных ссылок</param>
        public AdhocVisualItemParamsBindingDeSerializer(AdhocVisualItemParamsBinding binding, string xmlPrefix,
            List<IAdhocReferenceResolver> unresolvedReferences)
        {
            this.binding = binding;
            this.visualItem = binding.GetVisualItem();
            this.xmlPrefix = xmlPrefix;
            this.unresolvedReferences = unresolvedReferences;
        }

        /// <summary>
        /// Десериализует привязку параметров визуальных объектов
        /// </summary>
        /// <param name="xml">XML-элемент десериализации</param>
        public void DeSerialize(XmlElement xml)
        {
            XmlBrowser browser = new XmlBrowser(xml);
            browser.MoveToChild("PropertiesBinding");
            browser.MoveToChild();

            while (browser.MoveToNextSibling())
            {
                string propertyName = browser.GetAttrValue("PropertyName");
                // The target parameter belongs to this item and can be checked at once. An unknown
                // name fails now rather than when references are resolved.
                AdhocParam targetParam = visualItem.GetParameters().GetParam(propertyName);
                if (targetParam == null)
                {
                    AdhocError.Throw("Parameter does not belong to frame:", propertyName);
                }

                // Для разрешения ссылок на визуальный объект создаем дополнительный
                // класс-обертку
                unresolvedReferences.Add(new ResolveBlockParam(binding, targetParam,
                    browser.GetAttrValue("SourceBlockId"), browser.GetAttrValue("SourceProperty")));
            }
        }

        /// <summary>
        /// Класс, обертывающий сериализованную ссылку на источник привязки
        /// для разрешения ссылки через механизм отложенного разрешения ссылок
        /// </summary>
        private sealed class ResolveBlockParam : IAdhocReferenceResolver
        {
            private AdhocVisualItemParamsBinding binding;
            private AdhocParam myParam;
            private string sourceBlockId;
            private string sourcePropertyName;

            public ResolveBlockParam(AdhocVisualItemParamsBinding binding, AdhocParam myParam, string sourceBlockId,
                string sourcePropertyName)
            {
                this.binding = binding;
                this.myParam = myParam;
                this.sourceBlockId = sourceBlockId;
                this.sourcePropertyName = sourcePropertyName;
            }

            /// <summary>
            /// Разрешает ссылку
            /// </summary>
            /// <param name="referencesHolder">Контейнер ссылок</param>
            public void ResolveReference(IAdhocReferencesHolder referencesHolder)
            {
                P5AdhocVisualItem sourceVisualItem = referencesHolder.FindVisualItem(sourceBlockId);
                if (sourceVisualItem == null)
                {
                    AdhocError.Throw("Can not resolve reference to frame. Id=", sourceBlockId);
                }

                AdhocParam sourceParam = sourceVisualItem.GetParameters().GetParam(sourcePropertyName);
                if (sourceParam == null)
                {
                    AdhocError.Throw("Parameter does not belong to frame:", sourcePropertyName);
                }
                // AddBinding throws if myParam was already bound, for example when the same
                // Binding element appears twice.
                binding.AddBinding(myParam, new AdhocVisualItemParam(sourceParam, sourceVisualItem));
            }
        }
    }
}
