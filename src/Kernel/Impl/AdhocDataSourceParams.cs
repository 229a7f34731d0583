using System.Collections.Generic;

using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс, реализующий интерфейс IAdhocDataSourceParamsDesc,
    /// определяющий параметры источника данных
    /// </summary>
    public sealed class AdhocDataSourceParams : AdhocParams, IAdhocDataSourceParamsDesc
    {
        /// <summary>
        /// Список, содержащий опциональные параметры
        /// </summary>
        private List<AdhocParam> optionalParams = new List<AdhocParam>();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public AdhocDataSourceParams()
        {
        }

        /// <summary>
        /// Проверяет, является ли указанный параметр опциональным.
        /// </summary>
        /// <param name="param">Параметр</param>
        /// <returns>Возвращает true, если параметр является опциональным, иначе - false</returns>
        bool IAdhocDataSourceParamsDesc.IsOptionalParam(IAdhocParamDesc param)
        {
            if (!(param is AdhocParam))
            {
                return false;
            }

            return optionalParams.Contains((AdhocParam)param);
        }

        /// <summary>
        /// Добавляет резервный параметр
        /// </summary>
        /// <param name="param">Параметр</param>
        /// <param name="optional">Опциональный ли параметр</param>
        public void AddReservedParam(AdhocParam param, bool optional)
        {
            // Optional parameters are always reserved ones; custom parameters cannot be made
            // optional.
            AddReservedParam(param);
            if (optional)
            {
                optionalParams.Add(param);
            }
        }

        /// <summary>
        /// Подготавливает параметры в соответствии с описанием
        /// </summary>
        /// <param name="dataSourceParams">Коллекция параметров из биндинга</param>
        /// <returns>Массив подготовленных параметров</returns>
        public DataSourceParam[] PrepareParams(DataSourceParam[] dataSourceParams)
        {
            List<DataSourceParam> preparedParams = new List<DataSourceParam>();
            // For each parameter, the input with the same name is used, and the first one wins if
            // several share the name.
            foreach (AdhocParam paramDesc in this)
            {
                // Ищем параметр
                DataSourceParam source = P5Enumerable.FirstOrDefault<DataSourceParam>(dataSourceParams, p =>
                    p.GetName() == paramDesc.GetName());

                // Параметр не найден
                if (source == null || source.GetValue() == null)
                {
                    // Не найден опциональный параметр
                    if (optionalParams.Contains(paramDesc))
                    {
                        continue;
                    }

                    //инициализируем параметр значением по умолчанию
                    source = new DataSourceParam(paramDesc.GetName(), paramDesc.GetDefaultValue());
                }

                //проверка на совпадение типов
                if (AdHocDataTypes.ToAdhoc(source.GetValue().GetType()) != paramDesc.GetDataType())
                {
                    AdhocError.Throw("Wrong param value type:", source.GetName());
                }

                preparedParams.Add(source);
            }

            return preparedParams.ToArray();
        }
    }
}
