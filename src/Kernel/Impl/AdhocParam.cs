namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    /// <summary>
    /// Класс, реализующий интерфейс IAdhocParamDesc
    /// </summary>
    public sealed class AdhocParam : Intf.IAdhocParamDesc
    {
        /// <summary>
        /// Имя параметра.
        /// </summary>
        private string name;

        /// <summary>
        /// Описание параметра.
        /// </summary>
        private string description;

        /// <summary>
        /// Тип параметра.
        /// </summary>
        private Intf.DataType type;

        /// <summary>
        /// Значаение параметра по умолчанию
        /// </summary>
        private object defaultValue;

        /// <summary>
        /// Текущее значение параметра
        /// </summary>
        private object value;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public AdhocParam()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <param name="type">Тип параметра</param>
        /// <param name="defaultValue">Значение параметра по умолчанию</param>
        public AdhocParam(string name, Intf.DataType type, object defaultValue)
        {
            this.name = name;
            this.type = type;
            // The default value is stored as given; nothing checks it against the type here.
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <param name="type">Тип параметра</param>
        public AdhocParam(string name, Intf.DataType type) : this(name, type, null) { }

        /// <summary>
        /// Возвращает имя параметра.
        /// </summary>
        /// <returns>Имя параметра.</returns>
        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Устанавливает имя параметра.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        public void SetName(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Возвращает описание параметра.
        /// </summary>
        /// <returns>Описание параметра.</returns>
        public string GetDescription()
        {
            return description;
        }

        /// <summary>
        /// Устанавливает описание параметра.
        /// </summary>
        /// <param name="description">Описание параметра.</param>
        public void SetDescription(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Возвращает тип параметра.
        /// </summary>
        /// <returns>Тип параметра.</returns>
        public Intf.DataType GetDataType()
        {
            return type;
        }

        /// <summary>
        /// Устанавливает тип параметра.
        /// </summary>
        /// <param name="type">Тип параметра.</param>
        public void SetDataType(Intf.DataType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Возвращает значение параметра по умолчанию
        /// </summary>
        /// <returns>Значаение параметра по умолчанию</returns>
        public object GetDefaultValue()
        {
            return defaultValue;
        }

        /// <summary>
        /// Устанавливает значение параметра по умолчанию
        /// </summary>
        /// <param name="defaultValue">Значение параметра по умолчанию</param>
        public void SetDefaultValue(object defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Возвращает текущее значение параметра
        /// </summary>
        /// <returns>Текущее значение параметра</returns>
        public object GetValue()
        {
            return value;
        }

        /// <summary>
        /// Устанавливает текущее значение параметра
        /// </summary>
        /// <param name="value">Текущее значение параметра</param>
        public void SetValue(object value)
        {
            this.value = value;
        }
    }
}
