using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using quaneLor;

// The Block and Allow Sites handlers (add and remove a site).
internal partial class Module1
{
    internal static unsafe void OnBlockSitesAddClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        PanelBlockSites panel = GetBlockSites((gcroot_PanelBlockSites*)((byte*)__nativeThis + 8));
        AddSite(__nativeThis, 60, panel.TextBoxSite, panel.ListBoxBlock, "block");
    }

    internal static unsafe void OnBlockSitesRemoveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        RemoveSite(__nativeThis, 60, GetBlockSites((gcroot_PanelBlockSites*)((byte*)__nativeThis + 8)).ListBoxBlock);
    }

    internal static unsafe void OnAllowSitesAddClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        PanelAllowSites panel = GetAllowSites((gcroot_PanelAllowSites*)((byte*)__nativeThis + 12));
        AddSite(__nativeThis, 52, panel.TextBoxSite, panel.ListBoxAllow, "allow");
    }

    internal static unsafe void OnAllowSitesRemoveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        RemoveSite(__nativeThis, 52, GetAllowSites((gcroot_PanelAllowSites*)((byte*)__nativeThis + 12)).ListBoxAllow);
    }

    /// <summary>
    /// A new UrlBlockStruct (the site as ANSI at +0, no array at +1076) goes to the end of the
    /// first list at offset <paramref name="list"/>, and into the list box after that list's
    /// entries, where LoadBlockSites and LoadAllowSites show it; the text box is cleared.
    /// </summary>
    internal static unsafe void AddSite(CControlPanel* e, int list, TextBox textBox, ListBox listBox, string verb)
    {
        string site = textBox.Text.Trim();
        if (site.Length == 0)
        {
            System.Windows.Forms.MessageBox.Show("Please enter a site to " + verb + ".", "briroTor Tracking Plus");
            return;
        }
        UrlBlockStruct* block = (UrlBlockStruct*)@new(1080);
        for (int i = 0; i < 1080; i++) ((byte*)block)[i] = 0;
        byte[] text = Encoding.Default.GetBytes(site);
        Marshal.Copy(text, 0, (IntPtr)block, Math.Min(text.Length, 1075));
        std.vector_UrlBlockStruct* vector = (std.vector_UrlBlockStruct*)(*(int*)((byte*)e + list));
        int shown = 0;
        for (uint i = 0; i < VectorSize(vector); i++) if (strlen((sbyte*)(*(int*)VectorAt(vector, i))) > 0) shown++;
        PushSite(vector, block);
        listBox.Items.Insert(shown, new string((sbyte*)block));
        textBox.Text = "";
    }

    /// <summary>
    /// push_back: when the storage is full, a block half as large again takes the slots (the old
    /// one is freed); then the pointer is stored at last, which moves on by one 4-byte slot.
    /// </summary>
    internal static unsafe void PushSite(std.vector_UrlBlockStruct* vector, UrlBlockStruct* site)
    {
        uint count = VectorSize(vector);
        if (count == VectorCapacity(vector))
        {
            uint capacity = count + count / 2 + 1;
            UrlBlockStruct** block = AllocatorAllocate(capacity, null);
            VectorUcopy(vector, (UrlBlockStruct**)(*(int*)((byte*)vector + 4)), (UrlBlockStruct**)(*(int*)((byte*)vector + 8)), block);
            VectorTidy(vector);
            *(int*)((byte*)vector + 4) = (int)block;
            *(int*)((byte*)vector + 8) = (int)block + (int)count * 4;
            *(int*)((byte*)vector + 12) = (int)block + (int)capacity * 4;
        }
        *(int*)(*(int*)((byte*)vector + 8)) = (int)site;
        *(int*)((byte*)vector + 8) += 4;
    }

    /// <summary>
    /// The selected entry leaves the list box and the list that holds it, found as LoadBlockSites and LoadAllowSites
    /// fill the box (the first list, then the second when the flag at 68 is 1, empty entries
    /// left out); its UrlBlockStruct is freed. With nothing selected, a message and no change.
    /// </summary>
    internal static unsafe void RemoveSite(CControlPanel* e, int list, ListBox listBox)
    {
        int index = listBox.SelectedIndex;
        if (index < 0)
        {
            System.Windows.Forms.MessageBox.Show("Please select a site to remove.", "briroTor Tracking Plus");
            return;
        }
        int lastList = *(int*)((byte*)e + 68) == 1 ? list + 4 : list;
        for (int offset = list; offset <= lastList; offset += 4)
        {
            std.vector_UrlBlockStruct* vector = (std.vector_UrlBlockStruct*)(*(int*)((byte*)e + offset));
            uint count = VectorSize(vector);
            for (uint i = 0; i < count; i++)
            {
                UrlBlockStruct** slot = VectorAt(vector, i);
                UrlBlockStruct* site = (UrlBlockStruct*)(*(int*)slot);
                if (strlen((sbyte*)site) > 0 && index-- == 0)
                {
                    *(int*)((byte*)vector + 8) = (int)StdCopy((UrlBlockStruct**)((byte*)slot + 4), (UrlBlockStruct**)(*(int*)((byte*)vector + 8)), slot, default, default, default);
                    listBox.Items.RemoveAt(listBox.SelectedIndex);
                    DeleteUrlBlock(site, 1u);
                    return;
                }
            }
        }
    }
}
