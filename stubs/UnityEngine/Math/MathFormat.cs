// Stand-in helper (not an engine type): formats floats as the engine's runtime prints them (invariant, no "-0.0").
using System.Globalization;

namespace UnityEngine
{
    internal static class MathFormat
    {
        internal static string F(float v, string format)
        {
            string s = v.ToString(format, CultureInfo.InvariantCulture);
            if (s.Length > 1 && s[0] == '-')
            {
                bool zero = true;
                for (int i = 1; i < s.Length && zero; i++) if (s[i] >= '1' && s[i] <= '9') zero = false;
                if (zero) s = s.Substring(1);
            }
            return s;
        }
    }
}
