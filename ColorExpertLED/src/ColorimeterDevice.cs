/*
 * Abstract base for colorimeter drivers. Subclasses supply the device name, connect and
 * disconnect, and keep bConnected current for Connected. They override the DoMeasurement or
 * measure overloads they support, since the base versions return null or false.
 */
namespace ColorExpertLED
{
    public abstract class ColorimeterDevice
    {
        public SDK_TYPE SdkType { get; set; }
        protected bool bConnected = false;
        public bool Connected { get { return this.bConnected; } }
        public abstract string DeviceName { get; }
        public abstract bool connect();
        public abstract void disconnect();

        public virtual MeasureResult DoMeasurement(double[] colorData)
        {
            return null;
        }
        public virtual MeasureResult DoMeasurement(float[] colorData)
        {
            return null;
        }

        public virtual bool measure(MeasureResult result)
        {
            return false;
        }

        public virtual bool measure(MeasureResult_float result)
        {
            return false;
        }

       
        /// <summary>
        /// The finalizer calls disconnect, so a subclass's disconnect also runs at collection when
        /// connect was never called.
        /// </summary>
        ~ColorimeterDevice()
        {
            disconnect();
        }
    }

}
