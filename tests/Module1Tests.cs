/*
 * Drives Module1 helpers through raw pointers: blocks come from @new, gcroots sit at fixed byte
 * offsets, and pointer arrays and vectors are built and emptied. The tests cover gcroot storage,
 * clearing arrays of cleanup objects, comparing site lists, tracked file reads and the control
 * panel's panels. The last test checks that each tree entry shows the same panel on every visit,
 * with no extra handlers attached.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using quaneLor;
using Xunit;

public unsafe class Module1Tests
{
    [Fact]
    public void GcrootAtPlus4ReadsBackWhilePlus8HoldsAnother()
    {
        // Two 4-byte slots at +4 and +8 of one 12-byte block; writing one must not disturb the
        // other.
        byte* host = (byte*)Module1.@new(12);
        using (CtrlPanel form = new CtrlPanel())
        using (PanelBlockSites block = new PanelBlockSites())
        {
            Module1.InitAutoCtrlPanel((msclr.auto_gcroot_CtrlPanel*)(host + 4), form);
            Module1.InitAutoBlockSites((msclr.auto_gcroot_PanelBlockSites*)(host + 8), block);
            Assert.Same(form, Module1.GetCtrlPanel((gcroot_CtrlPanel*)(host + 4)));
            Assert.Same(block, Module1.GetBlockSites((gcroot_PanelBlockSites*)(host + 8)));
            // The roots are freed while the form and panel are still alive and before the block is
            // deleted.
            Module1.FreeCtrlPanelRoot((gcroot_CtrlPanel*)(host + 4));
            Module1.FreeBlockSitesRoot((gcroot_PanelBlockSites*)(host + 8));
        }
        Module1.delete(host);
    }

    [Fact]
    public void EmptyingAnArrayOfCleanupObjectsRemovesThemAll()
    {
        CPointerArray* array = Module1.ConstructPointerArray((CPointerArray*)Module1.@new(40), 2, 2);
        for (int i = 0; i < 3; i++)
        {
            // Each item keeps its string at byte offset 4 of a 12-byte block.
            CleanupObjectStruct* item = (CleanupObjectStruct*)Module1.@new(12);
            Module1.CStringSet((ATL.CString*)((byte*)item + 4), "http://example.com/" + i);
            Module1.AddPointer(array, item);
        }
        Assert.Equal(3u, Module1.GetPointerArraySize(array));
        // The size goes from 3 to 0 with a null first argument.
        Module1.ClearCleanupObjects(null, array);
        Assert.Equal(0u, Module1.GetPointerArraySize(array));
        Module1.DestroyPointerArray(array);
    }

    [Fact]
    public void SiteComparisonGivesMinusOneWhenTheFirstListRunsOutFirst()
    {
        // The list pointer is stored at +1076 as a 32-bit int, so this test needs 32-bit pointers.
        UrlBlockStruct* a = (UrlBlockStruct*)Module1.@new(1080), b = (UrlBlockStruct*)Module1.@new(1080);
        *(int*)((byte*)a + 1076) = (int)Module1.ConstructPointerArray((CPointerArray*)Module1.@new(40), 2, 2);
        *(int*)((byte*)b + 1076) = (int)Module1.ConstructPointerArray((CPointerArray*)Module1.@new(40), 2, 2);
        // b's list gets one entry and a's stays empty.
        Module1.AddPointer((CPointerArray*)(*(int*)((byte*)b + 1076)), Module1.@new(4));
        Assert.Equal(-1, Module1.CompareUrlBlocks(a, b));
        // Swapped, the result is 0, not 1: only the first list running out first gives -1.
        Assert.Equal(0, Module1.CompareUrlBlocks(b, a));
    }

    [Fact]
    public void AFailedReadLeavesTheTrackedPositionWhereItWas()
    {
        // The trailing NUL ends the C string. The name is also copied into the file map at +5808.
        byte[] name = System.Text.Encoding.ASCII.GetBytes(Path.GetTempFileName() + "\0");
        Marshal.Copy(name, 0, (IntPtr)((byte*)Module1.GetFileMap() + 5808), name.Length);
        fixed (byte* n = name)
        {
            int fd = Module1.OpenTracked((sbyte*)n, 0, 0);
            // Closed behind the map's back, so the next read fails with -1.
            Module1._close(fd);
            Assert.Equal(-1, Module1.ReadTracked(fd, n, 4));
            // The tracked position for fd is still 0 after the failed read.
            Assert.Equal(0, Module1.GetMapValue(Module1.GetFileMap(), fd));
            Module1.CloseTracked(fd);
        }
    }

    /// <summary>
    /// Counts every delegate on every private EventHandler field, so a handler attached twice shows
    /// up as a higher count.
    /// </summary>
    static int Handlers(object panel)
    {
        int n = 0;
        foreach (FieldInfo f in panel.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            if (f.GetValue(panel) is EventHandler d) n += d.GetInvocationList().Length;
        return n;
    }

    [Fact]
    public void EachTreeEntryOpensItsPanelBoundOnceAndAboutShowsTheVersion()
    {
        CQibbleBasicApp* OnScanOnlyClick = (CQibbleBasicApp*)Module1.@new(184);
        std.vector_UrlBlockStruct* list = Module1.VectorConstruct((std.vector_UrlBlockStruct*)Module1.@new(16));
        // One empty vector serves as all four site lists.
        CControlPanel* host = Module1.ConstructControlPanel((CControlPanel*)Module1.@new(88), OnScanOnlyClick, list, list, list, list, 1);
        CtrlPanel form = Module1.GetCtrlPanel((gcroot_CtrlPanel*)((byte*)host + 4));
        form.Show();
        string[] names = { "Block", "Allow", "Cleanup", "Create", "View", "Optional", "Click", "Email", "Password", "Invite", "About" };
        object[] bound = new object[names.Length];
        int[] handlers = new int[names.Length];
        // The second round checks that a revisit reuses the same panel and attaches no further
        // handlers.
        for (int round = 0; round < 2; round++)
        {
            for (int i = 0; i < names.Length; i++)
            {
                form.SelectPanel(names[i]);
                // The slot at +8 + 4i holds the panel now on show, the same one on every visit.
                Control panel = (Control)GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)host + 8 + 4 * i))).Target;
                Assert.True(panel.Visible && panel.Parent == form, names[i]);
                if (round == 0)
                {
                    bound[i] = panel;
                    handlers[i] = Handlers(panel);
                }
                Assert.Same(bound[i], panel);
                Assert.Equal(handlers[i], Handlers(panel));
            }
        }
        // The Block panel, first in names, has two handlers.
        Assert.Equal(2, handlers[0]);
        Assert.Equal("2.0.0.0", form.AboutPanel.LabelVersion.Text);
        form.Close();
        // The host is deleted first; the shared vector and the app block are freed separately
        // after it.
        Module1.DeleteControlPanel(host, 1);
        Module1.delete(list);
        Module1.delete(OnScanOnlyClick);
    }
}
