/*
 * Declares the COM interface that TimezoneConverter implements, identified by its GUID. Each
 * method has a fixed DispId, and the InternalCall/Runtime attributes leave the method bodies to
 * the COM runtime.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LDE
{
    /// <summary>
    /// ComImport with TypeIdentifier binds this interface to the type library's interface by GUID,
    /// so method order, signatures and DispIds must stay matched to it.
    /// </summary>
    [ComImport]
    [GuidAttribute("3660956C-03AA-4164-B530-5D265BEEEEB7")]
    [TypeIdentifierAttribute]
    public interface ITimezoneConverter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(890)]
        double ClientTimeToServerTime([In] double ClientTime);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(891)]
        double ServerTimeToClientTime([In] double ServerTime);
        /// <summary>
        /// The format parameter defaults to IANA when a caller omits it; a Windows ID passed
        /// without the Windows format fails to resolve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(892)]
        void SetServerTimezone([In, MarshalAs(UnmanagedType.BStr)] string ServerTimezone, [In] LDE.TimezoneFormatEnum TimezoneFormat = LDE.TimezoneFormatEnum.lkTimezoneFormatIANA);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(893)]
        void SetClientTimezone([In, MarshalAs(UnmanagedType.BStr)] string ClientTimezone, [In] LDE.TimezoneFormatEnum TimezoneFormat = LDE.TimezoneFormatEnum.lkTimezoneFormatIANA);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(894)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerTimezone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(895)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClientTimezone();
        /// <summary>
        /// The Ex variants take a field type that selects the conversion; the plain methods behave
        /// like these with DateTimeSeconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(909)]
        double ClientTimeToServerTimeEx([In] double ClientTime, [In] LDE.FieldTypeEnum Type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(910)]
        double ServerTimeToClientTimeEx([In] double ServerTime, [In] LDE.FieldTypeEnum Type);
    }
}
