// Stand-in for MFC's CString (ATL's CSimpleStringT): a 4-byte object holding an arena
// pointer to its NUL-terminated characters, as Module1 reads it.
public static unsafe partial class Native
{
    public static string Str(MfcString* value) => value == null || value->Chars == 0 ? "" : Ansi((sbyte*)value->Chars);

    /// <summary>Gives the string new characters and frees the old ones.</summary>
    public static void SetStr(MfcString* value, string text)
    {
        int old = value->Chars;
        value->Chars = (int)NewAnsi(text);
        Release((void*)old);
    }

    public static MfcString* ConstructString(MfcString* @this)
    {
        @this->Chars = (int)NewAnsi("");
        return @this;
    }

    public static void DestroyString(MfcString* @this)
    {
        Release((void*)@this->Chars);
        @this->Chars = 0;
    }

    public static MfcString* AssignString(MfcString* @this, MfcString* stringSrc)
    {
        SetStr(@this, Str(stringSrc));
        return @this;
    }

    public static sbyte* GetString(ATL.CSimpleStringA* @this) => (sbyte*)((MfcString*)@this)->Chars;

    /// <summary>Ordinal comparison, as strcmp: negative, 0 or positive.</summary>
    public static int CompareString(MfcString* @this, sbyte* lpsz) => System.Math.Sign(string.CompareOrdinal(Str(@this), Ansi(lpsz) ?? ""));
}
