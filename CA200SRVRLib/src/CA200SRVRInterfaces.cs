#pragma warning disable 1591
namespace CA200SRVRLib
{
    /// <summary>
    /// INTERFACE: IOutputProbes, the members OutputProbesClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("3EE4760C-B9F3-47B1-953F-F5A2F83FF688")]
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
    [global::System.Runtime.InteropServices.GuidAttribute("3EE4760C-B9F3-47B1-953F-F5A2F83FF688")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(OutputProbesClass))]
    public interface OutputProbes : IOutputProbes
    {
    }

    /// <summary>
    /// INTERFACE: IProbe, the members ProbeClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B2FDD51E-CBA7-45CE-AF0A-DD962E46B74F")]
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
    [global::System.Runtime.InteropServices.GuidAttribute("B2FDD51E-CBA7-45CE-AF0A-DD962E46B74F")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ProbeClass))]
    public interface Probe : IProbe
    {
    }

    /// <summary>
    /// INTERFACE: IProbeInfo. ProbeClass implements none of its own members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("5C542273-19D5-4C56-A12A-A58B1BAAD65E")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IProbeInfo
    {
    }

    /// <summary>
    /// INTERFACE: IProbes, the members ProbesClass implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B455EFE8-1576-481C-BAC6-A1C506BF4E81")]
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
    [global::System.Runtime.InteropServices.GuidAttribute("B455EFE8-1576-481C-BAC6-A1C506BF4E81")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ProbesClass))]
    public interface Probes : IProbes
    {
    }
}
#pragma warning restore 1591
