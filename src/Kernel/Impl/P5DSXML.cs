/*
 * Collects the string names for elements, attributes and fixed values of the adhoc report's XML
 * form. The names are grouped by area: report root, data providers and connections, inline data,
 * layout containers, styles and themes, bindings, resources, visualizers and chart types. Every
 * member is a const string, so C# copies each value into every assembly that uses it at compile
 * time. Changing a value therefore needs those assemblies rebuilt, or old and new text will be in
 * use at once.
 */
using System;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public static class P5DSXML
    {
		/// <summary>
		/// Root names: ADHOC_REPORT's value is the text of ADHOC followed by REPORT, but it is kept
		/// as its own literal rather than built from the other two.
		/// </summary>
		public const string ADHOC = "Adhoc";
		public const string REPORT = "Report";
		public const string ADHOC_REPORT = "AdhocReport";
		public const string DATA_PROVIDERS = "DataProviders";
		public const string DATA_SOURCES = "DataSources";
		public const string ID = "Id";

		/// <summary>
		/// ORACONNECTION uses the short Ora prefix while ORACLE_DATASOURCE spells Oracle in full,
		/// so the two are distinct tokens and neither can stand in for the other.
		/// </summary>
		public const string CONNECTIONS = "Connections";
		public const string ORACONNECTION = "OraConnection";
		public const string MSSQLCONNECTION = "MSSQLConnection";
		public const string CONNECTION_STRING = "ConnectionString";
		public const string MSSQL_DATASOURCE = "MsSqlDataSource";
		public const string ORACLE_DATASOURCE = "OracleDataSource";
		public const string CONNECTION_ID = "ConnectionId";
	    public const string SQL = "Sql";
		public const string DATASOURCE_PARAMS = "DataSourceParams";
		public const string DATASOURCE_PARAM = "DataSourceParam";
		public const string DATATYPE = "DataType";
		public const string NAME = "Name";
		public const string VALUE = "Value";
	    /// <summary>
	    /// Parameter type values are lowercase, unlike the PascalCase names around them; XML names
	    /// and ordinal string equality are case-sensitive, so Number would not equal
	    /// PARAMTYPE_NUMBER.
	    /// </summary>
	    public const string PARAMTYPE_NUMBER = "number";
	    public const string PARAMTYPE_STRING = "string";
	    public const string PARAMTYPE_DATE = "date";
	    public const string PARAMTYPE_BOOLEAN = "boolean";

	    //P5 kernel connection parameters
	    public const string	P5METABASE_CONNECTION = "P5MetabaseConnection";
	    /// <summary>
	    /// SERVER and USER are distinct from SERVER_NAME and USERNAME further down, whose values
	    /// differ, so each pair must not be mixed up when reading or writing connection settings.
	    /// </summary>
	    public const string	DRIVER = "Driver";
	    public const string	SERVER = "Server";
	    public const string	USER = "User";
	    public const string	PASSWORD = "Password";
	    public const string SCHEMA = "Schema";

	    /// <summary>
	    /// The express and procedural report names appear again below as P5EXPRESS_REPORT and
	    /// P5PROCEDURAL_REPORT, which have no DataSource suffix and are different values.
	    /// </summary>
	    public const string P5_EXPRESSREPORT_DATASOURCE = "P5ExpressReportDataSource";
	    public const string METABASE_OBJECTID = "MetabaseObjectId";
		public const string P5_PROCEDURALREPORT_DATASOURCE = "P5ProceduralReportDataSource";

		public const string THEMES = "Themes";
		public const string THEME = "Theme";
		public const string DEFAULT_THEME_ID = "DefaultThemeId";
	    public const string DESCRIPTION = "Description";
	    public const string SERVER_NAME = "ServerName";
	    public const string LOGIN = "Login";
	    public const string USERNAME = "Username";

		// Oracle data source config parameters
	    public const string SERVICE = "Service";

		/// <summary>
		/// Names for data held as text, in three shapes: table (TABLEDATA, headers, column types,
		/// rows, cells), tree (TREEDATA, TREENODE, attributes, children) and HTML.
		/// </summary>
		public const string TEXT_DATASOURCE = "TextDataSource";
		public const string TABLEDATA = "TableData";
		public const string TOPHEADER = "TopHeader";
		public const string LEFTHEADER = "LeftHeader";
	    public const string COLUMNTYPES = "ColumnTypes";
	    public const string COLUMNTYPE = "ColumnType";
		public const string ROWS = "Rows";
		public const string ROW = "Row";
		public const string CELL = "Cell";
		public const string HEADER = "Header";
		public const string TREEDATA = "TreeData";
		public const string TREENODE = "TreeNode";
		public const string ATTRIBUTES = "Attributes";
		public const string ATTRIBUTE = "Attribute";
		public const string TYPE = "Type";
		public const string CHILDREN = "Children";
		public const string HTMLDATA = "HtmlData";
		public const string HTMLSOURCE = "HtmlSource";
		public const string LINKED_OBJECTS = "LinkedObjects";
		public const string LINKED_OBJECT = "LinkedObject";
		public const string TEXT_DATA = "TextData";

		/// <summary>
		/// Lowercase values, like the parameter types above, so case matters when they are compared
		/// with text.
		/// </summary>
		public const string HTML = "html";
		public const string PLAIN = "plain";

		public const string STACK_PANEL = "StackPanel";
		public const string MINWIDTH = "MinWidth";
		public const string WIDTH = "Width";
		public const string MINHEIGHT = "MinHeight";
		public const string HEIGHT = "Height";
		public const string MARGIN = "Margin";

		public const string INNER_MARGIN = "InnerMargin";

		/// <summary>
		/// VERTICAL and HORIZONTAL are plain words, while the StackPanelOrientation members carry
		/// an spo prefix, so Enum.Parse of this text would not find them and mapping needs explicit
		/// code.
		/// </summary>
		public const string ORIENTATION = "Orientation";
		public const string VERTICAL = "Vertical";
		public const string HORIZONTAL = "Horizontal";

		public const string VIEW = "View";
		public const string VIEWS = "Views";
		public const string DEFAULT_VIEW = "DefaultView";
		public const string GRID = "Grid";

		/// <summary>
		/// The dotted names keep the Grid.Column and Grid.Row form; a dot is legal in an XML name,
		/// so they can be used directly as element or attribute names.
		/// </summary>
		public const string GRIDCOLUMN = "Grid.Column";
		public const string GRIDROW = "Grid.Row";
		public const string GRID_COLUMNDEFINITIONS = "Grid.ColumnDefinitions";
		public const string COLUMNDEFINITIONS = "ColumnDefinitions";
		public const string COLUMNDEFINITION = "ColumnDefinition";
		public const string GRID_ROWDEFINITIONS = "Grid.RowDefintions";
		public const string ROWDEFINITIONS = "RowDefintions";
		public const string ROWDEFINITION = "RowDefintion";

		public const string PAGE_CONTROL = "PageControl";
		public const string PAGE = "Page";
		public const string SELECTED_INDEX = "SelectedIndex";

		
		public const string HTML_BLOCK = "HtmlBlock";

		public const string DATASOURCE_PARAM_VALUES = "DataSourceParamValues";

		public const string TABCONTROL = "TabControl";
		public const string BACKGROUND_COLOR = "BackgroundColor";
		public const string BACKGROUND_IMAGE = "BackgroundImage";

		public const string C = "C";
		public const string L = "L";

		public const string STYLE_ID = "StyleId";

		public const string STYLE = "Style";
		public const string OBJECT_STYLE = "ObjectStyle";
		public const string APPLIED_TO = "AppliedTo";

		public const string FRAME = "Frame";

		public const string DEFAULT_STYLE_ID = "DefaultStyleId";
		public const string THEME_ID = "ThemeId";

		public const string CAPTION_BACKGROUND_COLOR = "CaptionBackgroundColor";
		public const string CAPTION_BACKGROUND_IMAGE = "CaptionBackgroundImage";
		public const string BODY_BACKGROUND_COLOR = "BodyBackgroundColor";
		public const string BODY_BACKGROUND_IMAGE = "BodyBackgroundImage";


		public const string CUSTOM_PROPERTIES = "CustomProperties";

		public const string CUSTOM_PROPERTY = "CustomProperty";
		public const string PROPERTY_NAME = "PropertyName";
		public const string DEFAULT_VALUE = "DefaultValue";
		public const string PROPERTIES_BINDING = "PropertiesBinding";
		public const string BINDING = "Binding";
		public const string SOURCE_BLOCK_ID = "SourceBlockId";
		public const string SOURCE_PROPERTY = "SourceProperty";

	    public const string DATASOURCE_ID = "DataSourceId";
	    public const string PARAM = "Param";
		public const string PARAM_NAME = "ParamName";

		public const string RESOURCES = "Resources";
		public const string RESOURCE = "Resource";

		public const string CAPTION = "Caption";
		public const string TEXT = "Text";
		public const string SUB_TEXT = "SubText";
		public const string SHOW_HEADER = "ShowHeader";

		public const string MAP = "Map";
		public const string CHART = "Chart";

		/// <summary>
		/// BOLD, ITALIC and UNDERLINE are three separate names rather than one combined style
		/// value.
		/// </summary>
		public const string FONT = "Font";
		public const string SIZE = "Size";
		public const string COLOR = "Color";
		
		public const string BOLD = "Bold";
		public const string ITALIC = "Italic";
		public const string UNDERLINE = "Underline";

		/// <summary>
		/// TABLE_VISUALIZER's text is HtmlTableVisualizer, so the constant name and its value
		/// differ; code matching XML must use the value.
		/// </summary>
		public const string HTML_TEXT_VISUALIZER = "HtmlTextVisualizer";
		public const string VISUALIZER = "Visualizer";
		public const string VERTICAL_SPACING = "VerticalSpacing";
		public const string HORIZONTAL_SPACING = "HorizontalSpacing";
		public const string TABLE_VISUALIZER = "HtmlTableVisualizer";
		public const string TABLE = "Table";

		public const string DATA_SOURCE = "DataSource";
		public const string DATA_SOURCE_BINDING = "DataSourceBinding";

		public const string P5EXPRESS_REPORT = "P5ExpressReport";
		public const string P5EXPRESS_REPORT_VISUALIZER = "P5ExpressReportVisualizer";

		public const string P5PROCEDURAL_REPORT = "P5ProceduralReport";
		public const string P5PROCEDURAL_REPORT_VISUALIZER = "P5ProceduralReportVisualizer";

		public const string SHEET = "Sheet";

		/// <summary>
		/// The twenty names from BUBBLE to STACKEDCOLUMN3D equal the AdhocChartType member names in
		/// the same order, so a chart type's ToString result equals its constant here; PATTERN has
		/// no enum counterpart.
		/// </summary>
		public const string BUBBLE = "Bubble";
		public const string COLUMN3D = "Column3D";
		public const string DOUGHNUT2D = "Doughnut2D";
		public const string DOUGHNUT3D = "Doughnut3D";
		public const string LINE = "Line";
		public const string MSAREA = "MSArea";
		public const string MSBAR2D = "MSBar2D";
		public const string MSBAR3D = "MSBar3D";
		public const string MSCOLUMN2D = "MSColumn2D";
		public const string MSCOLUMN3D = "MSColumn3D";
		public const string MSCOLUMN3DLINEDY = "MSColumn3DLineDY";
		public const string MSCOLUMNLINE3D = "MSColumnLine3D";
		public const string MSCOMBYDY2D = "MSCombyDY2D";
		public const string MSLINE = "MSLine";
		public const string MSSTACKEDCOLUMN2D = "MSStackedColumn2D";
		public const string MSSTACKEDCOLUMN2DLINEDY = "MSStackedColumn2DLineDY";
		public const string PIE3D = "Pie3D";
		public const string STACKEDBAR2D = "StackedBar2D";
		public const string STACKEDCOLUMN2D = "StackedColumn2D";
		public const string STACKEDCOLUMN3D = "StackedColumn3D";
		public const string PATTERN = "Pattern";

		public const string FUSIONCHARTVISUALIZER = "FusionChartVisualizer";

		public const string FLASHMAPVISUALIZER = "FlashMapVisualizer";
		/// <summary>
		/// The value is TopoBase, which differs from the constant's name.
		/// </summary>
		public const string TOPBASE = "TopoBase";
		public const string CURRENT_REGION_ID = "CurrentRegionId";

		public const string ITEMS = "Items";
		public const string ITEM = "Item";

		public const string COMBOBOX = "ComboBox";
		public const string COMBOBOX_VISUALIZER = "ComboBoxVisualizer";
		public const string JQUERYTABS_VISUALIZER = "JQueryTabsVisualizer";

		//Resource
		public const string RESOURCE_TYPE = "Type";

		//Resource type
		public const string TEXT_RESOURCE = "text";
		/// <summary>
		/// Resource kinds are the lowercase values text and binary. RESOURCE_TYPE above has the
		/// same value as TYPE, so the two names cannot be told apart once written.
		/// </summary>
		public const string BINARY_RESOURCE = "binary";

		public const string P5_SQL_DATASOURCE = "P5SqlDataSource";

		//HtmlBlock sources
		public const string XSLT_SOURCE = "XsltSource";

		//PageControl pages
		public const string PAGES = "Pages";

    }
}
