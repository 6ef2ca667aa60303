/*
 * Declares .NET views of COM classes and an event interface from the CA200SRVRLib type library, so
 * managed code can create and call them through COM interop. The classes are marked ComImport with
 * no class interface, so their extern methods have no managed body: the runtime forwards each call
 * to the COM object registered under the class GUID and marshals arguments as the attributes
 * specify. Both collection classes use DispId -4, the standard COM enumeration slot, and convert
 * the returned enumerator variant into an IEnumerator so foreach works. Warning 1591, for missing
 * XML comments, is disabled here and restored after the namespace.
 */
#pragma warning disable 1591
namespace CA200SRVRLib
{
    /// <summary>
    /// OutputProbesClass
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("DF97B9A4-49FF-44CC-A5B8-06D7C6FBC9B6")]
    public class OutputProbesClass : IOutputProbes, OutputProbes, global::System.Collections.IEnumerable
    {
        
        // -> System.Collections.IEnumerator
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
        
        // -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProbeIDVal);
        
        // -> Probe
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Probe get_ItemOfNumber([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumberVal);
        
        // (no returns) -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void AddAll();
        
        // -> OutputProbes
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern OutputProbes Clone();
        
        // (no returns) -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void RemoveAll();
    }
    
    /// <summary>
    /// ProbeClass directly declares only GetSpectrum, which sends the Frequency int to the COM
    /// object and returns its float result. Because ClassInterfaceType.None is set, no class
    /// interface is exposed to COM for it, so its other members are reached through the interfaces
    /// it lists. The ComImport and GUID attributes tie it to that registered COM class, and a new
    /// instance is created by COM activation, not by managed construction.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A1874391-65BA-402A-A0F8-AE9F9A11EB8B")]
    public class ProbeClass : IProbe, Probe, IProbeInfo
    {
        
        // -> float
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern float GetSpectrum([global::System.Runtime.InteropServices.InAttribute()] int Frequency);
    }
    
    /// <summary>
    /// ProbesClass matches OutputProbesClass in enumeration and indexed lookup, using the same
    /// DispIds -4 and 6. get_ItemOfNumber carries SpecialName, so it acts as the getter of an
    /// ItemOfNumber property that takes a probe number. Instead of Add, AddAll, Clone and
    /// RemoveAll, it offers SetProbeID, which passes a probe number together with an ID string
    /// marshaled as a BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("BFA8834E-4853-4D35-98FC-BAF5906DAA83")]
    public class ProbesClass : IProbes, Probes, global::System.Collections.IEnumerable
    {
        
        // -> System.Collections.IEnumerator
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
        
        // -> Probe
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Probe get_ItemOfNumber([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumber);
        
        // -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetProbeID([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumberVal, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProbeIDVal);
    }
    
    /// <summary>
    /// INTERFACE: _ICaEvents
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("F7663750-5900-45EB-905F-78C5D5378481")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _ICaEvents
    {
        
        // (no returns) -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        void ExeCalZero();
    }
    
    /// <summary>
    /// Handler type for the ExeCalZero event of _ICaEvents. It takes no arguments and returns
    /// nothing, matching the dispinterface method, which is dispatched through IDispatch because
    /// InterfaceType is 2 and keeps its signature as is because of PreserveSig. ComVisible(false)
    /// leaves the delegate itself out of the types that COM clients can see from this assembly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ICaEvents_ExeCalZeroEventHandler();
}
#pragma warning restore 1591
