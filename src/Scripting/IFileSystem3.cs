/*
 * Declares COM interop views of a scripting runtime's text-stream and file-system objects, plus
 * the enums their calls take. ComImport with TypeIdentifier makes these embedded, type-equivalent
 * definitions matched to the real COM types by GUID, so the runtime supplies every member body.
 * The members cover checking a file, opening a text file in a mode, reading lines or the whole
 * text, writing lines and closing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace Scripting
{
    [ComImport()]
    [Guid("53BAD8C1-E718-11CF-893D-00A0C9054228")]
    [TypeIdentifier]
    public interface ITextStream
    {
        /// <summary>
        /// DispId numbers identify members for late-bound IDispatch calls and must equal the type
        /// library's IDs.
        /// </summary>
        [DispId(10002)]
        bool AtEndOfStream
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// The returned COM BSTR is marshaled to a managed string.
        /// </summary>
        [DispId(10005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string ReadLine();

        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string ReadAll();

        [DispId(10008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteLine([In, MarshalAs(UnmanagedType.BStr)] string Text = "");

        [DispId(10012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }
	
	
	   [ComImport]
    [Guid("2A0B9D10-4B87-11D3-A97A-00104B365C9F")]
    [TypeIdentifier]
    public interface IFileSystem3 : IFileSystem
    {
        [DispId(10016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FileExists([In][MarshalAs(UnmanagedType.BStr)] string FileSpec);

        /// <summary>
        /// Omitted arguments open for reading, without creating the file, with
        /// Tristate.TristateFalse as the format.
        /// </summary>
        [DispId(1100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextStream OpenTextFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] IOMode IOMode = Scripting.IOMode.ForReading, [In] bool Create = false, [In] Tristate Format = Tristate.TristateFalse);
    }
	
	    [TypeIdentifier("420b2830-e718-11cf-893d-00a0c9054228", "Scripting.IOMode")]
	    public enum IOMode
    {
        /// <summary>
        /// Values are 1, 2 and 8, so 0 is not a named mode.
        /// </summary>
        ForReading = 1,
        ForWriting = 2,
        ForAppending = 8,
    }


         [TypeIdentifier("420b2830-e718-11cf-893d-00a0c9054228", "Scripting.Tristate")]
         public enum Tristate
    {
        TristateTrue = -1,
        TristateFalse = 0,
        TristateUseDefault = -2,
        /// <summary>
        /// TristateUseDefault and TristateMixed share -2, so they cannot be told apart by value.
        /// </summary>
        TristateMixed = -2
    }
}
