using System;
using System.Data;

using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс-помощник для работы с параметрами источника данных
    /// </summary>
    public sealed class P5DataSourceParamsHelper
    {
        /// <summary>
        /// Параметры источника данных
        /// </summary>
        private DataSourceParam[] parameters;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parameters">Параметры источника данных</param>
        public P5DataSourceParamsHelper(DataSourceParam[] parameters)
        {
            this.parameters = parameters;
        }

        /// <summary>
        /// Проверяет, существуют ли параметры источника данных с указанным именем
        /// </summary>
        /// <param name="paramName">Имя параметра источника данных</param>
        /// <returns>Возвращает true, если параметры существуют, иначе - false</returns>
        public bool ParamExists(string paramName)
        {
            return P5Enumerable.FirstOrDefault<DataSourceParam>
                    (parameters, p => p.GetName() == paramName) != null;
        }

        /// <summary>
        /// Возвращает значение параметра источника данных
        /// </summary>
        /// <param name="paramName">Имя параметра источника данных</param>
        /// <returns>Значение параметра источника данных</returns>
        public string ParamValueAsString(string paramName)
        {
            return (string)P5Enumerable.First<DataSourceParam>(parameters, p => p.GetName() == paramName).GetValue();
        }

        /// <summary>
        /// Возвращает значение параметра источника данных
        /// </summary>
        /// <param name="paramName">Имя параметра источника данных</param>
        /// <returns>Значение параметра источника данных</returns>
        public decimal ParamValueAsDecimal(string paramName)
        {
            // Unboxing requires a boxed decimal exactly. An int or double value, or a null,
            // throws.
            return (decimal)P5Enumerable.First<DataSourceParam>(parameters, p => p.GetName() == paramName).GetValue();
        }

        /// <summary>
        /// Возвращает значение параметра источника данных
        /// </summary>
        /// <param name="paramName">Имя параметра источника данных</param>
        /// <returns>Значение параметра источника данных</returns>
        public DateTime ParamValueAsDateTime(string paramName)
        {
            // Unboxing requires a boxed DateTime. A null value throws.
            return (DateTime)P5Enumerable.First<DataSourceParam>(parameters, p => p.GetName() == paramName).GetValue();
        }
    }
}
