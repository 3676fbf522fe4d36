/*
 * Declares the part of Excel's worksheet COM interface that this code calls: the owning
 * application, activating, deleting, renaming, the used range and sheet protection. TypeIdentifier
 * with the Guid lets the runtime treat this local declaration as equivalent to the interop type
 * with the same Guid. Each member is bound to the native object by its DispId and runs as a native
 * COM call (InternalCall) rather than as managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport()]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _Worksheet
    {
        [DispId(148)]
        Application Application
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(304)]
        [LCIDConversion(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();
        [DispId(117)]
        [LCIDConversion(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        [DispId(110)]
        string Name
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(412)]
        Range UsedRange
        {
            [DispId(412)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(2029)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Protect([In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object DrawingObjects, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Contents, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Scenarios, [In][Optional][MarshalAs(UnmanagedType.Struct)] object UserInterfaceOnly, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowFormattingCells, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowFormattingColumns, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowFormattingRows, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowInsertingColumns, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowInsertingRows, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowInsertingHyperlinks, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowDeletingColumns, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowDeletingRows, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowSorting, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowFiltering, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AllowUsingPivotTables);
    }
}
