using Dorlalix.P5.Adhoc.Kernel.Impl.Visual;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс, указывающий на связь параметра с визуальным объектом
    /// </summary>
    public sealed class AdhocVisualItemParam
    {
        /// <summary>
        /// Параметр
        /// </summary>
        private AdhocParam param;

        /// <summary>
        /// Владелец параметра
        /// </summary>
        private P5AdhocVisualItem paramOwner;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AdhocVisualItemParam()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="param">Параметр</param>
        /// <param name="paramOwner">Владелец параметра</param>
        public AdhocVisualItemParam(AdhocParam param, P5AdhocVisualItem paramOwner)
        {
            this.param = param;
            this.paramOwner = paramOwner;

            // The check runs after the fields are assigned; when it throws, the new instance is
            // never handed out.
            if (!P5Enumerable.Contains<AdhocParam>(paramOwner.GetParameters(), param))
            {
                AdhocError.Throw("Parameter does not belong to frame:", param.GetName());
            }
        }

        /// <summary>
        /// Возвращает параметр
        /// </summary>
        /// <returns>Параметр</returns>
        public AdhocParam GetParam() { return param; }

        /// <summary>
        /// Устанавливает параметр
        /// </summary>
        /// <param name="param">Параметр</param>
        public void SetParam(AdhocParam param)
        {
            if (!P5Enumerable.Contains<AdhocParam>(paramOwner.GetParameters(), param))
            {
                AdhocError.Throw("Parameter does not belong to frame:", param.GetName());
            }
            this.param = param;
        }

        /// <summary>
        /// Возвращает владельца параметра
        /// </summary>
        /// <returns>Владелец параметра</returns>
        public P5AdhocVisualItem GetParamOwner() { return paramOwner; }

        /// <summary>
        /// Устанавливает владельца параметра
        /// </summary>
        /// <param name="paramOwner">Владелец параметра</param>
        public void SetParamOwner(P5AdhocVisualItem paramOwner) { this.paramOwner = paramOwner; }
    }
}
