/*
 * Converts TextType values to and from the strings "html" and "plain" used in the Type attribute
 * of serialized text data. Any other value, in either direction, is passed to AdhocError.Throw.
 */
using System;
using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class P5TextType
    {
        #region Static Methods

        public static String ToString(TextType textType)
        {
            switch (textType)
            {
                case TextType.ttHtml: return "html";
                case TextType.ttPlain: return "plain";
                default:
                    AdhocError.Throw("Unknown TextData type");
                    return null;
            }
        }

        public static TextType Parse(string s)
        {
            // Matching is exact and case-sensitive, so "HTML" or a null string reaches the default
            // branch.
            switch (s)
            {
                case "html":
                    return TextType.ttHtml;
                case "plain":
                    return TextType.ttPlain;
                default:
                    AdhocError.Throw("Unknown TextData type", s);
                    // As in ToString, this return only gives the error branch a value.
                    return TextType.ttPlain;
            }
        }

        #endregion
    }
}
