using System.Collections.Generic;

using Dorlalix.P5.Adhoc.Kernel.Impl;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс, предоставляющий привязку параметров источника данных
    /// </summary>
    public sealed class AdhocDataSourceParamsBinding
    {
        /// <summary>
        /// Источник данных
        /// </summary>
        private P5AdhocDataSource dataSource;

        /// <summary>
        /// Привязка параметров источника данных
        /// </summary>
        private Dictionary<AdhocParam, AdhocVisualItemParam> binding = new Dictionary<AdhocParam, AdhocVisualItemParam>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public AdhocDataSourceParamsBinding()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dataSource">Источник данных</param>
        public AdhocDataSourceParamsBinding(P5AdhocDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        /// <summary>
        /// Возвращает источник данных
        /// </summary>
        /// <returns>Источник данных</returns>
        public P5AdhocDataSource GetDataSource() { return this.dataSource; }

        /// <summary>
        /// Устанавливает источник данных
        /// </summary>
        /// <param name="dataSource">Источник данных</param>
        public void SetDataSource(P5AdhocDataSource dataSource) { this.dataSource = dataSource; }

        /// <summary>
        /// Добавляет привязку параметра источника данных к параметру визуального объекта
        /// </summary>
        /// <param name="dataSourceParam">Параметр источника данных</param>
        /// <param name="binding">Параметр визуального объекта, к которому производится привязка</param>
        public void AddBinding(AdhocParam dataSourceParam, AdhocVisualItemParam binding)
        {
            if (this.IsBinded(dataSourceParam))
            {
                AdhocError.Throw("Data source param already binded:", dataSourceParam.GetName());
            }

            if (!P5Enumerable.Contains<AdhocParam>(dataSource.GetParameters(), dataSourceParam))
            {
                AdhocError.Throw("Parameter does not belong to data source:", dataSourceParam.GetName());
            }

            this.binding.Add(dataSourceParam, binding);
        }

        /// <summary>
        /// Добавляет привязку параметра источника данных к параметру визуального объекта
        /// </summary>
        /// <param name="dataSourceParam">Параметр источника данных</param>
        /// <param name="adhocFrame">Визуальный объект, к которому производится привязка</param>
        /// <param name="frameParam">Параметр визуального объекта</param>
        public void AddBinding(AdhocParam dataSourceParam, P5AdhocFrame adhocFrame, AdhocParam frameParam)
        {
            // Builds the pair with the frame as owner, which also checks that frameParam belongs
            // to that frame.
            this.AddBinding(dataSourceParam, new AdhocVisualItemParam(frameParam, adhocFrame));
        }

        /// <summary>
        /// Проверяет, существует ли привязка параметра источника данных к параметру визуального объекта
        /// </summary>
        /// <param name="dataSourceParam">Параметр источника данных</param>
        /// <returns>Возвращает true, если привязка существует, иначе - false</returns>
        public bool IsBinded(AdhocParam dataSourceParam)
        {
            return this.binding.ContainsKey(dataSourceParam);
        }

        /// <summary>
        /// Возвращает параметр визуального объекта, к которому произведена привязка
        /// параметра источника данных
        /// </summary>
        /// <param name="dataSourceParam">Параметр источника данных</param>
        /// <returns>Параметр визуального объекта, привязанного к параметру источника данных</returns>
        public AdhocVisualItemParam GetBinding(AdhocParam dataSourceParam)
        {
            if (!this.IsBinded(dataSourceParam))
            {
                AdhocError.Throw("Parameter not binded:", dataSourceParam.GetName());
            }
            return this.binding[dataSourceParam];
        }

        /// <summary>
        /// Возвращает все привязанные параметры
        /// </summary>
        /// <returns>Все привязанные параметры</returns>
        public IEnumerable<AdhocParam> GetBindedParams()
        {
            // Returns the live key collection of the dictionary.
            return this.binding.Keys;
        }

        /// <summary>
        /// Очищает привязку
        /// </summary>
        public void Clear()
        {
            this.binding.Clear();
        }
    }
}
