using System;

namespace ColorExpertLED
{
    /// <summary>
    /// One colour reading: chromaticity x and y, tristimulus X, Y and Z, luminance lv, colour
    /// temperature cct and duv.
    /// </summary>
    public class MeasureResult
    {
        public double x { get; set; }
        public double y { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double lv { get; set; }
        public double cct { get; set; }
        public double duv { get; set; }

        public void clone(MeasureResult m)
        {
            this.x = m.x;
            this.y = m.y;
            this.X = m.X;
            this.Y = m.Y;
            this.Z = m.Z;
            this.lv = m.lv;
            this.cct = m.cct;
            this.duv = m.duv;
        }

        /// <summary>
        /// Rounds upward. cct goes to a whole number, for example 6500.0001 becomes 6501. lv keeps
        /// 2 decimals, so 12.341 becomes 12.35. x and y keep 4 decimals, so 0.31271 becomes 0.3128.
        /// X, Y, Z and duv are left as they are.
        /// </summary>
        public void ceil()
        {
            this.cct = Math.Ceiling(Math.Ceiling(this.cct * 10000d) / 10000d);
            this.lv = Math.Ceiling(this.lv * 100) / 100;
            this.x = Math.Ceiling(this.x * 10000) / 10000;
            this.y = Math.Ceiling(this.y * 10000) / 10000;
        }

    }

    public class MeasureResult_float
    {
        public float x { get; set; }
        public float y { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public float lv { get; set; }
        public float cct { get; set; }
        public float duv { get; set; }

        public void clone(MeasureResult_float m)
        {
            this.x = m.x;
            this.y = m.y;
            this.X = m.X;
            this.Y = m.Y;
            this.Z = m.Z;
            this.lv = m.lv;
            this.cct = m.cct;
            this.duv = m.duv;
        }

        /// <summary>
        /// Float version of ceil. cct is worked in double, so it keeps 4 decimals here instead of
        /// becoming a whole number. lv, x and y are taken as the decimal the float stands for, so
        /// a value already at 2 or 4 decimals, such as 12.34, stays as it is (in double the
        /// float's binary excess would add a step and give 12.35).
        /// </summary>
        public void ceil()
        {
            this.cct = (float)(Math.Ceiling(this.cct * 10000d) / 10000d);
            this.lv = (float)(Math.Ceiling((decimal)this.lv * 100m) / 100m);
            this.x = (float)(Math.Ceiling((decimal)this.x * 10000m) / 10000m);
            this.y = (float)(Math.Ceiling((decimal)this.y * 10000m) / 10000m);
        }
    }

}
