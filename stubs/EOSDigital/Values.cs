// Stand-in for the Canon EOS camera SDK wrapper's exposure values (namespace EOSDigital.API):
// CameraValue pairs a camera code with its display text, and AvValues, TvValues and ISOValues
// look a value up by either. A few ordinary values each; the codes are this stand-in's own.
using System.Collections.Generic;

namespace EOSDigital.API
{
    public class CameraValue
    {
        public string StringValue { get; }
        public int IntValue { get; }

        public CameraValue(string stringValue, int intValue)
        {
            StringValue = stringValue;
            IntValue = intValue;
        }

        public override string ToString() { return StringValue; }
    }

    internal static class ValueTable
    {
        internal static CameraValue[] Make(int firstCode, params string[] texts)
        {
            var values = new CameraValue[texts.Length];
            for (int i = 0; i < texts.Length; i++)
                values[i] = new CameraValue(texts[i], firstCode + 8 * i);
            return values;
        }

        internal static CameraValue Find(CameraValue[] values, int code)
        {
            foreach (var v in values)
                if (v.IntValue == code) return v;
            // A code the table does not know (for example an automatic mode) has no text.
            return new CameraValue("N/A", code);
        }

        internal static CameraValue Find(CameraValue[] values, string text)
        {
            foreach (var v in values)
                if (v.StringValue == text) return v;
            throw new KeyNotFoundException("No camera value \"" + text + "\"");
        }
    }

    public static class AvValues
    {
        internal static readonly CameraValue[] Values =
            ValueTable.Make(0x20, "4.0", "5.6", "8.0", "11", "16");
        public static CameraValue GetValue(int value) { return ValueTable.Find(Values, value); }
        public static CameraValue GetValue(string value) { return ValueTable.Find(Values, value); }
    }

    public static class TvValues
    {
        internal static readonly CameraValue[] Values =
            ValueTable.Make(0x58, "1/15", "1/30", "1/60", "1/125", "1/250", "1/500");
        public static CameraValue GetValue(int value) { return ValueTable.Find(Values, value); }
        public static CameraValue GetValue(string value) { return ValueTable.Find(Values, value); }
    }

    public static class ISOValues
    {
        internal static readonly CameraValue[] Values =
            ValueTable.Make(0x48, "100", "200", "400", "800", "1600");
        public static CameraValue GetValue(int value) { return ValueTable.Find(Values, value); }
        public static CameraValue GetValue(string value) { return ValueTable.Find(Values, value); }
    }
}
