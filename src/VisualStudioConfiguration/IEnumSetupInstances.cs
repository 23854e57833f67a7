/*
 * Managed view of a COM enumerator over ISetupInstance objects. Because it is an IUnknown-based
 * ComImport interface, its methods map to vtable slots in declaration order, so that order must
 * not change.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Setup.Configuration;

namespace VisualStudioConfiguration;

[ComImport]
[Guid("6380BCFF-41D3-4B2E-8B2E-BF8A6810C848")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumSetupInstances
{
    void Next([In] [MarshalAs(UnmanagedType.U4)] int celt,
        [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface)]
        ISetupInstance[] rgelt,
        [MarshalAs(UnmanagedType.U4)] out int pceltFetched);

    void Skip([In] [MarshalAs(UnmanagedType.U4)] int celt);
    void Reset();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEnumSetupInstances Clone();
}
