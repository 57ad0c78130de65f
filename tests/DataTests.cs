/*
 * Checks Module1's three arrays inside a document for bounds checks, growth, archive round trips
 * and element assignment. The strings sit at offset 128, the pictures at 148 and the recipients at
 * 168. Each test builds its documents with Module1.EpeDocConstruct over 376 bytes from
 * Module1.@new. It reaches the array fields through raw offsets: 4 for the data pointer, 8 for the
 * size, 12 for the capacity and 16 for the grow-by step.
 */
using System.IO;
using Xunit;

public unsafe class DataTests
{
    private static CEpeDoc* NewDocument() => Module1.EpeDocConstruct((CEpeDoc*)Module1.@new(376));

    private static CArchive* Archive(string path, int mode) => Native.ConstructArchive((CArchive*)Module1.@new(32), path, mode);

    [Fact]
    public void ElementAccessChecksItsBounds()
    {
        CEpeDoc* document = NewDocument();
        var strings = (StringArray*)((nint)document + 128);
        Module1.StringArraySetSize(strings, 3, -1);
        // Element 2 lies 8 bytes past the data pointer, so each string element takes 4 bytes.
        // Index 3 on a size of 3 is one past the end and must throw.
        Assert.Equal(*(int*)((nint)strings + 4) + 8, (int)Module1.StringArrayElementAt(strings, 2));
        Assert.Equal("CInvalidArgException", Assert.Throws<MfcException>(() => Module1.StringArrayElementAt(strings, 3)).Kind);
        // A new document's picture array is empty, so even index 0 is out of range, and a negative
        // index is rejected for recipients.
        Assert.Throws<MfcException>(() => Module1.PictureArrayElementAt((PictureArray*)((nint)document + 148), 0));
        Assert.Throws<MfcException>(() => Module1.RecipientArrayElementAt((RecipientArray*)((nint)document + 168), -1));
    }

    [Fact]
    public void SetSizeGrowsByItsGrowByAndKeepsElements()
    {
        var pictures = (PictureArray*)((nint)NewDocument() + 148);
        Module1.PictureArraySetSize(pictures, 2, 10);
        Native.SetStr((MfcString*)((nint)Module1.PictureArrayElementAt(pictures, 1) + 24), "kept");
        Module1.PictureArraySetSize(pictures, 3, -1);
        // Growing from 2 to 3 elements adds the grow-by of 10 to the capacity of 2, giving 12.
        // Passing -1 leaves the grow-by at 10.
        Assert.Equal(12, *(int*)((nint)pictures + 12));
        Assert.Equal(10, *(int*)((nint)pictures + 16));
        Assert.Equal("kept", Native.Str((MfcString*)((nint)Module1.PictureArrayElementAt(pictures, 1) + 24)));
        // The added element is constructed, so its string at offset 8 reads as empty.
        Assert.Equal("", Native.Str((MfcString*)((nint)Module1.PictureArrayElementAt(pictures, 2) + 8)));
        // Shrinking sets the size to 1 but keeps the capacity at 12.
        Module1.PictureArraySetSize(pictures, 1, -1);
        Assert.Equal(1, *(int*)((nint)pictures + 8));
        Assert.Equal(12, *(int*)((nint)pictures + 12));
    }

    [Fact]
    public void ArraysGoThroughAnArchiveAndBack()
    {
        string path = Path.GetTempFileName();
        CEpeDoc* saved = NewDocument();
        var strings = (StringArray*)((nint)saved + 128);
        var pictures = (PictureArray*)((nint)saved + 148);
        var recipients = (RecipientArray*)((nint)saved + 168);
        // The 300 elements and the 300-character string both exceed what a single byte can count.
        Module1.StringArraySetSize(strings, 300, -1);
        Native.SetStr(Module1.StringArrayElementAt(strings, 299), new string('s', 300));
        Module1.PictureArraySetSize(pictures, 2, -1);
        *(long*)((nint)Module1.PictureArrayElementAt(pictures, 1) + 16) = 77;
        Module1.RecipientArraySetSize(recipients, 1, -1);
        CArchive* store = Archive(path, 0);
        Module1.SerializeStringArray(strings, store);
        Module1.SerializePictureArray(pictures, store);
        Module1.SerializeRecipientArray(recipients, store);
        // The three arrays are written and then read back in the same order, with one archive in
        // each direction.
        Native.CloseArchive(store);

        CEpeDoc* loaded = NewDocument();
        CArchive* load = Archive(path, 1);
        Module1.SerializeStringArray((StringArray*)((nint)loaded + 128), load);
        Module1.SerializePictureArray((PictureArray*)((nint)loaded + 148), load);
        Module1.SerializeRecipientArray((RecipientArray*)((nint)loaded + 168), load);
        Native.CloseArchive(load);
        Assert.Equal(300, *(int*)((nint)loaded + 128 + 8));
        Assert.Equal(new string('s', 300), Native.Str(Module1.StringArrayElementAt((StringArray*)((nint)loaded + 128), 299)));
        Assert.Equal(77, *(long*)((nint)Module1.PictureArrayElementAt((PictureArray*)((nint)loaded + 148), 1) + 16));
        Assert.Equal(1, *(int*)((nint)loaded + 168 + 8));

        // Overwrites the file with five bytes so that reading recipients from it fails, and the
        // MfcException must carry code 3.
        File.WriteAllBytes(path, new byte[] { 2, 0, 1, 2, 3 });
        CArchive* shortRead = Archive(path, 1);
        var failure = Assert.Throws<MfcException>(() => Module1.SerializeRecipientArray((RecipientArray*)((nint)NewDocument() + 168), shortRead));
        Native.CloseArchive(shortRead);
        Assert.Equal(3, failure.Code);
    }

    [Fact]
    public void AssignCopiesTheStringsAndValues()
    {
        var recipients = (RecipientArray*)((nint)NewDocument() + 168);
        Module1.RecipientArraySetSize(recipients, 2, -1);
        CEmailRecipient* first = Module1.RecipientArrayElementAt(recipients, 0), second = Module1.RecipientArrayElementAt(recipients, 1);
        Native.SetStr((MfcString*)((nint)second + 16), "ann@example.org");
        Module1.EmailRecipientAssign(first, second);
        Assert.Equal("ann@example.org", Native.Str((MfcString*)((nint)first + 16)));
        // The assigned string must hold its own characters rather than share the source's pointer.
        Assert.NotEqual(*(int*)((nint)first + 16), *(int*)((nint)second + 16));
        var pictures = (PictureArray*)((nint)NewDocument() + 148);
        Module1.PictureArraySetSize(pictures, 2, -1);
        CPicture* to = Module1.PictureArrayElementAt(pictures, 0), from = Module1.PictureArrayElementAt(pictures, 1);
        *(long*)((nint)from + 16) = 5;
        Native.SetStr((MfcString*)((nint)from + 28), "x.jpg");
        Module1.PictureAssign(to, from);
        Assert.Equal(5, *(long*)((nint)to + 16));
        Assert.Equal("x.jpg", Native.Str((MfcString*)((nint)to + 28)));
    }
}
