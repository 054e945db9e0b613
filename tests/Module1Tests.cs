using quaneLor;
using Xunit;

// WinForms under Mono is not safe across threads: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class Module1Tests
{
    [Fact]
    public void GcrootAtPlus4ReadsBackWhilePlus8HoldsAnother()
    {
        byte* e = (byte*)Module1.@new(12);
        using (CtrlPanel form = new CtrlPanel())
        using (PanelBlockSites block = new PanelBlockSites())
        {
            Module1.ara((msclr.ej*)(e + 4), form);
            Module1.ard((msclr.ek*)(e + 8), block);
            Assert.Same(form, Module1.asj((ew*)(e + 4)));
            Assert.Same(block, Module1.GetBlockSites((ex*)(e + 8)));
            Module1.asi((ew*)(e + 4));
            Module1.FreeBlockSitesRoot((ex*)(e + 8));
        }
        Module1.delete(e);
    }

    [Fact]
    public void AqwEmptiesAnArrayOfCleanupObjects()
    {
        CPointerArray* array = Module1.ConstructPointerArray((CPointerArray*)Module1.@new(40), 2, 2);
        for (int i = 0; i < 3; i++)
        {
            CleanupObjectStruct* item = (CleanupObjectStruct*)Module1.@new(12);
            Module1.CStringSet((ATL.bc*)((byte*)item + 4), "http://example.com/" + i);
            Module1.AddPointer(array, item);
        }
        Assert.Equal(3u, Module1.GetPointerArraySize(array));
        // aqw also asks to remove index 3, one past the last: that removes nothing.
        Module1.aqw(null, array);
        Assert.Equal(0u, Module1.GetPointerArraySize(array));
        Module1.DestroyPointerArray(array);
    }
}
