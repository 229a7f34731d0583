using System.Collections.Generic;

using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс коллекции параметров фрейма.
    /// </summary>
    public class AdhocParams : IEnumerable<AdhocParam>, IAdhocParamsDesc
    {
        /// <summary>
        /// Поля класса.
        /// </summary>
        private List<AdhocParam> items = new List<AdhocParam>();
        /// <summary>
        /// Every reserved entry is also in items; GetCustomParamsCount and Clear both depend on
        /// that.
        /// </summary>
        private List<AdhocParam> reserved = new List<AdhocParam>();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public AdhocParams()
        {
        }

        #region -- Реализация method IAdhocParamsDesc --

        /// <summary>
        /// Возвращает количество параметров в коллекции.
        /// </summary>
        /// <returns>Число параметров.</returns>
        int IAdhocParamsDesc.GetParamsCount()
        {
            return items.Count;
        }

        /// <summary>
        /// Возвращает все параметры коллекции.
        /// </summary>
        /// <returns>Параметры.</returns>
        IEnumerable<IAdhocParamDesc> IAdhocParamsDesc.GetParams()
        {
            return P5Enumerable.Cast<IAdhocParamDesc>(items);
        }

        /// <summary>
        /// Является ли данный параметр системным.
        /// </summary>
        /// <param name="param">Параметр.</param>
        /// <returns>True если параметр является системным, иначе False.</returns>
        bool IAdhocParamsDesc.IsReservedParam(IAdhocParamDesc param)
        {
            // Parameters of any other implementation are never counted as reserved.
            if (!(param is AdhocParam))
            {
                return false;
            }

            // Contains compares instances by reference, because AdhocParam does not override
            // Equals.
            return reserved.Contains((AdhocParam)param);
        }

        #endregion

        #region -- method AdhocParams --

        /// <summary>
        /// Добавляет пользовательский параметр в коллекцию.
        /// </summary>
        /// <param name="param">Параметр.</param>
        public void AddParam(AdhocParam param)
        {
            // проверка на существование параметра в коллекции
            if (items.Exists(delegate(AdhocParam p) { return p.GetName() == param.GetName(); }))
            {
                AdhocError.Throw("Param already exists:", param.GetName());
            }

            items.Add(param);
        }

        /// <summary>
        /// Добавляет системный параметр в коллекцию.
        /// </summary>
        /// <param name="param">Параметр.</param>
        public void AddReservedParam(AdhocParam param)
        {
            // AddParam runs first, so a duplicate name throws before the reserved list changes.
            AddParam(param);
            reserved.Add(param);
        }

        /// <summary>
        /// Удаляет параметр из коллекции.
        /// </summary>
        /// <param name="param">Параметр.</param>
        public void Remove(AdhocParam param)
        {
            // Removing a parameter that is not in the collection does nothing.
            if (reserved.Contains(param))
            {
                AdhocError.Throw("Can not remove reserved param:", param.GetName());
            }

            items.Remove(param);
        }

        /// <summary>
        /// Возвращает параметр с именем name.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <returns>Параметр.</returns>
        public AdhocParam GetParam(string name)
        {
            // Returns null when no parameter has this name. Names are unique, so at most one can
            // match.
            return P5Enumerable.FirstOrDefault<AdhocParam>(items, p => p.GetName() == name);
        }

        /// <summary>
        /// Проверяет, является ли указанный параметр системным.
        /// </summary>
        /// <param name="param">Параметр.</param>
        /// <returns>True, если является.</returns>
        public bool IsReserved(AdhocParam param)
        {
            return reserved.Contains(param);
        }
        #endregion

        #region -- Реализация interface IEnumerable<AdhocParam> --

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator<AdhocParam> IEnumerable<AdhocParam>.GetEnumerator()
        {
            return items.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Получает пользовательские параметры.
        /// </summary>
        public IEnumerable<AdhocParam> GetCustomParams()
        {
            foreach (AdhocParam param in items)
            {
                if (!reserved.Contains(param))
                {
                    yield return param;
                }
            }
        }

        /// <summary>
        /// Возвращает число пользовательских параметров
        /// </summary>
        public int GetCustomParamsCount()
        {
            // This count is correct only while every reserved parameter is also in items.
            return items.Count - reserved.Count;
        }

        /// <summary>
        /// Очищает коллекцию (кроме системных элементов).
        /// </summary>
        public void Clear()
        {
            // Reserved parameters are added back in the order they were reserved, so their former
            // positions among the custom parameters are lost.
            items.Clear();
            items.AddRange(reserved);
        }
    }
}
