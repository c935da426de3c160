// Stands in for the tool chain's ResourcePack library: loads, looks up, rescans and saves the packs.
// A pack file (<folder>\<PackName>.pack) is a tab table: Type, ShellPath, Path (relative to the
// client root), ColorID; one row per folder or resource, missing parent folders are made.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ResourcePack
{
    public class ResourceHelper
    {
        const string DIYShellPath = "Root\\DIY";
        const string PackFileExt = ".pack";
        const int TYPECOUNT = 20;

        static readonly ResourceHelper m_Instance = new ResourceHelper();
        public static ResourceHelper Instance
        {
            get { return m_Instance; }
        }

        Dictionary<ResourceType, KResourceTable> m_Tables;
        public KResourcePack RootResourcePack { get; private set; }

        // File extension -> type; other files are no resources.
        static readonly Dictionary<string, ResourceType> m_ExtTypes = new Dictionary<string, ResourceType>(StringComparer.OrdinalIgnoreCase)
        {
            { ".mdl", ResourceType.MODEL }, { ".mesh", ResourceType.MESH }, { ".mtl", ResourceType.MTL },
            { ".actor", ResourceType.ACTOR }, { ".ani", ResourceType.ANI }, { ".tani", ResourceType.ANI },
            { ".sfx", ResourceType.SFX }, { ".state", ResourceType.STATE }, { ".pss", ResourceType.PSS },
            { ".tga", ResourceType.TEXTURE }, { ".dds", ResourceType.TEXTURE }, { ".bmp", ResourceType.TEXTURE },
            { ".jpg", ResourceType.TEXTURE }, { ".png", ResourceType.TEXTURE }, { ".spt", ResourceType.TREE },
            { ".def", ResourceType.DEF }, { ".inspack", ResourceType.INSPACK },
        };

        ResourceHelper()
        {
            Reset();
        }

        void Reset()
        {
            m_Tables = new Dictionary<ResourceType, KResourceTable>();
            foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
            {
                if ((int)type < TYPECOUNT)
                    m_Tables[type] = new KResourceTable();
            }
            RootResourcePack = null;
            RootResourcePack = AddEntry(ResourceType.DIR, "Root", "", 0);
        }

        // Loads every *.pack file of the folder (other files there are left alone).
        public void LoadFromFile(string folder)
        {
            Reset();
            string dir = LocalPath(folder);
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*" + PackFileExt).OrderBy(f => f, StringComparer.Ordinal))
                    ReadPackFile(file);
            }
            GetFolder(DIYShellPath);
        }

        void ReadPackFile(string file)
        {
            DataTable dt = FileHelper.ReadTabFile(file);
            if (dt == null || !dt.Columns.Contains("Type") || !dt.Columns.Contains("ShellPath") || !dt.Columns.Contains("Path"))
                return;
            foreach (DataRow dr in dt.Rows)
            {
                ResourceType type;
                int nColor = 0;
                if (!Enum.TryParse(Convert.ToString(dr["Type"]).Trim(), true, out type) || !m_Tables.ContainsKey(type))
                    continue;
                if (dt.Columns.Contains("ColorID"))
                    int.TryParse(Convert.ToString(dr["ColorID"]), out nColor);
                AddEntry(type, Convert.ToString(dr["ShellPath"]).Trim().Trim('\\'), Convert.ToString(dr["Path"]).Trim(), nColor);
            }
        }

        // Adds a folder or resource at shellPath, making missing parent folders; an existing pack
        // there is kept. null when the path is not below Root.
        KResourcePack AddEntry(ResourceType type, string shellPath, string path, int nColor)
        {
            int nSep = shellPath.LastIndexOf('\\');
            string name = shellPath.Substring(nSep + 1);
            KResourcePack parent = null;
            if (RootResourcePack != null)
            {
                if (nSep <= 0 || name == "")
                    return null;
                parent = GetFolder(shellPath.Substring(0, nSep));
                if (parent == null)
                    return null;
                if (parent.GetSubPack(name) != null)
                    return parent.GetSubPack(name);
            }

            KResourceTable table = m_Tables[type];
            KResourceInfo info = new KResourceInfo();
            info.Name = name;
            info.Path = path;
            info.ResourceType = type;
            info.ShellPath = shellPath;
            info.ResourceID = table.GetNextResourceID();
            info.ColorID = nColor;
            table.AddResouce(info);

            KResourcePack pack = new KResourcePack();
            pack.PackName = name;
            pack.ResourceType = type;
            pack.ResourceID = info.ResourceID;
            if (parent != null)
                parent.AddResourcePack(pack);
            return pack;
        }

        KResourcePack GetFolder(string shellPath)
        {
            return GetResourcePackbyShellPath(shellPath) ?? AddEntry(ResourceType.DIR, shellPath, "", 0);
        }

        public KResourceInfo GetResource(ResourceType type, int id)
        {
            KResourceTable table = GetReourceTable(type);
            KResourceInfo info;
            return table != null && table.m_Infos.TryGetValue(id, out info) ? info : null;
        }

        // Looks a resource up by its path relative to the client root (case and slashes ignored).
        public KResourceInfo GetResource(string relPath)
        {
            if (string.IsNullOrEmpty(relPath))
                return null;
            string key = NormPath(relPath);
            foreach (KResourceTable table in m_Tables.Values)
            {
                foreach (KResourceInfo info in table.m_Infos.Values)
                {
                    if (!string.IsNullOrEmpty(info.Path) && string.Equals(NormPath(info.Path), key, StringComparison.OrdinalIgnoreCase))
                        return info;
                }
            }
            return null;
        }

        // "Root\官方资源\纹理" -> that pack, null when a name is missing.
        public KResourcePack GetResourcePackbyShellPath(string shellPath)
        {
            if (string.IsNullOrEmpty(shellPath) || RootResourcePack == null)
                return null;
            string[] names = shellPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0 || names[0] != RootResourcePack.PackName)
                return null;
            KResourcePack pack = RootResourcePack;
            for (int i = 1; i < names.Length && pack != null; i++)
                pack = pack.GetSubPack(names[i]);
            return pack;
        }

        public KResourceTable GetReourceTable(ResourceType type)
        {
            KResourceTable table;
            return m_Tables.TryGetValue(type, out table) ? table : null;
        }

        // The nearest pack from this one upwards that holds the body's 动作 / 脸部动作 folders.
        public KResourcePack GetBodyTypeRootpack(KResourcePack pack)
        {
            for (; pack != null; pack = pack.Parent)
            {
                if (pack.GetSubPack("动作") != null || pack.GetSubPack("脸部动作") != null)
                    return pack;
            }
            return null;
        }

        public ResourceType GetResouceTypeByPath(string path)
        {
            ResourceType type;
            return path != null && m_ExtTypes.TryGetValue(Path.GetExtension(LocalPath(path)), out type) ? type : ResourceType.UNKNOWN;
        }

        public void ReFreshDIYData(string clientRoot, string diyFolder)
        {
            ReFreshPackData(DIYShellPath, clientRoot, diyFolder);
        }

        public void SaveDIYData(string folder)
        {
            SavePackData(DIYShellPath, folder);
        }

        // Replaces what lies below the pack at shellPath (the same pack object) with the folders and
        // resource files found in 'folder'; paths become relative to clientRoot.
        public void ReFreshPackData(string shellPath, string clientRoot, string folder)
        {
            KResourcePack pack = GetFolder(shellPath);
            foreach (KResourcePack sub in pack.Nodes.Values)
                RemoveInfos(sub);
            pack.Nodes.Clear();
            pack.Changed();
            string dir = LocalPath(folder);
            if (Directory.Exists(dir))
                ScanFolder(dir, shellPath, clientRoot);
        }

        void RemoveInfos(KResourcePack pack)
        {
            foreach (KResourcePack sub in pack.Nodes.Values)
                RemoveInfos(sub);
            GetReourceTable(pack.ResourceType)?.Remove(GetResource(pack.ResourceType, pack.ResourceID));
        }

        void ScanFolder(string dir, string shellPath, string clientRoot)
        {
            foreach (string sub in Directory.GetDirectories(dir).OrderBy(f => f, StringComparer.Ordinal))
            {
                string subShellPath = shellPath + "\\" + Path.GetFileName(sub);
                AddEntry(ResourceType.DIR, subShellPath, "", 0);
                ScanFolder(sub, subShellPath, clientRoot);
            }
            foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
            {
                ResourceType type = GetResouceTypeByPath(file);
                if (type != ResourceType.UNKNOWN)
                    AddEntry(type, shellPath + "\\" + Path.GetFileName(file), FileHelper.GetRelativePath(clientRoot, file), 0);
            }
        }

        // Writes the pack at shellPath and everything below it to <folder>\<PackName>.pack.
        public void SavePackData(string shellPath, string folder)
        {
            KResourcePack pack = GetResourcePackbyShellPath(shellPath);
            if (pack == null)
                return;
            List<string> lines = new List<string>();
            lines.Add("Type\tShellPath\tPath\tColorID");
            AddLines(pack, shellPath.Trim('\\'), lines);
            string dir = LocalPath(folder);
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, pack.PackName + PackFileExt), lines.ToArray());
        }

        void AddLines(KResourcePack pack, string shellPath, List<string> lines)
        {
            foreach (KResourcePack sub in pack.Nodes.Values)
            {
                KResourceInfo info = GetResource(sub.ResourceType, sub.ResourceID);
                if (info == null)
                    continue;
                // A renamed folder has changed only its own ShellPath; the children follow it here.
                info.ShellPath = shellPath + "\\" + sub.PackName;
                lines.Add(TypeName(sub.ResourceType) + "\t" + info.ShellPath + "\t" + info.Path + "\t" + info.ColorID);
                AddLines(sub, info.ShellPath, lines);
            }
        }

        // The first name declared for the value (DIR, MODEL, ...).
        static string TypeName(ResourceType type)
        {
            foreach (FieldInfo field in typeof(ResourceType).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((ResourceType)field.GetValue(null) == type)
                    return field.Name;
            }
            return ((int)type).ToString();
        }

        static string NormPath(string path)
        {
            path = path.Replace('/', '\\').Trim();
            while (path.StartsWith(".\\"))
                path = path.Substring(2);
            return path.TrimStart('\\');
        }

        static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
