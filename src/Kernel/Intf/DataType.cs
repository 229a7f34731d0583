namespace Dorlalix.P5.Adhoc.Kernel.Intf
{
    /// <summary>
    /// Adhoc value types. dtNumeric, dtDecimal, dtInteger and vtDouble are other names of
    /// dtNumber, and dtDateTime of dtDate: numbers are decimal and dates DateTime at run time.
    /// </summary>
    public enum DataType
    {
        dtString,
        dtNumber,
        dtDate,
        dtBoolean,
        dtVariant,
        dtNumeric = dtNumber,
        dtDecimal = dtNumber,
        dtInteger = dtNumber,
        vtDouble = dtNumber,
        dtDateTime = dtDate
    }
}
