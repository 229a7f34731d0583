using System;

namespace Dorlalix.P5.Annotations
{
    /// <summary>
    /// Marks a symbol that is used without a visible reference, so it is not reported as unused.
    /// </summary>
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
