/*
 * Declares native C++ classes by size only, so managed code can hold and pass typed pointers to
 * them. StructLayout Size fixes each struct's byte length, and the single long field only gives
 * the struct a body. No code here reads the fields; the pointers are only handed on to Module1
 * calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// CTagObject keeps a pointer of this type and passes it to Module1 for property lookups and
/// writes.
/// </summary>
[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=96)]
public struct CAssetDialogImpl
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=8)]
struct CAssetDlgBase
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=24)]
struct CManagStrBase
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=16)]
struct CRibbonBase
{
    long dummy;
};

/// <summary>
/// RibbonCommandHandler and RibbonTabEventHandler hold pointers of this type and cast them to
/// CRibbonBase* before calling Module1.
/// </summary>
[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=104)]
public struct CRibbonImpl
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=8)]
public struct CTagEntryBase
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=8)]
public struct CTagStorageBase
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=40)]
struct _RibbonButtonsDesc
{
    long dummy;
};

[NativeCppClass]
[StructLayout (LayoutKind.Sequential, Size=24)]
struct _RibbonPanelsDesc
{
    long dummy;
};
