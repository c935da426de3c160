// Stands in for the shared FileHelper of the tool chain (ini files, tab files, paths), in managed code.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

public static class FileHelper
{
    // GetPrivateProfileString: sb gets the value (or def), cut to size - 1 chars; returns its length.
    public static int ReadIniFile(string section, string key, string def, StringBuilder sb, int size, string path)
    {
        string value = def ?? "";
        try
        {
            // A path without a folder is looked for in the current directory here, unlike
            // GetPrivateProfileString, which looks for such a file in the Windows directory.
            if (File.Exists(path))
            {
                string[] lines = File.ReadAllLines(path);
                int nKey = FindKey(lines, section, key, out int nSectionEnd);
                if (nKey >= 0)
                {
                    string line = lines[nKey];
                    value = line.Substring(line.IndexOf('=') + 1).Trim();
                    // Only enclosing double quotes are dropped here, whereas
                    // GetPrivateProfileString drops enclosing single quotes as well.
                    if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                        value = value.Substring(1, value.Length - 2);
                }
            }
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
        if (size > 0 && value.Length > size - 1)
            value = value.Substring(0, size - 1);
        sb.Length = 0;
        sb.Append(value);
        return value.Length;
    }

    // WritePrivateProfileString: creates the file and the section when missing.
    public static bool WriteIniFile(string section, string key, string value, string path)
    {
        try
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int nKey = FindKey(lines.ToArray(), section, key, out int nSectionEnd);
            // A null value writes the key with nothing after the equals sign, and a null key is
            // never matched, so a line starting with the equals sign is added;
            // WritePrivateProfileString instead deletes the key, or with a null key the whole
            // section.
            string line = key + "=" + value;
            if (nKey >= 0)
                lines[nKey] = line;
            else if (nSectionEnd >= 0)
                lines.Insert(nSectionEnd, line);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(path, lines.ToArray());
            return true;
        }
        catch (IOException) { return false; }
        catch (UnauthorizedAccessException) { return false; }
    }

    // Index of the key line, or -1; nSectionEnd = line after the section's last entry, -1 if no section.
    static int FindKey(string[] lines, string section, string key, out int nSectionEnd)
    {
        nSectionEnd = -1;
        bool bIn = false;
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.StartsWith("["))
            {
                if (bIn)
                    return -1;
                int nEnd = line.IndexOf(']');
                bIn = nEnd > 0 && string.Equals(line.Substring(1, nEnd - 1).Trim(), section, StringComparison.OrdinalIgnoreCase);
                if (bIn)
                    nSectionEnd = i + 1;
                continue;
            }
            if (!bIn || line.Length == 0 || line[0] == ';')
                continue;
            nSectionEnd = i + 1;
            int nEq = line.IndexOf('=');
            if (nEq > 0 && string.Equals(line.Substring(0, nEq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                return i;
        }
        return -1;
    }

    // Path of 'path' below 'baseDir' (back slashes); a path outside baseDir comes back unchanged.
    public static string GetRelativePath(string baseDir, string path)
    {
        if (string.IsNullOrEmpty(baseDir) || string.IsNullOrEmpty(path))
            return path;
        string strBase = baseDir.Replace('/', '\\').TrimEnd('\\') + "\\";
        string strPath = path.Replace('/', '\\');
        if (strPath.StartsWith(strBase, StringComparison.OrdinalIgnoreCase))
            return strPath.Substring(strBase.Length);
        return path;
    }

    public static string GetFileNameNoExt(string path)
    {
        return Path.GetFileNameWithoutExtension(path.Replace('\\', Path.DirectorySeparatorChar));
    }

    // Tab separated table: the first row names the columns. null when the file cannot be read.
    public static DataTable ReadTabFile(string path)
    {
        try
        {
            string[] lines = File.ReadAllLines(path);
            if (lines.Length == 0)
                return null;
            DataTable dt = new DataTable(Path.GetFileNameWithoutExtension(path));
            foreach (string name in lines[0].Split('\t'))
                dt.Columns.Add(name.Trim());
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0)
                    continue;
                string[] cells = lines[i].Split('\t');
                DataRow dr = dt.NewRow();
                for (int c = 0; c < dt.Columns.Count && c < cells.Length; c++)
                    dr[c] = cells[c];
                dt.Rows.Add(dr);
            }
            return dt;
        }
        catch (Exception)
        {
            return null;
        }
    }
}
