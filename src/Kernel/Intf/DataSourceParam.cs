namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Named parameter value handed to a data source.
    /// </summary>
    public sealed class DataSourceParam
    {
        private string name;
        private object value;

        public DataSourceParam(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string GetName()
        {
            return name;
        }

        public object GetValue()
        {
            return value;
        }
    }
}
