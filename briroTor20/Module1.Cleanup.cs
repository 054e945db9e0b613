using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using quaneLor;

// The Cleanup handlers: the scan of IE (ScanIeObjects) and of Firefox and Navigator (ScanMozillaObjects), and Clean.
internal partial class Module1
{
    /// <summary>
    /// Internet Explorer's cookies and cache: one object per file (its name, its size in bytes).
    /// </summary>
    internal static unsafe void ScanIeObjects(CControlPanel* __nativeThis)
    {
        foreach (string[] file in IeFiles())
        {
            AddCleanupObject((CPointerArray*)(*(int*)((byte*)__nativeThis + 72)), file[0], Path.GetFileName(file[1]), new FileInfo(file[1]).Length.ToString());
        }
    }

    /// <summary>
    /// The files below the two folders IE keeps its cookies and cache in, each as { type, path }.
    /// </summary>
    internal static List<string[]> IeFiles()
    {
        List<string[]> files = new List<string[]>();
        string[] folders = new string[2]
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "Cookies"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Windows", "Temporary Internet Files")
        };
        for (int i = 0; i < 2; i++)
        {
            if (Directory.Exists(folders[i]))
            {
                foreach (string file in Directory.GetFiles(folders[i], "*", SearchOption.AllDirectories))
                {
                    files.Add(new string[2] { i == 0 ? "Cookie" : "Cache", file });
                }
            }
        }
        return files;
    }

    /// <summary>
    /// The cookies.txt of each Firefox and Navigator profile: one object per cookie line (its domain
    /// and path, the line's size). With deleteCookies set the cookie lines leave the file;
    /// comment lines ('#') and blank lines stay.
    /// </summary>
    internal static unsafe void ScanMozillaObjects(CControlPanel* __nativeThis, int deleteCookies)
    {
        CPointerArray* array = (CPointerArray*)(*(int*)((byte*)__nativeThis + 76));
        string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        string[] roots = new string[2] { Path.Combine(appData, "Mozilla", "Firefox", "Profiles"), Path.Combine(appData, "Netscape", "Navigator", "Profiles") };
        foreach (string root in roots)
        {
            if (!Directory.Exists(root))
            {
                continue;
            }
            foreach (string profile in Directory.GetDirectories(root))
            {
                string file = Path.Combine(profile, "cookies.txt");
                if (!File.Exists(file))
                {
                    continue;
                }
                List<string> kept = new List<string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0 || line.StartsWith("#"))
                    {
                        kept.Add(line);
                        continue;
                    }
                    // domain, subdomains flag, path, secure, expiry, name, value (tab separated)
                    string[] fields = line.Split('\t');
                    AddCleanupObject(array, "Cookie", fields[0] + (fields.Length > 2 ? fields[2] : ""), line.Length.ToString());
                }
                if (deleteCookies != 0)
                {
                    File.WriteAllLines(file, kept.ToArray());
                }
            }
        }
    }

    /// <summary>
    /// A CleanupObjectStruct (type, URL, size) added to the array.
    /// </summary>
    internal static unsafe void AddCleanupObject(CPointerArray* array, string type, string url, string size)
    {
        CleanupObjectStruct* item = (CleanupObjectStruct*)@new(12);
        CStringSet((ATL.CString*)item, type);
        CStringSet((ATL.CString*)((byte*)item + 4), url);
        CStringSet((ATL.CString*)((byte*)item + 8), size);
        AddPointer(array, item);
    }

    /// <summary>
    /// Removes what a scan of each checked browser finds (IE's files one by one, then the Mozilla
    /// cookie lines), then lists what is left as Scan Only does. A file in use stays and is listed.
    /// </summary>
    internal static unsafe void OnCleanClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        PanelCleanup panel = GetCleanup((gcroot_PanelCleanup*)((byte*)__nativeThis + 16));
        panel.DisableButtons();
        List<string[]> files = panel.CheckBoxIE.Checked ? IeFiles() : new List<string[]>();
        ProgressBar bar = panel.ProgressBarClean;
        bar.Value = 0;
        bar.Maximum = files.Count + 1;
        foreach (string[] file in files)
        {
            try
            {
                File.Delete(file[1]);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            bar.Value++;
        }
        if (panel.CheckBoxMozilla.Checked)
        {
            ClearCleanupObjects(__nativeThis, (CPointerArray*)(*(int*)((byte*)__nativeThis + 76)));
            ScanMozillaObjects(__nativeThis, 1);
        }
        bar.Value++;
        OnScanOnlyClick(__nativeThis, sender, e);
    }
}
