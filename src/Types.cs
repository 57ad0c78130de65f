/*
 * Each struct is an opaque block whose Size is the byte count that Module1 allocates with
 * @new(sizeof(...)). Module1 then reaches the struct's members through byte offsets into that
 * block. Every offset Module1 writes has to fall inside the Size given here. For example,
 * CSetupEmailDlg is 140 bytes: its five strings sit at 116 to 132 and its int at 136, and that int
 * ends exactly at 140. The CrtImplementationDetails types give Main the language-support block it
 * constructs and destroys around the program's run.
 */
using System.Runtime.InteropServices;

// The program's own classes, sized as the native build lays them out; Module1 reads their
// members by offset.
[StructLayout(LayoutKind.Sequential, Size = 200)] internal struct CEpeApp { }
[StructLayout(LayoutKind.Sequential, Size = 376)] internal struct CEpeDoc { }
/// <summary>
/// The frame's splitter sits at offset 880. Adding 224, the size declared for CSplitterWndExt,
/// gives exactly 1104, so the splitter runs to the end of this block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1104)] internal struct CMainFrame { }
/// <summary>
/// MainFrame's pane and InitialUpdate keep the property sheet pointer at offset 320 inside this
/// 728-byte block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 728)] internal struct FormView { }
[StructLayout(LayoutKind.Sequential, Size = 244)] internal struct CHtmlDisplay { }
/// <summary>
/// The option controls sit at 308 and 528. Each is 84 bytes, the same spacing as CFVPictureEntry's
/// windows at 140 and 224. So 308 + 84 = 392, where the three page pointers begin, and 528 + 84 =
/// 612 ends the block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 612)] internal struct MyPropertySheet { }
[StructLayout(LayoutKind.Sequential, Size = 224)] internal struct CSplitterWndExt { }
[StructLayout(LayoutKind.Sequential, Size = 200)] internal struct CMeterBar { }
/// <summary>
/// All three pages are 220 bytes, and PageList reads each page's list control at offset 136 of its
/// page.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 220)] internal struct CPicturesPage { }
[StructLayout(LayoutKind.Sequential, Size = 220)] internal struct CEmailRecipientPage { }
[StructLayout(LayoutKind.Sequential, Size = 220)] internal struct CERPage { }
/// <summary>
/// At 116 bytes, CAboutDlg adds nothing to the dialog base. That is why every other dialog's own
/// members start at offset 116.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CAboutDlg { }
[StructLayout(LayoutKind.Sequential, Size = 124)] internal struct CSettingsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct CSetupEmailDlg { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CEmailConfirmDlg { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CRegistrationCode { }
[StructLayout(LayoutKind.Sequential, Size = 312)] internal struct CFVPictureEntry { }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CFVEmailRecipEntry { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CPicture { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CEmailRecipient { }
/// <summary>CArray&lt;CString&gt;: vptr, data 4, size 8, capacity 12, grow-by 16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct StringArray { }
/// <summary>CArray&lt;CPicture&gt;, laid out as StringArray.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct PictureArray { }
/// <summary>CArray&lt;CEmailRecipient&gt;, laid out as StringArray.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct RecipientArray { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct GCHandleCell { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HandleSlot { }
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

namespace CrtImplementationDetails
{
    /// <summary>
    /// Main allocates exactly this many bytes for the language-support record before constructing
    /// and initializing it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LanguageSupport { }
    internal struct Progress
    {
        internal enum State { Uninitialized, Started, Completed }
    }
    internal class ThisModule { }
}
