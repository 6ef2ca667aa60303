#pragma warning disable 1591
namespace CA200SRVRLib
{
    /// <summary>
    /// INTERFACE: IOutputProbes, the members OutputProbesClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0B5E2F1A-6D2C-4B8E-9C44-3A1E7F0D5C21")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IOutputProbes : global::System.Collections.IEnumerable
    {
        // -> System.Collections.IEnumerator
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();

        // -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProbeIDVal);

        // -> Probe
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Probe get_ItemOfNumber([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumberVal);

        // (no returns) -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        void AddAll();

        // -> OutputProbes
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        OutputProbes Clone();

        // (no returns) -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        void RemoveAll();
    }

    /// <summary>
    /// COCLASS INTERFACE: OutputProbes, created as OutputProbesClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0B5E2F1A-6D2C-4B8E-9C44-3A1E7F0D5C21")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(OutputProbesClass))]
    public interface OutputProbes : IOutputProbes
    {
    }

    /// <summary>
    /// INTERFACE: IProbe, the members ProbeClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5C3D8E21-7A4B-4F19-B2E6-91D0C4A7E362")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IProbe
    {
        // -> float
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        float GetSpectrum([global::System.Runtime.InteropServices.InAttribute()] int Frequency);
    }

    /// <summary>
    /// COCLASS INTERFACE: Probe, created as ProbeClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5C3D8E21-7A4B-4F19-B2E6-91D0C4A7E362")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ProbeClass))]
    public interface Probe : IProbe
    {
    }

    /// <summary>
    /// INTERFACE: IProbeInfo. ProbeClass implements none of its own members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8E1F4A63-2B5D-4C7A-A9F3-6D2B0E8C1F47")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IProbeInfo
    {
    }

    /// <summary>
    /// INTERFACE: IProbes, the members ProbesClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A4C7B912-3E6F-4D28-8B51-C0F2D7E4A913")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IProbes : global::System.Collections.IEnumerable
    {
        // -> System.Collections.IEnumerator
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();

        // -> Probe
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Probe get_ItemOfNumber([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumber);

        // -> void
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetProbeID([global::System.Runtime.InteropServices.InAttribute()] int ProbeNumberVal, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProbeIDVal);
    }

    /// <summary>
    /// COCLASS INTERFACE: Probes, created as ProbesClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A4C7B912-3E6F-4D28-8B51-C0F2D7E4A913")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ProbesClass))]
    public interface Probes : IProbes
    {
    }
}
#pragma warning restore 1591
