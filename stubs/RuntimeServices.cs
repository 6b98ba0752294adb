// Stand-in for Boo.Lang's RuntimeServices (Boo.Lang is not served by the package registry here):
// only the equality that the scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Both null is true; numbers compare by value whatever their boxed types; otherwise Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        private static bool IsNumber(object o)
        {
            TypeCode code = Convert.GetTypeCode(o);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}
