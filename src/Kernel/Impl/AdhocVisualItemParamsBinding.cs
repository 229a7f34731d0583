using System;
using System.Collections.Generic;

using Dorlalix.P5.Adhoc.Kernel.Intf;
using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс, предоставляющий привязку параметров визуального объекта
    /// </summary>
    public sealed class AdhocVisualItemParamsBinding
    {
        /// <summary>
        /// Визуальный объект
        /// </summary>
        private P5AdhocVisualItem visualItem;

        /// <summary>
        /// Содержит привязку параметров визуальных объектов
        /// </summary>
        private Dictionary<AdhocParam, AdhocVisualItemParam> binding = new Dictionary<AdhocParam, AdhocVisualItemParam> ();

        /// <summary>
        /// Содержит ссылки на параметры привязки
        /// </summary>
        private Dictionary<AdhocParam, List<AdhocVisualItemParam>> dependOnMe = new Dictionary<AdhocParam, List<AdhocVisualItemParam>>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public AdhocVisualItemParamsBinding()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="visualItem">Экземпляр анализируемого визуального объекта</param>
        public AdhocVisualItemParamsBinding(P5AdhocVisualItem visualItem)
        {
            this.visualItem = visualItem;
        }

        /// <summary>
        /// Возвращает экземпляр анализируемого визуального объекта
        /// </summary>
        /// <returns>Экземпляр анализируемого визуального объекта</returns>
        public P5AdhocVisualItem GetVisualItem() { return this.visualItem; }

        /// <summary>
        /// Устанавливает экземпляр анализируемого визуального объекта
        /// </summary>
        /// <param name="visualItem">Экземпляр анализируемого визуального объекта</param>
        public void SetVisualItem(P5AdhocVisualItem visualItem) { this.visualItem = visualItem; }

        /// <summary>
        /// Добавляет привязку параметра визуального объекта
        /// </summary>
        /// <param name="myParam">Параметр визуального объекта, к которому привязывается другой параметр</param>
        /// <param name="binding">Параметр источника привязки</param>
        public void AddBinding(AdhocParam myParam, AdhocVisualItemParam binding)
        {
            if (this.IsBinded(myParam))
            {
                AdhocError.Throw("Frame param already binded", myParam.GetName());
            }

            if (!P5Enumerable.Contains<AdhocParam>(visualItem.GetParameters(), myParam))
            {
                AdhocError.Throw("Parameter does not belong to data source:", myParam.GetName());
            }

            // The forward link is stored here, and the reverse link on the source item's own
            // binding object. The source owner therefore needs a binding object of its own.
            this.binding.Add(myParam, binding);
            // The reverse entry records this item and myParam under the source parameter, so the
            // source can find the parameters that depend on it.
            binding.GetParamOwner().GetParamsBinding().AddDependOnMe(binding.GetParam(), this.visualItem, myParam);
        }

        /// <summary>
        /// Проверяет, существует ли привязка параметра к источнику
        /// </summary>
        /// <param name="frameParam">Параметр визуального объекта</param>
        /// <returns>Возвращает true, если привязка существует, иначе - false</returns>
        public bool IsBinded(AdhocParam frameParam)
        {
            return this.binding.ContainsKey(frameParam);
        }

        /// <summary>
        /// Возвращает источник привязки параметра
        /// </summary>
        /// <param name="visualItemParam">Параметр визуального объекта</param>
        /// <returns>Источник привязки параметра</returns>
        public AdhocVisualItemParam GetBinding(AdhocParam visualItemParam)
        {
            if (!IsBinded(visualItemParam))
            {
                AdhocError.Throw("Parameter not binded:", visualItemParam.GetName());
            }
            return this.binding[visualItemParam];
        }

        /// <summary>
        /// Возвращает все привязанные параметры
        /// </summary>
        /// <returns>Все привязанные параметры</returns>
        public IEnumerable<AdhocParam> GetBindedParams()
        {
            // Returns the live key collection. Adding or clearing bindings while a caller
            // enumerates it breaks that enumeration.
            return this.binding.Keys;
        }

        /// <summary>
        /// Возвращает число привязанных параметров
        /// </summary>
        /// <returns>Число привязанных параметров</returns>
        public int GetBindedParamsCount()
        {
            return this.binding.Count;
        }

        /// <summary>
        /// Добавляет визуальный объект к списку визуальных объектов, ссылающихся на
        /// источник привязки
        /// </summary>
        /// <param name="myParam">Источник привязки</param>
        /// <param name="paramOwner">Визуальный объект, ссылающийся на источник привязки</param>
        /// <param name="param">Визуальный параметр, ссылающийся на источник</param>
        public void AddDependOnMe(AdhocParam myParam, P5AdhocVisualItem paramOwner, AdhocParam param)
        {
            // Получаем список всех визуальных объектов, зависящих от указанного
            // источника
            List<AdhocVisualItemParam> dependentOnMy;
            if (!dependOnMe.ContainsKey(myParam))
            {
                dependentOnMy = new List<AdhocVisualItemParam>();
                dependOnMe.Add(myParam, dependentOnMy);
            }
            else
            {
                dependentOnMy = dependOnMe[myParam];
            }
            // A repeat registration throws instead of adding a second copy of the same dependency.
            if (dependentOnMy.Exists(delegate(AdhocVisualItemParam p) { return p.GetParam() == param; }))
            {
                AdhocError.Throw("Parameter dependency already exist:", param.GetName());
            }

            //всем объектам , которые зависят от текущего будем передавать
            //текущий объект
            dependentOnMy.Add(new AdhocVisualItemParam(param, paramOwner));
        }

        /// <summary>
        /// Возвращает список визуальных объектов, ссылающихся на источник привязки
        /// </summary>
        /// <param name="myParam">Источник привязки</param>
        /// <returns>Список визуальных объектов, ссылающихся на источник привязки</returns>
        public List<AdhocVisualItemParam> GetDependOnMe(AdhocParam myParam)
        {
            if (!dependOnMe.ContainsKey(myParam))
            {
                return new List<AdhocVisualItemParam>();
            }
            else
            {
                return dependOnMe[myParam];
            }
        }

        /// <summary>
        /// Очищает привязку
        /// </summary>
        public void Clear()
        {
            // The reverse entries on the source items go too, so the same binding can be added
            // again.
            foreach (KeyValuePair<AdhocParam, AdhocVisualItemParam> pair in this.binding)
            {
                pair.Value.GetParamOwner().GetParamsBinding().GetDependOnMe(pair.Value.GetParam()).RemoveAll(
                    delegate(AdhocVisualItemParam p) { return p.GetParam() == pair.Key; });
            }
            this.binding.Clear();
            this.dependOnMe.Clear();
        }
    }
}
