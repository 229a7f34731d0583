using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{

    /// <summary>
    /// Описания ошибок
    /// </summary>
    public sealed class AdhocErrorMessages : ErrorMessages
    {

        /// <summary>
        /// Тип данных не распознан:
        /// </summary>
        public const string UNKNOWN_DATA_TYPE = "Unknown data type:";

        /// <summary>
        /// Неизвестный тип параметра источника данных:
        /// </summary>
        public const string UNKNOWN_DATASOURCE_PARAM_TYPE = "Unknown data source param type:";

        /// <summary>
        /// Не распознан тип:
        /// </summary>
        public const string UNKNOWN_TYPE = "Unknown type:";

        /// <summary>
        /// Id не может быть пустым
        /// </summary>
        public const string ID_CANNOT_BE_NULL = "Id can not be null";

        /// <summary>
        /// Некорректный Id:
        /// </summary>
        public const string INCORRECT_ID = "Incorrect Id:";

        /// <summary>
        /// Cсылка на тему не может быть разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REFERENCE_DEFTHEME = "Can not resolve reference to defaultTheme. id=";

        /// <summary>
        /// Тема не может быть пустой
        /// </summary>
        public const string THEME_CANNOT_BE_NULL = "Theme can not be null";

        /// <summary>
        /// Тема уже существует. Id=
        /// </summary>
        public const string THEME_ALREADY_EXISTS = "Theme already exists. Id=";

        /// <summary>
        /// Не определен десериализатор для соединения
        /// </summary>
        public const string NO_DESERIALIZER_FOR_CONNECTION = "No deserializer for connection";

        /// <summary>
        /// Не определен десериализатор для источника данных
        /// </summary>
        public const string NO_DESERIALIZER_FOR_DATASOURCE = "No deserializer for data source";

        /// <summary>
        /// Для источника данных с текущи типом и Id не определен сериализатор. Id=
        /// </summary>
        public const string NO_SERIALIZER_FOR_DATASOURCE = "No serializer for data source. Id=";

        /// <summary>
        /// Для соединения с текущи типом и Id не определен сериализатор. Id=
        /// </summary>
        public const string NO_SERIALIZER_FOR_CONNECTION = "No serializer for connection. Id=";

        /// <summary>
        /// Источник данных не может быть пустым
        /// </summary>
        public const string DATASOURCE_CANNOT_BE_NULL = "DataSource can not be null";

        /// <summary>
        /// Источник данных уже существует. Id=
        /// </summary>
        public const string DATASOURCE_ALREADY_EXISTS = "Data source already exists. Id=";

        /// <summary>
        /// Соединение не может быть пустым
        /// </summary>
        public const string CONNECTION_CANNOT_BE_NULL = "Connection can not be null";

        /// <summary>
        /// Соединение уже существует. Id=
        /// </summary>
        public const string CONNECTION_ALREADY_EXISTS = "Connection already exists. Id=";

        /// <summary>
        /// Не определен сериализатор для данных
        /// </summary>
        public const string NO_SERIALIZER_FOR_DATA = "No serializer for data";

        /// <summary>
        /// Не определен десериализатор для документа
        /// </summary>
        public const string NO_DESERIALIZER_FOR_XML = "No deserializer for xml";

        /// <summary>
        /// Параметр источника данных должен иметь значение по умолчанию:
        /// </summary>
        public const string DS_PARAM_SHOULD_HAVE_DEF_VALUE = "Data source parameter should have default value:";

        /// <summary>
        /// Параметр источника данных уже существует:
        /// </summary>
        public const string DS_PARAM_ALREADY_EXISTS = "Data source param already exists:";

        /// <summary>
        /// Неверное значение параметра для типа:
        /// </summary>
        public const string WRONG_PARAM_VALUE_TYPE = "Wrong param value type:";

        /// <summary>
        /// Неизвестный драйвер метабазы:
        /// </summary>
        public const string UNKNOWN_METABASE_DRIVER = "Unknown metabase driver:";

        /// <summary>
        /// myType не может быть пустым
        /// </summary>
        public const string MYTYPE_CANNOT_BE_NULL = "myType can not be null";

        /// <summary>
        /// В строке слишком много ячеек!
        /// </summary>
        public const string TOO_MANY_CELLS_IN_ROW = "Too many cells in row!";

        /// <summary>
        /// Формат не поддерживается:
        /// </summary>
        public const string FORMAT_NOT_SUPPORTED = "Format not supported:";

        /// <summary>
        /// Ссылка на соединение MSSQL не была разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_MSSQLCONNECTION = "Can not resolve reference to MssqlConnection. Id=";

        /// <summary>
        /// Ссылка на соединение Oracle не была разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_ORACONNECTION = "Can not resolve reference to OracleConnection. Id=";

        /// <summary>
        /// Ссылка на соединение к метабазе не была разрешена
        /// </summary>
        public const string CANNOT_RESOLVE_REF_METABASECONNECTION = "Can not resolve reference to AdhocMetabaseConnection";

        /// <summary>
        /// Неподдерживаемый тип ячейки pivot
        /// </summary>
        public const string UNSUPPORTED_PIVOT_CELL_TYPE = "Unsupported pivot cell type";

        /// <summary>
        /// Не удается открыть метабазу
        /// </summary>
        public const string CANNOT_OPEN_METABASE = "Can not open metabase";

        /// <summary>
        /// Не удается найти объект метабазы:
        /// </summary>
        public const string CANNOT_FIND_METABASE_OBJECT = "Can not find metabase object:";

        /// <summary>
        /// Неизвестный режим экспорта в HTML:
        /// </summary>
        public const string UNKNOWN_HTML_EXPORT_MODE = "Unknown HTML export mode:";

        /// <summary>
        /// В панели уже есть элемент. Id=
        /// </summary>
        public const string STACKPANEL_ALREADY_CONTAINS_CHILD = "Stack panel already contains child. Id=";

        /// <summary>
        /// Не определен сериализатор для визуального элемента. Id=
        /// </summary>
        public const string NO_SERIALIZER_FOR_VISUALITEM = "No serializer for visual item. Id=";

        /// <summary>
        /// Не определен десериализатор для визуального элемента:
        /// </summary>
        public const string NO_DESERIALIZER_FOR_VISUALITEM = "No deserializer for visual item:";

        /// <summary>
        /// Некорректная строка размера:
        /// </summary>
        public const string INCORRECT_SIZE_STRING = "Incorrect size string:";

        /// <summary>
        /// Некорректная строка отступов:
        /// </summary>
        public const string INCORRECT_MARGIN_STRING = "Incorrect margin string:";

        /// <summary>
        /// Некорректная ориентация панели со стеком:
        /// </summary>
        public const string INCORRECT_STACKPANEL_ORIENTATION = "Incorrect stack panel orientation:";

        /// <summary>
        /// Представление не разрешается
        /// </summary>
        public const string VIEW_NOT_ALLOWED = "View not allowed";

        /// <summary>
        /// Представление может содержать только один дочерний элемент
        /// </summary>
        public const string VIEW_MAY_CONTAIN_ONLY_ONE_CHILD = "View may contain only one child";

        /// <summary>
        /// Элемент не может быть пустым
        /// </summary>
        public const string ITEM_CANNOT_BE_NULL = "Item can not be null.";

        /// <summary>
        /// Элемент уже существует. Id=
        /// </summary>
        public const string ITEM_ALREADY_EXISTS = "Item already exists. Id=";

        /// <summary>
        /// Не найден элемент по умолчанию. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_DEFVIEW = "Can not find default view. Id=";

        /// <summary>
        /// Ячейка грида уже занята.
        /// </summary>
        public const string GRIDCELL_ALREADY_OCCUPIED = "Grid cell already occupied.";

        /// <summary>
        /// SelectedIndex находится за границами допустимых значений
        /// </summary>
        public const string SELINDEX_OUT_OF_BOUNDS = "SelectedIndex is out of bounds";

        /// <summary>
        /// Тип элемента:
        /// </summary>
        public const string ITEM_TYPE = "Item type:";

        /// <summary>
        /// Источник данных не найден. Id=
        /// </summary>
        public const string DATASOURCE_NOT_FOUND = "Data source not found. Id=";

        /// <summary>
        /// Соединение не найдено. Id=
        /// </summary>
        public const string CONNECTION_NOT_FOUND = "Connection not found. Id=";

        /// <summary>
        /// Тема не найдена. Id=
        /// </summary>
        public const string THEME_NOT_FOUND = "Theme not found. Id=";

        /// <summary>
        /// У источника данных MSSQL нет соединения. Id=
        /// </summary>
        public const string MSSQLDATASOURCE_HASNO_CONNECTION = "MSSQL data source has no connection. Id=";

        /// <summary>
        /// У источника данных Oracle нет соединения. Id=
        /// </summary>
        public const string ORACLEDATASOURCE_HASNO_CONNECTION = "Oracle data source has no connection. Id=";

        /// <summary>
        /// У источника Express-отчет нет соединения. Id=
        /// </summary>
        public const string EXPREPORTDATASOURCE_HASNO_CONNECTION = "Express-report data source has no connection. Id=";

        /// <summary>
        /// У процедурного источника данных нет соединения. Id=
        /// </summary>
        public const string PROCREPORT_HASNO_CONNECTION = "Procedural report data source has no connection. Id=";

        /// <summary>
        /// Cсылка на источник данных не может быть разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_DATASOURCE = "Can not resolve reference to data source. Id=";

        /// <summary>
        /// Не найден стиль по умолчанию. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_DEFSTYLE = "Can not resolve reference to default style. Id=";

        /// <summary>
        /// Для объекта не задан сериализатор:
        /// </summary>
        public const string NO_SERIALIZER_FOR = "No serializer for";

        /// <summary>
        /// Для объекта не задан десериализатор:
        /// </summary>
        public const string NO_DESERIALIZER_FOR = "No deserializer for";

        /// <summary>
        /// Некорректный аргумент
        /// </summary>
        public const string BAD_ARGUMENT = "Bad argument";

        /// <summary>
        /// Неверное значение AppliedTo
        /// </summary>
        public const string BAD_APPLIEDTO_VALUE = "Bad AppliedTo value";

        /// <summary>
        /// Неверный формат цвета:
        /// </summary>
        public const string INCORRECT_COLOR_STRING = "Incorrect color string:";

        /// <summary>
        /// Стиль элемента не найден. Id=
        /// </summary>
        public const string OBJSTYLE_NOT_FOUND = "Object style not found. Id=";

        /// <summary>
        /// Стиль не найден. Id=
        /// </summary>
        public const string STYLE_NOT_FOUND = "Style not found. Id=";

        /// <summary>
        /// Cссылка на стиль не может быть разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_STYLE = "Can not resolve reference to style. Id=";

        /// <summary>
        /// Cссылка на тему не может быть разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REF_THEME = "Can not resolve reference to theme. Id=";

        /// <summary>
        /// Стиль по умолчанию не найден в списке стилей. Id=
        /// </summary>
        public const string DEFTYLE_NOT_IN_STYLES = "Default style is not in styles. Id=";

        /// <summary>
        /// Параметр уже существует:
        /// </summary>
        public const string PARAM_ALREADT_EXISTS = "Param already exists:";

        /// <summary>
        /// Нельзя удалить зарезервированный параметр:
        /// </summary>
        public const string CANNOT_REMOVE_RESERVED_PARAM = "Can not remove reserved param:";

        /// <summary>
        /// Ссылка на фрейм не может быть разрешена. Id=
        /// </summary>
        public const string CANNOT_RESOLVE_REFERENCE_FRAME = "Can not resolve reference to frame. Id=";

        /// <summary>
        /// Этот параметр источника данных уже привязан к параметру фрейма:
        /// </summary>
        public const string DATASOURCEPARAM_ALREADY_BINDED = "Data source param already binded:";

        /// <summary>
        /// Параметр не привязан:
        /// </summary>
        public const string PARAM_NOT_BINDED = "Parameter not binded:";

        /// <summary>
        /// Параметр не принадлежит этому источнику данных:
        /// </summary>
        public const string PARAM_DOESNOT_BELONG_DATASOURCE = "Parameter does not belong to data source:";

        /// <summary>
        /// Параметр не принадлежит этому фрейму:
        /// </summary>
        public const string PARAM_DOESNOT_BELONG_FRAME = "Parameter does not belong to frame:";

        /// <summary>
        /// Источник данных не принадлежит этому фрейму:
        /// </summary>
        public const string DATASOURCE_DOESNOT_BELONG_FRAME = "Data source does not belong to frame:";

        /// <summary>
        /// Этот параметры фрейма уже привязан
        /// </summary>
        public const string FRAME_PARAM_ALREADY_BINDED = "Frame param already binded";

        /// <summary>
        /// Зависимость между параметрами уже существует:
        /// </summary>
        public const string PARAM_DEPENDENCY_ALREADY_EXISTS = "Parameter dependency already exist:";

        /// <summary>
        /// Некорректный URI адхока:
        /// </summary>
        public const string INCORRECT_RESOURCE_URI = "Incorrect adhoc-resource URI:";

        /// <summary>
        /// Некорректный URI файла:
        /// </summary>
        public const string INCORRECT_FILE_URI = "Incorrect file URI:";

        /// <summary>
        /// Cссылка на фоновое изображение не может быть разрешена:
        /// </summary>
        public const string CANNOT_RESOLVEREF_BACKGROUNDIMG = "Can not resolve reference to background image:";

        /// <summary>
        /// Cссылка на изображение не может быть разрешена:
        /// </summary>
        public const string CANNOT_RESOLVEREF_IMAGE = "Can not resolve reference to image:";

        /// <summary>
        /// Не удается найти ресурс:
        /// </summary>
        public const string CANNOT_FIND_RESOURCE = "Can not find resource:";

        /// <summary>
        /// Неизвестный тип URI:
        /// </summary>
        public const string UNKNOWN_URI_TYPE = "Unknown URI type:";

        /// <summary>
        /// Аргумент не может быть пустым
        /// </summary>
        public const string ARGUMENT_CANNOT_BE_NULL = "Argument can not be null";

        /// <summary>
        /// Неизвестный тип диаграммы:
        /// </summary>
        public const string UNKNOWN_CHART_TYPE = "Unknown chart type:";

        /// <summary>
        /// Ссылка на ресурс не может быть разрешена:
        /// </summary>
        public const string CANNOT_RESOLVEREF_RESOURCE = "Can not resolve reference to resource:";

        /// <summary>
        /// Неверный тип ресурса:
        /// </summary>
        public const string INCORRECT_RESOURCE_TYPE = "Incorrect resource type:";

        /// <summary>
        /// Неподдерживаемый тип переменной:
        /// </summary>
        public const string UNSUPPORTED_VARIANT_TYPE = "Unsupported variant type:";

        /// <summary>
        /// Неподдерживаемый тип базовых данных
        /// </summary>
        public const string UNSUPPORTED_DBDATATYPE = "Unsupported DbDataType:";

        /// <summary>
        /// Модель уже имеет представление
        /// </summary>
        public const string MODEL_ALREADY_HAS_VIEW = "Model already has view";

        /// <summary>
        /// Модель не зарегистрирована:
        /// </summary>
        public const string MODEL_NOT_REGISTERED = "Model is not registered:";

        /// <summary>
        /// Нельзя использовать разделитель несколько раз
        /// </summary>
        public const string CANNOT_USE_SPLITTER_MORE_ONE_TIME = "Can not use splitter more than one time";

        /// <summary>
        /// Неизвестный тип текста
        /// </summary>
        public const string UNKNOWN_TEXTDATA_TYPE = "Unknown TextData type";

        /// <summary>
        /// Неизвестный режим экспортирования express-отчета
        /// </summary>
        public const string UNKNOWN_EXPRESSREPORT_MODE = "Unknown express report mode";

        /// <summary>
        /// Единственный экземпляр класса
        /// </summary>
        public static readonly AdhocErrorMessages INST = new AdhocErrorMessages();

        /// <summary>
        /// Конструктор закрытый
        /// </summary>
        private AdhocErrorMessages()
        {
            // Translations are registered only if the kernel is already loaded when INST is first
            // created. Otherwise messages stay in the English texts of the constants, because the
            // instance is built once.
            if (KeAdhoc.INST.IsLoaded())
            {
                IErrorMessageTranslator t = KeAdhoc.INST.CreateErrorMessagesTranslator();
                // The translator fills this instance, so translations become visible through INST.
                t.TranslateErrorMessages(this);
            }

        }

    }

}
